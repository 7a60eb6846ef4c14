/*
 * Restarts the inherited fade each time this text is enabled.
 */
using UnityEngine;

public class HouseText : Hint
{
    void OnEnable()
    {
        ShowHint();
    }
}
