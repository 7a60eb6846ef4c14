/*
 * Animates a pickup box by cycling ten sprites loaded from Resources every 0.1 s, and turns a
 * click on it into a leaf amount handed to the reward ads panel. OnEnable starts the animation
 * coroutine. After 61 full cycles the box destroys itself and lowers DynamicCController's box
 * count, unless the ads panel is showing. OnMouseUp works out the amount from the stored leaf
 * counter and the bought crop land count. It then opens the panel and records on it the amount and
 * the clicked box.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class BoxPre : MonoBehaviour
{
    SpriteRenderer _SR;
    public SpriteRenderer SR { get { if (_SR == null) { _SR = GetComponent<SpriteRenderer>(); } return _SR; } }
    private void OnEnable()
    {
        StartCoroutine(IEP());
    }
    void Start()
    {
        // Maps world y from -17 to 17 onto sorting order 340 down to 0, so lower objects draw in
        // front; for example, y = 0 gives 340 - 170 = 170.
        SR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
    }
    IEnumerator IEP()
    {
        yield return null;
        int a = 0;
        int circleNum = 0;
        Sprite[] sprites = Resources.LoadAll<Sprite>("Pictures/ToolPics/Box");
        while (true)
        {
            SR.sprite = sprites[a];
            a++;
            // Frames 0 to 9 make one cycle; once a passes 9, a cycle is counted and the index
            // wraps to 0.
            if (a > 9)
            {
                circleNum++;
                // The lifetime ends after 61 cycles, about 61 s at ten frames of 0.1 s each. If
                // the ads panel is open, the loop only stops and the box stays.
                if (circleNum > 60)
                {
                    if (GetRewardPanelS.instance.AdsPanel.gameObject.activeSelf)
                    {
                        break;
                    }
                    Destroy(gameObject);
                    DynamicCController.instance.boxNum--;
                    break;
                }
                a = 0;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    private void OnMouseUp()
    {
        // Clicks that end a camera pan, that GameController.ClickOverIsUIOrObj reports, or that
        // finish a card drag are ignored.
        if (CameraMoveAndSize.cameraHasMoved || GameController.ClickOverIsUIOrObj()||CardItem.isOnDragCard)
        {
            return;
        }
        int a = GameController.instance.priceForNum.beforeGetLeaf;
        // The leaf cap is twice (4 per bought land plus 4); for example, 2 bought lands give 2 *
        // (8 + 4) = 24.
        int maxLeafNum = 2 * (GameController.instance.onlyNumId.buyCropLandNum * 4 + 4);
        if (GameController.instance.priceForNum.beforeGetLeaf < maxLeafNum)
        {  
            // If 8 more still fits under the cap, the amount becomes 8 per bought land rather than
            // a + 8. Otherwise a random 1 to 3 is added and clamped to the cap; for example, a =
            // 20, cap 24, c = 2 gives 22. At or above the cap, the stored value is used unchanged.
            if ((a + 8) < maxLeafNum)
            {
                a = 8 * GameController.instance.onlyNumId.buyCropLandNum;
            }
            else
            {
                int c = Random.Range(1, 4);
                if ((a + c) > maxLeafNum)
                {
                    a = maxLeafNum;
                }
                else
                {
                    a = GameController.instance.priceForNum.beforeGetLeaf + c;
                }
            }
        }
        UIController.isDragOnUI = true;
        GetRewardPanelS.instance.AdsPanel.gameObject.SetActive(true);
        GetRewardPanelS.instance.AdsPanel.GetNum = a;
        GetRewardPanelS.instance.tempLeaf = a;
        GetRewardPanelS.instance.nowClickBox = gameObject;
    }
}
