/*
 * An empty MonoBehaviour type with no fields or methods of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class CropTimeBarCanvas : MonoBehaviour
{

}
