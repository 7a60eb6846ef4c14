/*
 * A component holding one public flag, haveItem, for other code to set or read.
 */
using UnityEngine;

public class ComposeTarget : MonoBehaviour
{
    public bool haveItem;
}
