/*
 * Plays haptic feedback through MMVibrationManager, gated by a shockIsOn flag. Awake publishes the
 * instance and initializes iOS haptics, and OnDestroy cancels Android vibrations. LightImpact and
 * MediumImpact read GameController's flag.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;

public class VibrationController : MonoBehaviour
{
    public static VibrationController instance;
    void Awake()
    {
        instance = this;
        //震动开启初始化
        MMVibrationManager.iOSInitializeHaptics();//ios震动初始化
    }

    void OnDestroy()
    {
        MMVibrationManager.AndroidCancelVibrations();
    }

    //轻击震动 震动开启时使用浅震
    public void LightImpact()
    {
        if(GameController.instance.priceForNum.shockIsOn)
        {
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
        }
    }

    //重击震动 震动开启时使用中震
    public void MediumImpact()
    {
        if(GameController.instance.priceForNum.shockIsOn)
        {
           MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        }
    }

    //******************************种人坊震动******************
    //******************************种人坊震动******************
    public void ZRFLightImpact()
    {
        // The ZRF pair reads the flag from MasterHouseController.insrance instead, so it follows
        // that controller's setting and not GameController's.
        if(MasterHouseController.insrance.priceForNum.shockIsOn)
        {
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
        }
    }
    //震动幅度比较大 中震
    public void ZRFMediumImpact()
    {
        if(MasterHouseController.insrance.priceForNum.shockIsOn)
        {
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        }
    }
}
