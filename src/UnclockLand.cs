/*
 * Clicking a locked plot moves the unlock marker onto it and passes the plot index and costs to
 * BianJieScript. Costs grow with the number of unlocked plots; with 2 unlocked, the price is 600
 * leaves and 9000 coins.
 */
using UnityEngine;

public class UnclockLand : MonoBehaviour
{
    public int indexNum;

    void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit || CardItem.isOnDragCard 
            || CameraMoveAndSize.instance.cameraSizeOnChange || CameraMoveAndSize.cameraHasMoved || GameController.ClickOverIsUIOrObj())
        { return; }
        DynamicCController.instance.BianJiePre.SetActive(true);
        DynamicCController.instance.BianJiePre.transform.position = transform.position + Vector3.back;
        BianJieScript.instance.ChuanCan(indexNum,500+GameController.instance.onlyNumId.unclockLandNum*50, 5000 + GameController.instance.onlyNumId.unclockLandNum * 2000);
        // Restarts the marker's three-second countdown.
        BianJieScript.instance.waitTime = 0;
    }
}
