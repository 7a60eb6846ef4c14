/*
 * A chicken built on Livestock. On start, a newly created chicken takes a random spot and a loaded
 * one has its depth adjusted; then it takes its frames and starts hungry (animation 7) or in
 * animation 1 or 2. A tap that is not blocked and did not pan the camera stops its coroutine and
 * acts on NowPlayAnimNum: 7 shows the livestock cards, 8 opens the harvest tool, and lower values
 * show the function cards and play its sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chicken : Livestock
{
    void Start()
    {
        if (isReadOrCreate)
        {
            transform.localPosition = RandomV3();
        }
        else
        {
            // A loaded chicken has z lowered by 2 minus its y: at y 0.5, z drops by 1.5; at y 1.5,
            // only by 0.5.
            transform.localPosition += Vector3.back * (2 - transform.localPosition.y);
        }
        // Index 0 holds the chicken frames.
        myAllSprites = ResManager.instance.lovestockSprites[0];
        if (IsHungry)
        {
            NowPlayAnimNum = 7;
        }
        else
        {
            NowPlayAnimNum = Random.Range(1, 3);
        }
        PlayAnim();
        StartCoroutine(IEOBS());
    }

    private void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit||CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp|| GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        if(CameraMoveAndSize.cameraHasMoved==false)
        {
            // Runs before any branch, so a tap in a state above 8 also stops the coroutine and
            // then does nothing else.
            StopCoroutine();
            if (NowPlayAnimNum == 7)
            {
                print("好饿，主人给点吃的吧！");
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.livestockCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.livestockCardsDown;
                }
                return;
            }
            if (NowPlayAnimNum == 8)
            {
                StartCoroutine(IED());
                return;
            }
            // A walking or idle chicken opens the function cards and plays its sound.
            if(NowPlayAnimNum<7)
            {
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
                }
                ClickState();
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/ji"), transform.position, false, DontDisScript.instance.otherVolume);
            }
        }
    }

    private IEnumerator IED()
    {
        // Opens the harvest tool one frame after the tap, aimed at this chicken's polygon
        // collider.
        yield return null;
        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        OperatePanelS.instance.Tool.InitTool(ToolType.animTool);
        OperatePanelS.instance.Tool.targetCol = GetComponent<PolygonCollider2D>();
    }
}
