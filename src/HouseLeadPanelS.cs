/*
 * Runs a first-visit tutorial for the house store as one coroutine started by Lead. It alternates
 * dialogs, typed out over a tinted panel, with steps that move a marker onto a button, ask
 * ScaleChangeController to highlight it, and poll each frame until another controller's state
 * shows the action was done: open the store, collect a 500-coin gift, select item HB35, buy,
 * confirm, close the store, open the pack and drag items until fMGridItem is empty. Steps advance
 * strictly in that order, and the panel deactivates itself at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HouseLeadPanelS : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so any instance that wakes later replaces it.
    /// </summary>
    public static HouseLeadPanelS instance;
    public int allCoinNum;
    void Awake()
    {
        instance = this;
    }

    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if(_MyImage == null)
            {
                // The panel's own Image serves as a tint: black at alpha 0.5 during dialogs and
                // alpha 0 otherwise.
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

    public void Lead()
    {
        // StartCoroutine fails on an inactive object, so call this while the panel is active;
        // calling it twice runs two tutorials at once.
        StartCoroutine(IES());
    }

    IEnumerator IES()
    {
        // Every child is found by name, so renaming one in the scene makes these lookups return
        // null and stops the tutorial.
        Image tarImage = transform.Find("TarImage").GetComponent<Image>();
        Image hintBG = transform.Find("HintBG").GetComponent<Image>();
        Text h1Text = hintBG.transform.Find("H1Text").GetComponent<Text>();

        // During dialogs the marker is invisible but still catches raycasts; when it marks a
        // button it becomes visible with raycastTarget off so taps reach the button underneath.
        tarImage.color = new Color(1, 1, 1, 0);
        tarImage.raycastTarget = true;


        Transform peopleSay = transform.Find("PeopleSay");
        Transform talkBG = peopleSay.Find("TalkBG");
        Text TalkText = talkBG.Find("TalkText").GetComponent<Text>();
        TalkText.text = "";
        Transform peopleImage = peopleSay.Find("PeopleImage");
        talkBG.gameObject.SetActive(false);
        peopleImage.gameObject.SetActive(true);
        VibrationController.instance.ZRFLightImpact();
        MyImage.color = new Color(0, 0, 0, 0.5f);

        yield return new WaitForSeconds(0.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        string tempSay;
        tempSay = "欢迎回家喵～\n终于盼到你了，我是你的猫管家。\n你可以找我订购家具，我会为你立刻安排送到家的喵～";

        // talkTime accumulates frame time and each time it passes 0.03 s one character is appended
        // and the timer resets to zero, dropping the excess, so at 60 fps a character lands every
        // second frame, about 30 per second; number > sayLength means all Length characters are
        // shown.
        float talkTime = 0;
        int number = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if(talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[number];
                number += 1;
                if(number > sayLength)
                {
                    break;
                }
            }
            // A mouse release on platform 1, or a single ending touch on any other platform, skips
            // the typing and the full text is set below.
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        break;
                    }
                }
            }
        }
        TalkText.text = tempSay;
        // Waits for another tap before closing the dialog; each wait loop yields before reading
        // input, so the tap that ended the previous loop is not counted twice.
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        break;
                    }
                }
            }
        }

        // Clears the tint and hides the dialog before the hint and marker appear.
        MyImage.color = new Color(0, 0, 0, 0);
        peopleSay.gameObject.SetActive(false);


        hintBG.gameObject.SetActive(true);
        h1Text.text = "点击猫管家，进入商店";
        tarImage.color = new Color(1, 1, 1, 1);
        tarImage.raycastTarget = false;
        tarImage.transform.position = MasterHouseUIController.instance.StoreButton.transform.position;
        // The marker sits on the store button and LeadChange highlights the same transform.
        ScaleChangeController.instance.LeadChange(MasterHouseUIController.instance.StoreButton.transform);

        // Polls each frame until the store panel is active, however it was opened.
        while (true)
        {
            yield return null;
            if (MasterHouseUIController.instance.HouseStorePanel.gameObject.activeSelf)
            {
                break;
            }
        }
        // Raising leadTraIsOver and then yielding one frame before the next LeadChange ends each
        // highlighted step below; keep that order when adding steps.
        ScaleChangeController.instance.leadTraIsOver = true;
        //当商店打开时
        yield return null;
        hintBG.gameObject.SetActive(false);
        tarImage.color = new Color(1, 1, 1, 0);
        tarImage.raycastTarget = true;
        peopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.ZRFLightImpact();
        MyImage.color = new Color(0, 0, 0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        tempSay = "这里有一笔好朋友给你的存款，请收下喵～";
        talkTime = 0;
        number = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[number];
                number += 1;
                if (number > sayLength)
                {
                    break;
                }
            }
            // From this dialog on, skipping and advancing react to a press, mouse down or
            // TouchPhase.Began, instead of a release.
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
        }

        MyImage.color = new Color(0, 0, 0, 0);
        peopleSay.gameObject.SetActive(false);
        // The gift panel waits for one tap before the count-up starts.
        Image getCoinBG = transform.Find("GetCoinBG").GetComponent<Image>();
        getCoinBG.gameObject.SetActive(true);
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
        }


        allCoinNum = 10;
        // Swaps the coin picture for the count display and fades the panel background to
        // transparent.
        getCoinBG.transform.Find("CoinShow").gameObject.SetActive(true);
        getCoinBG.transform.Find("CoinImage").gameObject.SetActive(false);
        getCoinBG.color = new Color(1, 1, 1, 0);
        // The target is the current coin count plus 500.
        int ep = HouseStorePanelS.instance.CoinNum + 500;
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/CoinReward"), Vector3.zero, false, DontDisScript.instance.otherVolume, 0);
        // Adds 29 every 0.1 s with a sound per step and clamps to the target on overshoot; from 0
        // it takes 18 steps, since 17 × 29 = 493 and the next step gives 522, clamped to 500,
        // about 1.8 s.
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            HouseStorePanelS.instance.CoinNum += 29;
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/CoinReward"), Vector3.zero, false, DontDisScript.instance.otherVolume, 0);
            if (HouseStorePanelS.instance.CoinNum > ep)
            {
                HouseStorePanelS.instance.CoinNum = ep;
                break;
            }
        }
        // Holds until CoinNum reads exactly the target value.
        while (true)
        {
            yield return null;
            if (ep == HouseStorePanelS.instance.CoinNum)
            {
                break;
            }
        }
        getCoinBG.gameObject.SetActive(false);

        hintBG.gameObject.SetActive(true);
        tarImage.color = new Color(1, 1, 1, 1);
        tarImage.raycastTarget = false;
        h1Text.text = "购买一件家具吧～";
        // The item to buy is fixed: child HB35 of the furniture scroll view's content, reached by
        // path.
        Transform ttf = HouseStorePanelS.instance.FourSVBG.Find("FurnitureSV").Find("Viewport").Find("FContent").Find("HB35");
        tarImage.transform.position = ttf.transform.position;
        ScaleChangeController.instance.LeadChange(ttf.transform);

        while (true)
        {
            
            yield return null;
            // Advances as soon as TargetHB is non-null, whichever item set it.
            if(HouseStorePanelS.instance.TargetHB != null)
            {
                break;
            }
        }
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;

        tarImage.transform.position = HouseStorePanelS.instance.BuyButton.transform.position;
        ScaleChangeController.instance.LeadChange(HouseStorePanelS.instance.BuyButton.transform);
        while (true)
        {
            yield return null;
            if (HouseStorePanelS.instance.OkPanel.gameObject.activeSelf)
            {
                break;
            }
        }

        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        // Puts the buy button back to unit scale once its highlight has ended.
        HouseStorePanelS.instance.BuyButton.transform.localScale = Vector3.one;

        tarImage.transform.position = HouseStorePanelS.instance.OkButton.transform.position;
        ScaleChangeController.instance.LeadChange(HouseStorePanelS.instance.OkButton.transform);

        while (true)
        {
            yield return null;
            // The purchase counts as confirmed when fMGridItem gains key 0.
            if (MasterHouseUIController.instance.fMGridItem.ContainsKey(0))
            {
                break;
            }
        }

        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        h1Text.text = "可以装饰房间了";

        tarImage.transform.position = HouseStorePanelS.instance.ReturnButton.transform.position;
        ScaleChangeController.instance.LeadChange(HouseStorePanelS.instance.ReturnButton.transform);

        while (true)
        {
            yield return null;
            if (!MasterHouseUIController.instance.HouseStorePanel.gameObject.activeSelf)
            {

                break;
            }
        }

        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        h1Text.text = "点击右下角储物盒";

        tarImage.transform.position = MasterHouseUIController.instance.PackButton.transform.position;
        ScaleChangeController.instance.LeadChange(MasterHouseUIController.instance.PackButton.transform);
        while (true)
        {
            yield return null;
            // The pack step ends when the UI controller's isOpen is true.
            if (MasterHouseUIController.instance.isOpen)
            {
                break;
            }
        }
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;

        h1Text.text = "拖动家具，自由摆放";
        yield return new WaitForSeconds(0.5f);
        // The drag demo uses the first pack slot: its sprite is copied onto the DragAnim card,
        // which starts on that slot and rises toward movePos, 4 units higher.
        MGridItem tarMG = MasterHouseUIController.instance.fMGrids[0].GetComponentInChildren<MGridItem>();
        tarImage.transform.position = MasterHouseUIController.instance.fMGrids[0].transform.position;
        ScaleChangeController.instance.LeadChange(tarMG.transform);
        bool onceChange = true;
        float showLerp = 0;
        Transform dragAnim = transform.Find("DragAnim");
        dragAnim.gameObject.SetActive(true);
        Image CardImage = dragAnim.Find("CardImage").GetComponent<Image>();
        Image d0 = CardImage.transform.Find("d0").GetComponent<Image>();
        CardImage.sprite = tarMG.MyImage.sprite;
        dragAnim.position = tarMG.transform.position;
        Vector3 movePos = dragAnim.position + Vector3.up * 4;
        while (true)
        {
            yield return null;
            // While a card is dragged, the marker and demo hide and the hint fades to alpha 0.3,
            // done once per drag through onceChange.
            if (MGridItem.isOnDragCard)
            {
                if (onceChange)
                {
                    tarImage.gameObject.SetActive(false);
                    onceChange = false;
                    hintBG.color = new Color(1, 1, 1, 0.3f);
                    ScaleChangeController.instance.leadTraIsOver = true;
                    dragAnim.gameObject.SetActive(false);
                }
            }
            else
            {
                // When a drag ends with fMGridItem still holding entries, the marker, the full
                // hint with a retry message and the demo return, and the card restarts from its
                // origin; the hint is switched off for one frame before it reappears.
                if (!onceChange)
                {
                    tarImage.gameObject.SetActive(true);
                    onceChange = true;
                    hintBG.gameObject.SetActive(false);
                    yield return null;
                    hintBG.gameObject.SetActive(true);
                    h1Text.text = "还没放好呢";
                    hintBG.color = new Color(1, 1, 1, 1f);
                    dragAnim.gameObject.SetActive(true);

                    CardImage.transform.localPosition = Vector3.zero;
                    CardImage.color = Color.white;
                    d0.color = Color.white;
                }
                // The card rises at 3 units per second; past movePos it snaps back and turns
                // opaque, otherwise its alpha is 1 − localY/500, e.g. localY 250 gives 0.5.
                CardImage.transform.position += Vector3.up * Time.deltaTime * 3;
                if(CardImage.transform.position.y > movePos.y)
                {
                    CardImage.transform.localPosition = Vector3.zero;
                    CardImage.color = Color.white;
                    d0.color = Color.white;
                }
                else
                {
                    showLerp = 1 - CardImage.transform.localPosition.y / 500;
                    CardImage.color = new Color(1, 1, 1, showLerp);
                    d0.color = new Color(1, 1, 1, showLerp);
                }
            }
            // The drag step ends only when fMGridItem has no entries left.
            if (MasterHouseUIController.instance.fMGridItem.Count == 0)
            {
                break;
            }
        }
        dragAnim.gameObject.SetActive(false);
        tarImage.color = new Color(1, 1, 1, 0);
        tarImage.raycastTarget = true;
        hintBG.gameObject.SetActive(false);
        yield return null;
        hintBG.gameObject.SetActive(true);
        // The hint shows a confirmation for one second before the closing dialog.
        h1Text.text = "放置成功";
        yield return new WaitForSeconds(1);

        hintBG.gameObject.SetActive(false);
        peopleSay.gameObject.SetActive(true);

        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.ZRFLightImpact();
        MyImage.color = new Color(0, 0, 0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        tempSay = "好好经营农场，这里有海量家具等你收集。\n赚钱就可以买买买，把家里装扮得美美的喵～";
        talkTime = 0;
        number = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[number];
                number += 1;
                if (number > sayLength)
                {
                    break;
                }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        break;
                    }
                }
            }
        }
        yield return null;
        // Deactivating the panel stops this coroutine as it finishes, and a later Lead call on the
        // inactive panel will not start one.
        gameObject.SetActive(false);
    }
}
