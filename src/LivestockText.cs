/*
 * Starts the inherited fade whenever this text object is enabled.
 */
using UnityEngine;

public class LivestockText : Hint
{
    void OnEnable()
    {
        ShowHint();
    }
}
