/*
 * Component whose mouse-down handler is empty, so clicks do nothing.
 */
using UnityEngine;

public class OkBut : MonoBehaviour
{
    private void OnMouseDown()
    {
    }
}
