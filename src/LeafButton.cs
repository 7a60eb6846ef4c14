/*
 * Clicking this object only prints a fixed message to the console.
 */
using UnityEngine;

public class LeafButton : MonoBehaviour
{
    private void OnMouseDown()
    {
        print("精灵叶加速时间");
    }
}
