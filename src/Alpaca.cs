/*
 * Runs an alpaca's behaviour. Start places the animal, loads its sprite set and picks a starting
 * animation: the hungry one, or a random idle one. It then starts the IEOBS coroutine. A click
 * counts only if nothing is being edited or dragged, no UI was hit and the camera did not pan. The
 * click then acts on the current animation number: it switches the storage tab, opens the harvest
 * tool, or plays the click state with the alpaca sound.
 */
using System.Collections;
using UnityEngine;

public class Alpaca : Livestock
{
    private void Start()
    {
        if (isReadOrCreate)
        {
            transform.localPosition = RandomV3();
        }
        else
        {
            // Pushes the animal back along z by 2 minus its height; for example at y = 0.5 the z
            // value drops by 1.5.
            transform.localPosition += Vector3.back * (2 - transform.localPosition.y);
        }

        myAllSprites = ResManager.instance.lovestockSprites[5];

        if (IsHungry)
        {
            NowPlayAnimNum = 7;
        }
        else
        {
            // Integer Random.Range excludes its upper bound, so the idle animation is 1 or 2.
            NowPlayAnimNum = Random.Range(1, 3);
        }

        PlayAnim();

        StartCoroutine(IEOBS());
    }

    private void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit || CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        if (!CameraMoveAndSize.cameraHasMoved)
        {
            StopCoroutine();
            if (NowPlayAnimNum == 7)
            {
                print("好饿，主人给点吃的吧！");
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.livestockCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.livestockCardsDown;
                }
            }
            else if (NowPlayAnimNum == 8)
            {
                // Animation 8 opens the harvest tool instead of showing cards.
                StartCoroutine(IED());
            }
            else if (NowPlayAnimNum < 7)
            {
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
                }
                ClickState();
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/yangtuo"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
            }
        }
    }

    private IEnumerator IED()
    {
        // Waits one frame, then opens the harvest tool for animals and aims it at this alpaca's
        // polygon collider.
        yield return null;
        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        OperatePanelS.instance.Tool.InitTool(ToolType.animTool);
        OperatePanelS.instance.Tool.targetCol = GetComponent<PolygonCollider2D>();
    }
}
