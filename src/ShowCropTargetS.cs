/*
 * Singleton set in Awake that runs the inherited ClickShowOrHide every LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCropTargetS : ShowSign
{
    public static ShowCropTargetS instance;
    private void Awake()
    {
        instance = this;
    }

    private void LateUpdate()
    {
        ClickShowOrHide();
    }
}
