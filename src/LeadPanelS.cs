/*
 * Runs the farm game's scripted tutorial, one chapter at a time. LeadShow picks a chapter, starts
 * its coroutine, and in most cases bumps and saves a counter on GameController.instance.onlyNumId
 * at that moment. Each coroutine then leads the player through character dialogs and highlighted
 * targets, and at the end deactivates this GameObject. All chapters share one set of lazily cached
 * child UI: the dimming backdrop, the pointer TarImage, the PeopleSay portrait-and-speech group
 * and the HintBG banner. Steps advance by polling, every frame, the state of other singletons
 * (panel visibility, panel positions, inventory dictionaries, coin counts) or the public
 * isClickTarget flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the tutorial panel root, which must carry an Image and named children that the code
/// finds by name: TarImage, PeopleSay (holding PeopleImage and TalkBG/TalkText), HintBG (holding
/// H1Text), LetterP, Sickle, ClickIsOk and DragAnim. The chapter coroutines also reach into many
/// scene singletons through their static instance fields, so each of those must exist when its
/// chapter runs.
/// </summary>
public class LeadPanelS : MonoBehaviour
{
    /// <summary>
    /// Static handle that other scripts use to call LeadShow and to set isClickTarget. Awake
    /// overwrites it, so if several instances exist, the last one to wake is the one used.
    /// </summary>
    public static LeadPanelS instance;

    private void Awake()
    {
        // Assigned in Awake rather than Start, so the handle is ready before other scripts run
        // their Start methods.
        instance = this;
    }

    /// <summary>
    /// Every getter below follows one pattern: it looks the object up on first use and caches it.
    /// The == null test uses Unity's overloaded comparison, so a cached component that has since
    /// been destroyed also counts as null and is looked up again. If a child is missing, Find
    /// returns null and the chained GetComponent call throws.
    /// </summary>
    private Image _MyImge;

    /// <summary>
    /// The panel's own Image serves as a full-screen backdrop. Chapters set it to black at half
    /// alpha while a character speaks and back to fully transparent when the speech ends.
    /// </summary>
    public Image MyImge
    {
        get
        {
            if (_MyImge == null)
            {
                _MyImge = GetComponent<Image>();
            }
            return _MyImge;
        }
    }

    private Image _TarImage;

    /// <summary>
    /// The pointer graphic that marks what the player should touch. Chapters show or hide it
    /// through its alpha, and use raycastTarget to choose whether it catches UI pointer events over
    /// its rect or lets them through to the control underneath. An invisible pointer with
    /// raycastTarget true still blocks at its rect.
    /// </summary>
    public Image TarImage
    {
        get
        {
            if (_TarImage == null)
            {
                _TarImage = transform.Find("TarImage").GetComponent<Image>();
            }
            return _TarImage;
        }
    }

    private Transform _PeopleSay;

    /// <summary>
    /// Root of the speaking-character group. PeopleImage and TalkBG are looked up under it, so the
    /// first access to either of them also resolves this transform.
    /// </summary>
    public Transform PeopleSay
    {
        get
        {
            if(_PeopleSay == null)
            {
                _PeopleSay = transform.Find("PeopleSay");
            }
            return _PeopleSay;
        }
    }

    private Image _PeopleImage;

    /// <summary>
    /// The speaker portrait. Chapters 2, 3, 4, 5, 6, 7, 8 and 9 swap its sprite by loading from a
    /// Resources path before each dialog; chapter 1 keeps whatever sprite it already has.
    /// </summary>
    public Image PeopleImage
    {
        get
        {
            if(_PeopleImage == null)
            {
                _PeopleImage = PeopleSay.Find("PeopleImage").GetComponent<Image>();
            }
            return _PeopleImage;
        }
    }

    private RectTransform _TalkBG;

    /// <summary>
    /// Speech bubble background. It is hidden and re-shown around each dialog to give a half-second
    /// beat before the text starts.
    /// </summary>
    public RectTransform TalkBG
    {
        get
        {
            if(_TalkBG == null)
            {
                _TalkBG = PeopleSay.Find("TalkBG").GetComponent<RectTransform>();
            }
            return _TalkBG;
        }
    }

    private Text _TalkText;

    /// <summary>
    /// Resolving this chains through TalkBG and PeopleSay, so a missing link anywhere in
    /// PeopleSay/TalkBG/TalkText throws on the first access.
    /// </summary>
    public Text TalkText
    {
        get
        {
            if( _TalkText == null)
            {
                _TalkText = TalkBG.Find("TalkText").GetComponent<Text>();
            }
            return _TalkText;
        }
    }

    private Vector2 _SetTalkBGRect;

    /// <summary>
    /// The getter returns only the value last passed to the setter, Vector2.zero until then. It
    /// does not read back the live sizeDelta, so a resize done elsewhere is not reflected.
    /// </summary>
    public Vector2 SetTalkBGRect
    {
        get
        {
            return _SetTalkBGRect;
        }

        set
        {
            // The bubble and its text rect receive the same size, so the text area always matches
            // the background exactly.
            TalkBG.sizeDelta = value;
            TalkText.GetComponent<RectTransform>().sizeDelta = value;
            _SetTalkBGRect = value;
        }
    }

    private RectTransform _HintBG;

    /// <summary>
    /// Hint banner shown at the top during guided steps. Chapters move its localPosition (400, 500,
    /// 600) or world position, and some restore it on exit.
    /// </summary>
    public RectTransform HintBG
    {
        get
        {
            if( _HintBG == null)
            {
                _HintBG = transform.Find("HintBG").GetComponent<RectTransform>();
            }
            return _HintBG;
        }
    }

    private Text _H1Text;

    public Text H1Text
    {
        get
        {
            if(_H1Text == null)
            {
                _H1Text = HintBG.Find("H1Text").GetComponent<Text>();
            }
            return _H1Text;
        }
    }

    private Vector2 _SetHintBGRect;

    /// <summary>
    /// Same pattern as SetTalkBGRect: the setter resizes both the banner and its H1Text rect, and
    /// the getter returns the cached last value, not the live size.
    /// </summary>
    public Vector2 SetHintBGRect
    {
        get
        {
            return _SetHintBGRect;
        }

        set
        {
            // The banner and its text get identical sizes, so the text is laid out over the whole
            // banner area.
            HintBG.sizeDelta = value;
            H1Text.GetComponent<RectTransform>().sizeDelta = value;
            _SetHintBGRect = value;
        }
    }

    /// <summary>
    /// Flag set by code outside this class. Chapters 1, 4 and 9 clear it, poll it once per frame
    /// until it turns true, and clear it again right away, so a leftover true from an earlier step
    /// cannot skip the next wait.
    /// </summary>
    public bool isClickTarget;


    /// <summary>
    /// Chapter dispatcher. StartCoroutine runs the chosen coroutine up to its first yield
    /// immediately, so each counter below is incremented and saved when the chapter starts, not
    /// when its steps finish. Chapter 4 changes no counter. Numbers outside 1 to 9 match no case
    /// and do nothing.
    /// </summary>
    public void LeadShow(int chapterNum)
    {
        switch (chapterNum)
        {
            case 1:
                // Cases 1, 2, 3 and 9 each bump one field of onlyNumId and pass the whole object
                // to SaveOnlyNumIdDic.
                Lead1();
                GameController.instance.onlyNumId.chapterNum++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                break;
            case 2:
                Lead2();
                GameController.instance.onlyNumId.chapterNumF++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                break;
            case 3:
                Lead3();
                GameController.instance.onlyNumId.chapterNumL++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                break;
            case 4:
                Lead4();
                break;
            case 5:
                Lead5();
                GameController.instance.onlyNumId.chapterNumCK++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                // Precondition: StoreHouse still has a child named LeadSign. If it does not, Find
                // returns null and the .gameObject access throws before the marker check below.
                Destroy(StoreHouse.instance.transform.Find("LeadSign").gameObject);
                // Cases 5, 6 and 7 form a trio over chapterNumCK, chapterNumSYS and chapterNumDD,
                // and each case checks only the other two. Whichever of the three runs last
                // therefore places the next LeadSign over ZhuRenHouse. Example: CK and SYS are
                // already 1, case 7 raises DD from 0 to 1, sees both others at 1 and spawns the
                // marker; the two earlier cases each saw a 0 and spawned nothing. The test is
                // equality with 1, so a counter already past 1 blocks it.
                if(GameController.instance.onlyNumId.chapterNumDD == 1&& GameController.instance.onlyNumId.chapterNumSYS == 1)
                {
                    GameObject lS = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign"));
                    // The marker is positioned 1.74 world units above the house origin before it
                    // is parented, so it keeps that offset and then follows the house.
                    lS.transform.position = ZhuRenHouse.instance.transform.position + Vector3.up * 1.74f;
                    lS.transform.SetParent(ZhuRenHouse.instance.transform);
                }
                break;
            case 6:
                Lead6();
                GameController.instance.onlyNumId.chapterNumSYS++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                // Same precondition as case 5, this time for a LeadSign child under UnclockHouse.
                Destroy(UnclockHouse.instance.transform.Find("LeadSign").gameObject);
                if (GameController.instance.onlyNumId.chapterNumCK == 1&&GameController.instance.onlyNumId.chapterNumDD == 1)
                {
                    GameObject lS = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign"));
                    lS.transform.position = ZhuRenHouse.instance.transform.position + Vector3.up * 1.74f;
                    lS.transform.SetParent(ZhuRenHouse.instance.transform);
                }
                break;
            case 7:
                Lead7();
                GameController.instance.onlyNumId.chapterNumDD++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                // Same precondition for DingDanHouse. The check that follows needs CK and SYS to
                // both equal 1.
                Destroy(DingDanHouse.instance.transform.Find("LeadSign").gameObject);
                if (GameController.instance.onlyNumId.chapterNumCK == 1 && GameController.instance.onlyNumId.chapterNumSYS == 1)
                {
                    GameObject lS = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign"));
                    lS.transform.position = ZhuRenHouse.instance.transform.position + Vector3.up * 1.74f;
                    lS.transform.SetParent(ZhuRenHouse.instance.transform);
                }
                break;
            case 8:
                Lead8();
                GameController.instance.onlyNumId.chapterNumKHJ++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                Destroy(JingLingHouse.instance.transform.Find("LeadSign").gameObject);
                // Called right after the coroutine starts and the sign is removed, so it runs
                // alongside chapter 8's opening dialog, not after it.
                TianTiController.instance.KhjLeaderEnter();
                break;
            case 9:
                Lead9();
                GameController.instance.onlyNumId.chapterNumLLSR++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                break;
        }
    }

    #region 第一章

    /// <summary>
    /// Each LeadN method only starts its coroutine on this MonoBehaviour. Every coroutine ends by
    /// deactivating this GameObject, and that also stops any coroutine still running on it.
    /// </summary>
    private void Lead1()
    {
        StartCoroutine(IEL1());
    }

    /// <summary>
    /// Chapter 1 runs in this order: letter opening, camera trip and dialog at JingLingHouse,
    /// guided harvest using the first four entries of GameController.instance.cropLands with a
    /// scripted sickle demonstration, then a closing dialog. Precondition: cropLands has at least
    /// four entries.
    /// </summary>
    IEnumerator IEL1()
    {
        // Waits one frame, so the first UI changes land on the frame after LeadShow.
        yield return null;
        TarImage.gameObject.SetActive(true);
        MyImge.color = new Color(0, 0, 0, .5f);
        // LetterP and its children OpenLetter and Letter must exist under the panel. Only this
        // chapter uses them.
        Transform LetterP = transform.Find("LetterP");
        LetterP.gameObject.SetActive(true);
        // Cleared before the wait, so only a click recorded from this point on ends the wiggle.
        isClickTarget = false;
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        Transform openLetter = LetterP.Find("OpenLetter");
        Transform letter = LetterP.Find("Letter");
        int ai =1;
        float chaTime = 0;
        float allChaTime = 0;
        // Wiggle: TarImage moves 1 screen unit per frame and reverses direction once more than 0.5
        // s has built up. At 60 fps that is about 31 frames per sweep. raycastTarget is false
        // here, so the tap passes to whatever sets isClickTarget.
        do
        {
            yield return null;
            chaTime += Time.deltaTime;
            allChaTime += Time.deltaTime;
            TarImage.transform.position += Vector3.right * ai;
            if (chaTime > .5f)
            {
                chaTime = 0;
                ai = -ai;
            }
        }
        while (!isClickTarget);
        isClickTarget = false;
        yield return null;
        TarImage.color = new Color(1, 1, 1, 0);
        // The pointer is now invisible but takes raycasts at its rect while the letter animations
        // play.
        TarImage.raycastTarget = true;
        openLetter.gameObject.SetActive(true);
        openLetter.transform.localScale = Vector3.zero;
        // Pop-open: the closed letter shrinks in two 0.1 s steps (0.9, then 0.6), while
        // openLetter, which starts at scale zero, grows past 1.2 on x and then settles back to 1.
        float speed = 4;
        yield return new WaitForSeconds(.1f);
        letter.transform.localScale = Vector3.one * .9f;
        yield return new WaitForSeconds(.1f);
        letter.transform.localScale = Vector3.one * .6f;
        // The growth rate speed starts at 4. Each frame it drops by deltaTime, plus an extra 0.05
        // while it is above 1, which gives an ease-out. At 60 fps the first frame adds 4 × 0.0167
        // ≈ 0.067 to the scale and leaves speed at about 3.93. The closed letter keeps shrinking
        // at 2 per second during this.
        do
        {
            yield return null;
            openLetter.transform.localScale += Vector3.one * Time.deltaTime * speed;
            letter.transform.localScale -= Vector3.one * Time.deltaTime * 2;
            speed -= Time.deltaTime;
            if(speed > 1)
            {
                speed -= .05f;
            }
        }
        while (openLetter.transform.localScale.x < 1.2f);
        // Settle: speed now grows by deltaTime each frame, so the shrink speeds up until the x
        // scale reaches 1 or below. The final value can end slightly under 1 because nothing snaps
        // it.
        do
        {
            yield return null;
            speed += Time.deltaTime;
            openLetter.transform.localScale -= Vector3.one * Time.deltaTime * speed;
        }
        while (openLetter.transform.localScale.x > 1f);
        // The closed letter is hidden only after the open one has settled, so during the pop both
        // are visible together.
        letter.gameObject.SetActive(false);
        float talkTime = 0;
        int i = 0;

        // Input wait used throughout this class. platformNum 1 accepts a mouse press made this
        // frame. 2 accepts only exactly one touch in the Began phase. Any other value applies the
        // same single-touch Began test through nested ifs. The yield sits at the top of the loop,
        // so continue still waits a frame before testing again.
        while (true)
        {
            yield return null;
            if(DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        // After the first press the opened letter turns grey, and a second press is needed before
        // it is thrown away.
        openLetter.GetComponent<Image>().color = new Color(.8f, .8f, .8f, 1);
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        // Throw-away: after two 0.1 s shrink steps, speed grows by 0.5 per frame and the letter
        // moves left by speed squared, so the steps go 0.25, 1, 2.25, 4 and so on, with a 10° spin
        // each frame. The steps add up past 1000 after about 23 frames (22 give 948.75, 23 give
        // 1081). The loop tests localPosition.x, which differs from the moved position if a parent
        // is scaled.
        speed = 0;
        yield return new WaitForSeconds(.1f);
        openLetter.transform.localScale = Vector3.one * .9f;
        yield return new WaitForSeconds(.1f);
        openLetter.transform.localScale = Vector3.one * .6f;
        do
        {
            yield return null;
            speed += .5f;
            openLetter.transform.position += Vector3.left * speed * speed;
            openLetter.transform.Rotate(Vector3.back, 10);
        }
        while (openLetter.transform.localPosition.x > -1000);
        // LetterP is hidden only after the letter has flown off to the left.
        LetterP.gameObject.SetActive(false);

        //移动摄像机
        Vector3 initCameraPos = GameController.mainCamera.transform.position;
        // The starting camera position is stored first, so the camera can be eased back to it
        // after the dialog. Every camera target in this class keeps z at -20 and takes only x and
        // y from its source.
        Vector3 targetPos = new Vector3(JingLingHouse.instance.transform.position.x, JingLingHouse.instance.transform.position.y, -20);
        // Each frame closes 20% of the remaining gap, so the distance shrinks geometrically. From
        // 10 units it falls below 0.3 after 16 frames (10 × 0.8^16 ≈ 0.28). The loop stops there
        // without snapping, so the camera can end up to 0.3 units short.
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .3f);
        yield return new WaitForSeconds(.5f);
        // Dialog opening shared by every chapter: show the group, reset the text, hide the bubble,
        // give a light vibration, show the bubble half a second later, and wait another half
        // second before typing starts.
        PeopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "你好～孩子，欢迎回家\n我是你的邻居，住在风车小屋\n就让老夫带你适应新环境\n有成熟的小麦，可以收割了！";
        talkTime = 0;
        i = 0;
        // sayLength is the last valid index. Typewriter: talkTime accumulates, and once it passes
        // 0.03 s one character is appended and the timer resets. At 60 fps that is about every
        // second frame, so a 40-character line takes about 1.3 s. A press breaks out early, and
        // the next statement writes the full string, so skipping and finishing both end with the
        // same text.
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        // The press that skipped the typing was caught by a down test in an earlier frame, and
        // this loop starts after a yield, so that same press cannot also end this wait. A fresh
        // press is needed.
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        // The speech group is hidden before the camera returns, so the stored position is reached
        // with no dialog on screen.
        PeopleSay.gameObject.SetActive(false);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, initCameraPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, initCameraPos) > .3f);
        // Harvest step: the backdrop turns fully transparent and TarImage marks cropLands[3],
        // converted to screen space. raycastTarget is false so the tap reaches the plot.
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击成熟的小麦，会出现镰刀！";
        MyImge.color = new Color(0, 0, 0, 0);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(GameController.instance.cropLands[3].transform.position);
        ScaleChangeController.instance.LeadChange(GameController.instance.cropLands[3].transform);
        // Waits for other code to show HarvestToolBG after the plot is tapped. The LeadChange call
        // above is paired with setting leadTraIsOver once the wait ends; the same pairing follows
        // every guided target in this class.
        do
        {
            yield return null;
        }
        while (!OperatePanelS.instance.HarvestToolBG.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = true;
        // The panel's own Sickle image plays a scripted demonstration while the real tool slot is
        // hidden. The four plot positions are taken in screen space once, so camera moves during
        // the demo are not followed.
        Transform sickle = transform.Find("Sickle");
        sickle.gameObject.SetActive(true);
        OperatePanelS.instance.HarvestToolBG.gameObject.SetActive(false);
        Vector3 pos3 = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(GameController.instance.cropLands[3].transform.position);
        Vector3 pos2 = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(GameController.instance.cropLands[2].transform.position);
        Vector3 pos0 = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(GameController.instance.cropLands[0].transform.position);
        Vector3 pos1 = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(GameController.instance.cropLands[1].transform.position);
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "出现镰刀后就可以收割了";
        // The sickle moves a fixed 5 × screenScale units per frame toward plot 3, and 4 ×
        // screenScale on the later legs. A leg ends only when the sickle's y crosses the target's
        // y: upward for plots 3, 2 and 0, downward for plot 1. The layout must place each target
        // on that side of the previous point.
        Vector3 dir = (pos3 - sickle.position).normalized * 5 * DontDisScript.screenScale;
        while (true)
        {
            yield return null;
            sickle.position += dir;
            if(sickle.position.y > pos3.y) { break; }
            // The pointer update comes after the break test, so on the last step of each leg the
            // sickle moves once more than the pointer follows.
            TarImage.transform.position = sickle.position;
        }
        dir = (pos2 - sickle.position).normalized * 4 * DontDisScript.screenScale;
        while (true)
        {
            yield return null;
            sickle.position += dir;
            if(sickle.position.y > pos2.y) { break; }
            TarImage.transform.position = sickle.position;
        }
        dir = (pos0 - sickle.position).normalized * 4 * DontDisScript.screenScale;
        while (true)
        {
            yield return null;
            sickle.position += dir;
            if(sickle.position.y > pos0.y) { break; }
            TarImage.transform.position = sickle.position;
        }
        dir = (pos1 - sickle.position).normalized * 4 * DontDisScript.screenScale;
        while (true)
        {
            yield return null;
            sickle.position += dir;
            if(sickle.position.y < pos1.y) { break; }
            TarImage.transform.position = sickle.position;
        }
        // The slot stays hidden while the sickle glides into it at 20% of the gap per frame,
        // stopping within 1 screen unit. Then the real tool replaces the image.
        OperatePanelS.instance.HarvestToolBG.gameObject.SetActive(false);
        TarImage.color = new Color(1, 1, 1, 0);
        do
        {
            yield return null;
            sickle.position = Vector3.Lerp(sickle.position, OperatePanelS.instance.HarvestToolBG.transform.position, .2f);
        }
        while (Vector3.Distance(sickle.position, OperatePanelS.instance.HarvestToolBG.transform.position) > 1);
        sickle.gameObject.SetActive(false);
        TarImage.raycastTarget = false;
        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        bool onceChange = true;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "拖动镰刀，收割小麦！";
        // The pointer goes to the real tool slot for the live harvest, and raycastTarget stays
        // false so the drag reaches the tool.
        TarImage.transform.position = OperatePanelS.instance.HarvestToolBG.transform.position;
        ScaleChangeController.instance.LeadChange(OperatePanelS.instance.HarvestToolBG.transform);
        // Live harvest loop. While HarvestToolBG is shown, the pointer is hidden on the first such
        // frame and then tracks OperatePanelS.instance.Tool. While it is hidden, the pointer
        // returns to a plot whose cropType is still CropType.xiaomai. onceChange makes each of
        // these switches run once per change of state.
        while (true)
        {
            yield return null;
            if (OperatePanelS.instance.HarvestToolBG.activeSelf)
            {
                if (onceChange)
                {
                    TarImage.color = new Color(1, 1, 1, 0);
                    onceChange = false;
                    ScaleChangeController.instance.leadTraIsOver = true;
                    // The extra frame after leadTraIsOver is set gives other code a frame to react
                    // before the pointer starts following the tool.
                    yield return null;
                }
                TarImage.transform.position = OperatePanelS.instance.Tool.transform.position;

                // Completion test: the storehouse entry under key Grid0 must hold exactly 8 goods.
                // Any other count keeps the loop running. The test appears in both branches, so
                // completion is noticed whether or not the tool is shown.
                if (StorehousePanel.instance.goodsGridItem.ContainsKey("Grid0"))
                {
                    if(StorehousePanel.instance.goodsGridItem["Grid0"].goodNum == 8)
                    {
                        break;
                    }
                }

            }else{
                if (StorehousePanel.instance.goodsGridItem.ContainsKey("Grid0"))
                {
                    if(StorehousePanel.instance.goodsGridItem["Grid0"].goodNum == 8)
                    {
                        break; 
                    }
                }
                if (!onceChange)
                {
                    onceChange = true;
                    // Every matching plot is visited, and each one costs a frame with the banner
                    // hidden, so the pointer ends on the last CropType.xiaomai plot in list order.
                    // If none match, the pointer stays hidden where it was.
                    foreach (var item in GameController.instance.cropLands)
                    {
                        if(item.cropType == CropType.xiaomai)
                        {
                            TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(item.transform.position);
                            TarImage.color = new Color(1, 1, 1, 1);
                            HintBG.gameObject.SetActive(false);
                            yield return null;
                            HintBG.gameObject.SetActive(true);
                            H1Text.text = "收割完全部小麦！";
                        }
                    }
                }
            }
        }
        // Hide the pointer but keep it taking raycasts while the success hint shows for two
        // seconds.
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "小麦收割完了，棒棒哒！";
        yield return new WaitForSeconds(2);
        HintBG.gameObject.SetActive(false);



        // Second dialog. The talkBG local found earlier is reused, and the backdrop dims again for
        // the speech.
        PeopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        // The timer and index are reset before the second line, so the typewriter starts from the
        // first character.
        tempSay = "收割完小麦，那就开始了解农场的建筑吧！";
        talkTime = 0;
        i = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        // Teardown: clear the backdrop, wait a frame, then hide the speech group, the pointer and
        // finally this GameObject. The two static resets after SetActive(false) still run, because
        // nothing yields between them.
        MyImge.color = new Color(0, 0, 0, 0);
        yield return null;
        PeopleSay.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        gameObject.SetActive(false);
        UIController.isDragOnUI = false;
        // Only chapter 1 also sets DynamicCController.allNowNum back to 0 on exit.
        DynamicCController.allNowNum = 0;
    }
    #endregion

    #region 第二章
    private void Lead2()
    {
        StartCoroutine(IEL2());
    }

    /// <summary>
    /// Chapter 2 runs in this order: a prompt, a camera move to JingLingHouse, a temporary sprite
    /// from spiritSprites[1] animating out of the house, FruitSpirit's own animation, then a dialog
    /// with the fruit portrait. Chapter 3 repeats this with set 2 and LivestockSpirit, and chapter
    /// 6 reuses the same sprite routine with set 0.
    /// </summary>
    IEnumerator IEL2()
    {
        // The pointer is on but fully transparent with raycastTarget true, so it blocks UI
        // raycasts over its rect without being seen.
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(true);
        // The banner is placed 400 units above its parent's origin. Chapter 6 moves it elsewhere
        // and puts it back to 400 when it finishes.
        HintBG.transform.localPosition = Vector3.up * 400;
        H1Text.text = "哇，果树小精灵出来了，去看看吧！";
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        // The prompt stays until the player presses, and the camera only starts moving after that.
        HintBG.gameObject.SetActive(false);
        //移动摄像机
        Vector3 targetPos = new Vector3(JingLingHouse.instance.transform.position.x, JingLingHouse.instance.transform.position.y, -20);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .3f);
        // Half-second pause once the camera is within 0.3 units, before the sprite appears.
        yield return new WaitForSeconds(.5f);
        //果树小精灵
        SpriteRenderer tempSR = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign")).GetComponent<SpriteRenderer>();
        tempSR.sortingOrder = 800;
        tempSR.color = new Color(1, 1, 1, 0);
        tempSR.transform.right = Vector3.left;
        // Precondition: spiritSprites[1] has at least 38 sprites, because the loop reads indices
        // up to 37.
        Sprite[] tempSprites = ResManager.instance.spiritSprites[1];
        // The sprite starts at (0.4, -0.2) from the house and heads for (1.5, -1), a gap of (1.1,
        // -0.8) or about 1.36 units. At 0.5 units per second it comes within 0.2 of the target
        // after about 2.3 s, and colorA has reached about 1.16 by then.
        tempSR.transform.position = JingLingHouse.instance.transform.position + (Vector3.right * .4f + Vector3.down * .2f);
        targetPos = JingLingHouse.instance.transform.position + (Vector3.right * 1.5f + Vector3.down * 1f);
        Vector3 moveDir = (targetPos - tempSR.transform.position).normalized;
        int i = 0;
        float t = 0;
        float colorA = 0f;
        int changeNum = 0;
        // Three-phase state machine in changeNum. Phase 0 walks and fades in while i cycles 0 to
        // 11. Phase 1 stands still while i counts up and moves on once i passes 37. Phase 2 walks
        // right at 1 unit per second with i cycling 0 to 11 again. i advances every frame, but the
        // sprite changes only when more than 0.1 s has passed, so the frames actually shown depend
        // on the frame rate.
        while (true)
        {
            yield return null;
            if (changeNum == 0)
            {
                tempSR.transform.position += moveDir * Time.deltaTime * .5f;
                colorA += Time.deltaTime * .5f;
                tempSR.color = new Color(1, 1, 1, colorA);
                if (Vector3.Distance(tempSR.transform.position, targetPos) < .2f)
                {
                    i = 28;
                    changeNum = 1;
                }
                t += Time.deltaTime;
                i++;
                if (i > 11) { i = 0; }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
            }
            else if (changeNum == 1)
            {
                t += Time.deltaTime;
                i++;
                if (i > 37)
                {
                    i = 0;
                    changeNum = 2;
                    colorA = 0;
                }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
            }
            else
            {
                // Phase 2 moves the sprite right in world units per second, independent of frame
                // rate.
                tempSR.transform.position += Vector3.right * Time.deltaTime;
                t += Time.deltaTime;
                i++;
                if (i > 11) { i = 0; }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
                // colorA serves as a plain timer here. It was reset to 0 when phase 2 began and
                // the colour is no longer written, so this phase lasts just over 2 s and the
                // sprite drifts about 2 units right before it is destroyed.
                colorA += Time.deltaTime;
                if (colorA > 2) { break; }
            }
        }
        // The temporary sprite is removed, and the spirit object in the scene plays its own
        // animation in its place.
        Destroy(tempSR.gameObject);
        FruitSpirit.instance.PlayAnim();

        // The dialog starts right after the handover. The portrait is loaded by Resources path; a
        // missing asset would return null and leave the Image with no sprite.
        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/fruit");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "你好～我是瓜瓜\n我和你还不是很熟，但是，我喜欢水果!";
        float talkTime = 0;
        i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        // Unlike chapter 1, this closing wait ends on a release (mouse up, or a single touch in
        // the Ended phase) rather than a press.
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonUp(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Ended) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) { break; }
                }
            }
        }

        MyImge.color = new Color(0, 0, 0, 0);
        yield return null;
        HintBG.gameObject.SetActive(false);
        PeopleSay.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        gameObject.SetActive(false);
        // Static flag on UIController, cleared when the chapter ends. Chapters 6, 7 and 8 set it
        // to true partway through.
        UIController.isDragOnUI = false;
    }
    #endregion

    #region 第三章

    private void Lead3()
    {
        StartCoroutine(IEL3());
    }

    /// <summary>
    /// Chapter 3 follows chapter 2 step for step. Only the hint text, the sprite set
    /// (spiritSprites[2]), the spirit object (LivestockSpirit) and the portrait differ, so a change
    /// to one chapter usually belongs in both.
    /// </summary>
    IEnumerator IEL3()
    {
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(true);
        HintBG.transform.localPosition = Vector3.up * 400;
        H1Text.text = "哇，动物小精灵出来了，去看看吧！";
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        HintBG.gameObject.SetActive(false);
        //移动摄像机
        Vector3 targetPos = new Vector3(JingLingHouse.instance.transform.position.x, JingLingHouse.instance.transform.position.y, -20);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .3f);
        yield return new WaitForSeconds(.5f);
        //动物小精灵
        SpriteRenderer tempSR = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign")).GetComponent<SpriteRenderer>();
        tempSR.sortingOrder = 800;
        tempSR.color = new Color(1, 1, 1, 0);
        tempSR.transform.right = Vector3.left;
        // Precondition: spiritSprites[2] has at least 38 sprites, because indices up to 37 are
        // read below.
        Sprite[] tempSprites = ResManager.instance.spiritSprites[2];
        tempSR.transform.position = JingLingHouse.instance.transform.position + (Vector3.right * .4f + Vector3.down * .2f);
        targetPos = JingLingHouse.instance.transform.position + (Vector3.right * 1.5f + Vector3.down * 1f);
        Vector3 moveDir = (targetPos - tempSR.transform.position).normalized;
        int i = 0;
        float t = 0;
        float colorA = 0f;
        int changeNum = 0;
        while (true)
        {
            yield return null;
            if (changeNum == 0)
            {
                tempSR.transform.position += moveDir * Time.deltaTime * .5f;
                colorA += Time.deltaTime * .5f;
                tempSR.color = new Color(1, 1, 1, colorA);
                if (Vector3.Distance(tempSR.transform.position, targetPos) < .2f)
                {
                    i = 28;
                    changeNum = 1;
                }
                t += Time.deltaTime;
                i++;
                if (i > 11) { i = 0; }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
            }
            else if (changeNum == 1)
            {
                t += Time.deltaTime;
                i++;
                if (i > 37)
                {
                    i = 0;
                    changeNum = 2;
                    colorA = 0;
                }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
            }
            else
            {
                tempSR.transform.position += Vector3.right * Time.deltaTime;
                t += Time.deltaTime;
                i++;
                if (i > 11) { i = 0; }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
                colorA += Time.deltaTime;
                if (colorA > 2) { break; }
            }
        }
        Destroy(tempSR.gameObject);
        // LivestockSpirit takes over from the temporary sprite, just as FruitSpirit does in
        // chapter 2.
        LivestockSpirit.instance.PlayAnim();

        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/livestock");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "很高兴见到你～我是小雪\n我可以...帮你照顾动物\n嗯？因为它们很萌呀！";
        float talkTime = 0;
        i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        // As in chapter 2, the closing wait ends on a release rather than a press.
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonUp(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Ended) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) { break; }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        yield return null;
        HintBG.gameObject.SetActive(false);
        PeopleSay.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        gameObject.SetActive(false);
        UIController.isDragOnUI = false;
    }

    #endregion

    #region 第四章
    private void Lead4()
    {
        StartCoroutine(IEL4());
    }

    /// <summary>
    /// Chapter 4: a dialog with the old portrait, then the pointer and the ClickIsOk marker on
    /// ZhuRenHouse's Door until isClickTarget is set, then ZhuRenHouse.MaoChange. LeadShow saves no
    /// counter for this chapter.
    /// </summary>
    IEnumerator IEL4()
    {
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/old");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "这是你的 农场小屋\n你可以自由装扮自己的小屋～";
        float talkTime = 0;
        int i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);
        //下面赋值
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        // The door's world position is converted to screen space once with
        // GameController.mainCamera. The marker is placed at the same point and does not follow
        // later camera moves.
        TarImage.transform.position = GameController.mainCamera.WorldToScreenPoint(ZhuRenHouse.instance.Door.transform.position);
        // ClickIsOk is a child of this panel. Chapters 4 and 9 show it only while they wait for
        // isClickTarget.
        Transform clickIsOk = transform.Find("ClickIsOk");
        clickIsOk.gameObject.SetActive(true);
        clickIsOk.position = TarImage.transform.position;
        isClickTarget = false;
        int ai = 1;
        float chaTime = 0;
        float allChaTime = 0;
        do
        {
            yield return null;
            chaTime += Time.deltaTime;
            allChaTime += Time.deltaTime;
            TarImage.transform.position += Vector3.right * ai;
            if (chaTime > .5f)
            {
                chaTime = 0;
                ai = -ai;
            }
            // The door is switched back on every frame of the wait, so anything that hides it
            // cannot remove the target while the chapter waits.
            if (!ZhuRenHouse.instance.Door.gameObject.activeSelf) { ZhuRenHouse.instance.Door.gameObject.SetActive(true); }
        }
        while (!isClickTarget);
        // Cleared right after use, so the flag cannot leak into a later chapter's wait.
        isClickTarget = false;
        clickIsOk.gameObject.SetActive(false);
        // MaoChange runs only after the marker is hidden, and the chapter tears down in the same
        // step.
        ZhuRenHouse.instance.MaoChange();
        HintBG.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    #endregion

    #region 第五章

    private void Lead5()
    {
        StartCoroutine(IEL5());
    }

    /// <summary>
    /// Chapter 5: storehouse tour. It makes sure an item exists, has the player open its info,
    /// teaches dragging the sell slider, detects a sale through the coin count, closes the info box
    /// if it is still open, and waits for the storehouse panel to leave the screen.
    /// </summary>
    IEnumerator IEL5()
    {
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        // With an empty goodsGridItem dictionary, one unit of item id 1 is stored. This gives
        // grids[0] a GoodsItem child for the highlight below; otherwise GetComponentInChildren
        // would return null.
        if (StorehousePanel.instance.goodsGridItem.Count == 0)
        {
            StorehousePanel.instance.SaveItem(1, 1);
        }

        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/old");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        TalkText.text = "";
        string tempSay = "收获的作物都存放在这里。\n如果仓库满了，可以在这里快速出售作物。";
        float talkTime = 0;
        int i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        // Dialog over: clear the backdrop and make the pointer visible and click-through on the
        // first storehouse grid.
        MyImge.color = new Color(0, 0, 0, 0);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        // The grid is screen-space UI, so its position is used directly without camera conversion.
        TarImage.transform.position = StorehousePanel.instance.grids[0].transform.position;
        ScaleChangeController.instance.LeadChange(StorehousePanel.instance.grids[0].GetComponentInChildren<GoodsItem>().transform);
        do
        {
            yield return null;
        }
        while (!StorehousePanel.instance.GoodInfoBG.gameObject.activeSelf);
        // GoodInfoBG becoming active means the item was opened. The extra frame lets the highlight
        // end before the slider step starts.
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        PeopleSay.gameObject.SetActive(false);
        // The handle is found by child names inside the slider. A renamed child makes Find return
        // null, and the next access throws.
        Transform handleT = StorehousePanel.instance.SellSlider.transform.Find("Handle Slide Area").Find("Handle");
        TarImage.raycastTarget = true;
        float playShowTime = 0;
        int a = 2;
        HintBG.gameObject.SetActive(true);
        HintBG.transform.localPosition = Vector3.up * 400;
        H1Text.text = "拖动调整数量";
        bool isShow = true;
        TarImage.transform.position = handleT.position;
        // The child D is raised by a third of the pointer's height for the slider step and lowered
        // by the same amount afterwards. Both moves read sizeDelta.y at that moment, so the
        // pointer must not be resized in between.
        Transform DTra = TarImage.transform.Find("D");
        DTra.localPosition += Vector3.up * TarImage.rectTransform.sizeDelta.y / 3;
        // Slider demo loop. While isShow is true the pointer slides 2 units per frame and reverses
        // once per second. raycastTarget doubles as a one-second gate: it is true on entry,
        // cleared at the first reversal, and input is examined only once it is false. At 60 fps
        // the first second moves the pointer about 120 units right, then a becomes -2 and presses
        // start to count.
        while (true)
        {
            if(isShow)
            {
                TarImage.transform.position += Vector3.right * a;
            }
            else
            {
                TarImage.transform.position = handleT.position;
            }
            playShowTime += Time.deltaTime;
            if (playShowTime > 1)
            {
                a = -a;
                playShowTime = 0;
                TarImage.raycastTarget = false;
            }
            if (!TarImage.raycastTarget)
            {
                if (DontDisScript.platformNum == 1)
                {
                    // A press stops the wiggle and pins the pointer to the handle. The loop ends
                    // only on a release while SellSlider.value is non-zero, so releasing at zero
                    // keeps waiting for another try.
                    if (Input.GetMouseButtonDown(0))
                    {
                        isShow = false;
                        TarImage.transform.position = handleT.position;
                        HintBG.gameObject.SetActive(false);
                        yield return null;
                        HintBG.gameObject.SetActive(true);
                        H1Text.text = "试试吧！";
                    }
                    if (Input.GetMouseButtonUp(0) && StorehousePanel.instance.SellSlider.value != 0)
                    {
                        HintBG.gameObject.SetActive(false);
                        yield return null;
                        HintBG.gameObject.SetActive(true);
                        H1Text.text = "出售可以获得金币哦！";
                        break;
                    }
                }
                else if(DontDisScript.platformNum == 2)
                {
                    // In this loop the yield is at the bottom, so this branch must yield before
                    // continue. Otherwise the loop would run again without giving up the frame.
                    if(Input.touchCount != 1) { yield return null; continue; }
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        isShow = false;
                        TarImage.transform.position = handleT.position;
                        HintBG.gameObject.SetActive(false);
                        yield return null;
                        HintBG.gameObject.SetActive(true);
                        H1Text.text = "试试吧！";
                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && StorehousePanel.instance.SellSlider.value != 0)
                    {
                        HintBG.gameObject.SetActive(false);
                        yield return null;
                        HintBG.gameObject.SetActive(true);
                        H1Text.text = "出售可以获得金币哦！";
                        break;
                    }
                }else
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            isShow = false;
                            TarImage.transform.position = handleT.position;
                            HintBG.gameObject.SetActive(false);
                            yield return null;
                            HintBG.gameObject.SetActive(true);
                            H1Text.text = "试试吧！";
                        }
                        if (Input.GetTouch(0).phase == TouchPhase.Ended && StorehousePanel.instance.SellSlider.value != 0)
                        {
                            HintBG.gameObject.SetActive(false);
                            yield return null;
                            HintBG.gameObject.SetActive(true);
                            H1Text.text = "出售可以获得金币哦！";
                            break;
                        }
                    }
                }
            }
            yield return null;
        }
        // D goes back to its original offset before the pointer moves to GoodSellButton.
        DTra.localPosition -= Vector3.up * TarImage.rectTransform.sizeDelta.y / 3;
        TarImage.transform.position = StorehousePanel.instance.GoodSellButton.transform.position;
        ScaleChangeController.instance.LeadChange(StorehousePanel.instance.GoodSellButton.transform);
        // A sale is detected only by coinNum changing from the value captured here, so any coin
        // change from any source ends the wait.
        int tempCoin = UIController.instance.coinNum;
        do
        {
            yield return null;
        }
        while (tempCoin == UIController.instance.coinNum);
        // After the sale the pointer hides for a second while the game reacts, and the state of
        // the info box is checked afterwards.
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        // The info box may have closed by itself or still be open. Both branches end by pointing
        // at StoreReturnButton. In the open case the player is first guided to SellXButton and the
        // code waits for the box to close.
        if (!StorehousePanel.instance.GoodInfoBG.gameObject.activeSelf)
        {
            TarImage.color = new Color(1, 1, 1, 1);
            TarImage.raycastTarget = false;
            TarImage.transform.position = StorehousePanel.instance.StoreReturnButton.transform.position;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "努力获得更多作物！";
            ScaleChangeController.instance.LeadChange(StorehousePanel.instance.StoreReturnButton.transform);
        }
        else
        {
            TarImage.color = new Color(1, 1, 1, 1);
            TarImage.raycastTarget = false;
            HintBG.gameObject.SetActive(false);
            TarImage.transform.position = StorehousePanel.instance.SellXButton.transform.position;
            ScaleChangeController.instance.LeadChange(StorehousePanel.instance.SellXButton.transform);
            do
            {
                yield return null;
            }
            while (StorehousePanel.instance.GoodInfoBG.gameObject.activeSelf);
            ScaleChangeController.instance.leadTraIsOver = true;
            yield return null;
            TarImage.color = new Color(1, 1, 1, 0);
            TarImage.raycastTarget = true;

            yield return new WaitForSeconds(.5f);
            TarImage.color = new Color(1, 1, 1, 1);
            TarImage.raycastTarget = false;
            TarImage.transform.position = StorehousePanel.instance.StoreReturnButton.transform.position;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "努力获得更多作物！";
            ScaleChangeController.instance.LeadChange(StorehousePanel.instance.StoreReturnButton.transform);
        }
        // StorehousePanel counts as open while its localPosition is exactly zero. The wait ends
        // once it has moved off that point.
        do
        {
            yield return null;
        }
        while (StorehousePanel.instance.transform.localPosition == Vector3.zero);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        HintBG.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        gameObject.SetActive(false);
        // Teardown matches chapters 2 and 3, and the drag flag is cleared last.
        UIController.isDragOnUI = false;
    }

    #endregion

    #region 第六章
    private void Lead6()
    {
        StartCoroutine(IEL6());
    }

    /// <summary>
    /// Chapter 6: shop tour through UnclockPanel. It buys item 101 and item 201, drags the first
    /// function card onto the farm, opens and closes the backpack, harvests any remaining
    /// CropType.xiaomai plots, drags the first crop card onto a plot, then introduces CropSpirit
    /// with a sprite animation, dialogs and a reward tap.
    /// </summary>
    IEnumerator IEL6()
    {
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;

        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/old");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "这里是商店，可以买到农场上需要的物品。\n我们先购买田地和小麦。";
        float talkTime = 0;
        int i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);
        // Tops the player up so the purchases can be afforded: coins to at least 8 and leafNum to
        // at least 30. Example: with 3 coins, tnum1 is 5, coinNum becomes 8 and the hint reports
        // 5. With 8 or more coins nothing is added. The short waits give each hint time to show.
        if (UIController.instance.coinNum < 8)
        {
            int tnum1 = 8 - UIController.instance.coinNum;
            UIController.instance.coinNum += tnum1;
            HintsParent.instance.ShowHintText("获得" + tnum1 + "金币");
            yield return new WaitForSeconds(.3f);
        }

        if (UIController.instance.leafNum < 30)
        {
            int tnum1 = 30 - UIController.instance.leafNum;
            UIController.instance.leafNum += tnum1;
            HintsParent.instance.ShowHintText("获得" + tnum1 + "皇冠");
            yield return new WaitForSeconds(1);
        }
        //显示点击按钮
        Transform pContentTra = UnclockPanel.instance.MovePanel.Find("UnclockBG").Find("PlantUnclockBB").Find("Viewport").Find("Content");
        Transform pGrid0 = pContentTra.Find("PGrid0");
        TarImage.transform.position = pGrid0.position;
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        HintBG.gameObject.SetActive(true);
        // The banner sits at 500 for the shop steps. It moves to 600 later and is reset to 400 on
        // exit.
        HintBG.transform.localPosition = Vector3.up * 500;
        H1Text.text = "点击购买";
        ScaleChangeController.instance.LeadChange(pGrid0);
        do
        {
            yield return null;
        }
        while (!UnclockPanel.instance.GetCardsBG.gameObject.activeSelf);
        // GetCardsBG becoming active means the buy dialog opened. The pointer moves to its
        // YesButton.
        HintBG.gameObject.SetActive(false);
        ScaleChangeController.instance.leadTraIsOver = true;
        TarImage.transform.position = UnclockPanel.instance.YesButton.transform.position;
        bool isBuy = false;
        ScaleChangeController.instance.LeadChange(UnclockPanel.instance.YesButton.transform);

        // The purchase is confirmed by scanning the backpack's function grids every frame for an
        // entry with itemId 101. Grids without an entry in functionGridItem are skipped.
        do
        {
            yield return null;
            foreach (var item in RepertoryPanel.instance.functionGrids)
            {
                if(RepertoryPanel.instance.functionGridItem.ContainsKey(item.name)){
                    if(RepertoryPanel.instance.functionGridItem[item.name].itemId == 101)
                    {
                        isBuy = true;
                        break;
                    }
                }
            }
        }
        while (!isBuy);
        // isBuy is reset so it can be reused as the flag for the second purchase.
        isBuy = false;
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        //提示田地珍贵
        HintBG.gameObject.SetActive(true);
        H1Text.text = "田地很珍贵，库存越少价格越高";
        TarImage.raycastTarget = true;
        // The pointer sits 8 units below the price text and wiggles. Presses in the first second
        // are ignored because input is tested only after allChaTime passes 1.
        TarImage.transform.position = UnclockPanel.instance.NeedCoinText.transform.position + Vector3.down * 8;

        int ai = 1;
        float chaTime = 0;
        float allChaTime = 0;
        while (true)
        {
            yield return null;
            chaTime += Time.deltaTime;
            allChaTime += Time.deltaTime;
            TarImage.transform.position += Vector3.right * ai;
            if (chaTime > .5f)
            {
                chaTime = 0;
                ai = -ai;
            }
            if(allChaTime > 1)
            {
                if(DontDisScript.platformNum == 1)
                {
                    if(Input.GetMouseButtonDown(0)) { break; }
                }else if(DontDisScript.platformNum == 2)
                {
                    if(Input.touchCount != 1) { continue; }
                    if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                    break;
                }
                else
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                    }
                }
            }
        }
        // The player is then led to XButton, and the step waits until GetCardsBG is inactive
        // again.
        TarImage.transform.position = UnclockPanel.instance.XButton.transform.position;
        TarImage.raycastTarget = false;
        ScaleChangeController.instance.LeadChange(UnclockPanel.instance.XButton.transform);
        do
        {
            yield return null;
        }
        while (UnclockPanel.instance.GetCardsBG.gameObject.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        //购买小麦种子
        Transform pGrid1 = pContentTra.Find("PGrid1");
        TarImage.transform.position = pGrid1.position;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "选择小麦种子";
        ScaleChangeController.instance.LeadChange(pGrid1.transform);
        do
        {
            yield return null;
        }
        while (!UnclockPanel.instance.GetCardsBG.gameObject.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        TarImage.transform.position = UnclockPanel.instance.YesButton.transform.position;
        ScaleChangeController.instance.LeadChange(UnclockPanel.instance.YesButton.transform);
        // The buy slider is set to 8 before the player confirms.
        UnclockPanel.instance.GetSlider.value = 8;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击购买";
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;

        // The current count of item 201 is recorded first, because the purchase may either create
        // a new grid entry or raise an existing one. If none is found, the wait polls for any
        // entry with itemId 201. Otherwise it waits for the recorded grid's num to change, which
        // requires that grid name to stay in cropGridItem.
        int xiaoMaiCard = 0;
        string xiaomaiGridName = null;
        foreach (var item in RepertoryPanel.instance.cropGrids)
        {
            if (RepertoryPanel.instance.cropGridItem.ContainsKey(item.name))
            {
                if (RepertoryPanel.instance.cropGridItem[item.name].itemId == 201)
                {
                    xiaoMaiCard = RepertoryPanel.instance.cropGridItem[item.name].num;
                    xiaomaiGridName = item.name;
                    break;
                }
            }
        }
        if (xiaoMaiCard == 0)
        {
            do
            {
                yield return null;
                foreach (var item in RepertoryPanel.instance.cropGrids)
                {
                    if (RepertoryPanel.instance.cropGridItem.ContainsKey(item.name))
                    {
                        if (RepertoryPanel.instance.cropGridItem[item.name].itemId == 201)
                        {
                            isBuy = true;
                            break;
                        }
                    }
                }
            }
            while (!isBuy);
            isBuy = false;
        }
        else
        {
            do
            {
                yield return null;
            }
            while (RepertoryPanel.instance.cropGridItem[xiaomaiGridName].num == xiaoMaiCard);
        }
        // After the purchase the player closes the dialog with XButton, then leaves the panel with
        // ReturnButton.
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "购买完成，点击取消";
        TarImage.transform.position = UnclockPanel.instance.XButton.transform.position;
        ScaleChangeController.instance.LeadChange(UnclockPanel.instance.XButton.transform);
        do
        {
            yield return null;
        }
        while (UnclockPanel.instance.GetCardsBG.gameObject.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        HintBG.gameObject.SetActive(false);
        TarImage.transform.position = UnclockPanel.instance.ReturnButton.transform.position;
        ScaleChangeController.instance.LeadChange(UnclockPanel.instance.ReturnButton.transform);
        // Waits until UnclockPanelP is deactivated. The drag flag is then set, and the camera
        // eases to the fixed point (-1.6, -1.4) at z -20 with the usual 0.3 threshold.
        do
        {
            yield return null;
        }
        while (UIController.instance.UnclockPanelP.gameObject.activeSelf);
        UIController.isDragOnUI = true;
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;

        Vector3 targetPos = new Vector3(-1.6f, -1.4f, -20);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .3f);
        // nowShowCardTypeObj is switched to functionCardsDown only when it differs, before
        // functionCards[0] is used below.
        if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
        {
            RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
        }
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;

        // The pointer marks the first function card, and the scale highlight targets the CardItem
        // inside it.
        TarImage.transform.position = RepertoryPanel.instance.functionCards[0].transform.position;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "把田地拖到空地上";
        bool onceChange = true;
        CardItem tempCardItem = RepertoryPanel.instance.functionCards[0].transform.GetComponentInChildren<CardItem>();
        ScaleChangeController.instance.LeadChange(tempCardItem.transform);
        // DragAnim is a ghost card: a copy of the card's sprite that rises 3 units per frame from
        // the card and fades as it goes. Its alpha is 1 - localY / 500, so at 150 units up it is
        // 0.7. Once its world y passes 400 above the start it jumps back to the card at full
        // opacity.
        Transform dragAnim = transform.Find("DragAnim");
        dragAnim.gameObject.SetActive(true);
        Image CardImage = dragAnim.Find("CardImage").GetComponent<Image>();
        Image d0 = CardImage.transform.Find("d0").GetComponent<Image>();
        CardImage.sprite = tempCardItem.image.sprite;
        dragAnim.position = tempCardItem.transform.position;
        Vector3 movePos = dragAnim.position + Vector3.up * 400;
        float tempA = 1;
        do
        {
            yield return null;
            // CardItem.isOnDragCard is static. While a real card is being dragged, the pointer and
            // the ghost are hidden. When the drag ends and the card is still in its grid, they
            // come back with a follow-up hint.
            if (CardItem.isOnDragCard)
            {
                if (onceChange)
                {
                    TarImage.gameObject.SetActive(false);
                    onceChange = false;
                    ScaleChangeController.instance.leadTraIsOver = true;
                    dragAnim.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!onceChange)
                {
                    TarImage.gameObject.SetActive(true);
                    onceChange = true;
                    HintBG.gameObject.SetActive(false);
                    yield return null;
                    HintBG.gameObject.SetActive(true);
                    H1Text.text = "继续拖动田地到空地上";
                    dragAnim.gameObject.SetActive(true);
                    CardImage.transform.localPosition = Vector3.zero;
                    CardImage.color = Color.white;
                    d0.color = Color.white;
                }
                CardImage.transform.position += Vector3.up * 3;
                if (CardImage.transform.position.y > movePos.y)
                {
                    CardImage.transform.localPosition = Vector3.zero;
                    CardImage.color = Color.white;
                    d0.color = Color.white;
                }
                else
                {
                    tempA = 1 - CardImage.transform.localPosition.y / 500;
                    CardImage.color = new Color(1, 1, 1, tempA);
                    d0.color = new Color(1, 1, 1, tempA);
                }
            }
        }
        while (RepertoryPanel.instance.functionGridItem.ContainsKey("Grid0"));
        // The loop ends when functionGridItem no longer has key Grid0, meaning the card in the
        // first grid has been used. A dropped card that stays in the grid keeps the loop going.
        TarImage.gameObject.SetActive(true);
        dragAnim.gameObject.SetActive(false);
        // The backpack button is clicked in code, and then the player is taught to reopen the
        // backpack with its button in the corner.
        RepertoryPanel.instance.OpenCloseButtonOnClick();
        HintBG.transform.localPosition = Vector3.up * 600;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击右下角背包";
        TarImage.transform.position = RepertoryPanel.instance.downBGOpenCloseButton.transform.position;
        ScaleChangeController.instance.LeadChange(RepertoryPanel.instance.downBGOpenCloseButton.transform);
        TarImage.raycastTarget = true;
        // cMinTime is cleared here and watched below. Once the backpack code assigns it, the
        // pointer takes raycasts again. The wait ends when downRepertoryBG's local y rises above
        // -100 while isOpen is true.
        RepertoryPanel.instance.cMinTime = null;
        yield return new WaitForSeconds(.5f);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        do
        {
            yield return null;
            if (RepertoryPanel.instance.cMinTime != null)
            {
                TarImage.raycastTarget = true;
            }
        }
        while (!(RepertoryPanel.instance.downRepertoryBG.transform.localPosition.y > -100 && RepertoryPanel.instance.isOpen));
        yield return new WaitForSeconds(.5f);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;

        // The next target is the crop tab. The highlight from the previous step is ended and a
        // frame is yielded before the new LeadChange.
        TarImage.transform.position = RepertoryPanel.instance.cropButton.transform.position;
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        ScaleChangeController.instance.LeadChange(RepertoryPanel.instance.cropButton.transform);

        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击作物图标";
        // Waits until the backpack shows cropCardsDown, compared by reference.
        do
        {
            yield return null;
        }
        while (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.cropCardsDown);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "关闭背包！";
        TarImage.transform.position = RepertoryPanel.instance.downBGOpenCloseButton.transform.position;
        ScaleChangeController.instance.LeadChange(RepertoryPanel.instance.downBGOpenCloseButton.transform);
        RepertoryPanel.instance.cMinTime = null;
        // Closing counts as done when upRepertoryBG is back within 1 unit of its static start
        // position and isOpen is false.
        do
        {
            yield return null;
            if (RepertoryPanel.instance.cMinTime != null)
            {
                TarImage.raycastTarget = true;
            }
        }
        while (Vector3.Distance(RepertoryPanel.instance.upRepertoryBG.transform.position, RepertoryPanel.upRepertoryBGInitPos) > 1 || RepertoryPanel.instance.isOpen);

        TarImage.raycastTarget = false;
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        // Drag on UI is switched back on before the harvest and planting steps.
        UIController.isDragOnUI = true;
        bool isSickleOver = false;
        // Runs only if at least one plot still has CropType.xiaomai. The tool is shown and set up
        // as a sickle, and the same show/hide pointer logic as chapter 1 runs until no plot of
        // that type remains. The outer foreach then breaks, so this block runs at most once.
        foreach (var item in GameController.instance.cropLands)
        {
            if (item.cropType == CropType.xiaomai)
            {
                OperatePanelS.instance.HarvestToolBG.SetActive(true);
                OperatePanelS.instance.Tool.InitTool(ToolType.sickle);
                bool onceChange1 = true;
                HintBG.gameObject.SetActive(false);
                yield return null;
                HintBG.gameObject.SetActive(true);
                H1Text.text = "收割小麦！";
                TarImage.transform.position = OperatePanelS.instance.HarvestToolBG.transform.position;
                ScaleChangeController.instance.LeadChange(OperatePanelS.instance.HarvestToolBG.transform);
                do
                {
                    yield return null;
                    if (OperatePanelS.instance.HarvestToolBG.activeSelf)
                    {
                        if (onceChange1)
                        {
                            TarImage.color = new Color(1, 1, 1, 0);
                            onceChange1 = false;
                            ScaleChangeController.instance.leadTraIsOver = true;
                            yield return null;
                        }
                        TarImage.transform.position = OperatePanelS.instance.Tool.transform.position;
                        // isSickleOver becomes true only when the scan reaches the last index
                        // without a match. Example with four plots and none left: landIndex 3
                        // fails the type test and equals Count - 1, so the flag is set. Any match
                        // resets the flag to false and stops the scan. The scan runs only on
                        // frames when HarvestToolBG is active.
                        for(int landIndex = 0; landIndex < GameController.instance.cropLands.Count; landIndex++)
                        {
                            if (GameController.instance.cropLands[landIndex].cropType == CropType.xiaomai)
                            {
                                isSickleOver = false;
                                break;
                            }
                            if(landIndex == GameController.instance.cropLands.Count - 1)
                            {
                                isSickleOver = true;
                            }
                        }
                    }
                    else
                    {
                        if (!onceChange1)
                        {
                            onceChange1 = true;
                            foreach (var item2 in GameController.instance.cropLands)
                            {
                                if (item2.cropType == CropType.xiaomai)
                                {
                                    TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(item2.transform.position);
                                    TarImage.color = new Color(1, 1, 1, 1);
                                    HintBG.gameObject.SetActive(false);
                                    yield return null;
                                    HintBG.gameObject.SetActive(true);
                                    H1Text.text = "把小麦收割完吧";
                                }
                            }
                        }
                    }
                }
                while (!isSickleOver);
                break;
            }
        }
        yield return null;
        // The same ghost-card guidance, now for cropCards[0]. The ghost is reset to the card
        // position at full opacity before the loop, which ends when cropGridItem has no key Grid0.
        tempCardItem = RepertoryPanel.instance.cropCards[0].GetComponentInChildren<CardItem>();
        ScaleChangeController.instance.LeadChange(tempCardItem.transform);
        TarImage.transform.position = RepertoryPanel.instance.cropCards[0].transform.position;
        TarImage.color = new Color(1, 1, 1, 1);
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "将小麦拖动到农田上去！";
        onceChange = true;
        dragAnim.gameObject.SetActive(true);
        CardImage.sprite = tempCardItem.image.sprite;
        dragAnim.position = tempCardItem.transform.position;
        movePos = dragAnim.position + Vector3.up * 400;
        tempA = 1;
        CardImage.transform.localPosition = Vector3.zero;
        CardImage.color = Color.white;
        d0.color = Color.white;
        do
        {
            yield return null;
            if (CardItem.isOnDragCard)
            {
                if (onceChange)
                {
                    TarImage.gameObject.SetActive(false);
                    onceChange = false;
                    ScaleChangeController.instance.leadTraIsOver = true;
                    dragAnim.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!onceChange)
                {
                    TarImage.gameObject.SetActive(true);
                    onceChange = true;
                    dragAnim.gameObject.SetActive(true);
                    CardImage.transform.localPosition = Vector3.zero;
                    CardImage.color = Color.white;
                    d0.color = Color.white;
                }
                CardImage.transform.position += Vector3.up * 3;
                if (CardImage.transform.position.y > movePos.y)
                {
                    CardImage.transform.localPosition = Vector3.zero;
                    CardImage.color = Color.white;
                    d0.color = Color.white;
                }
                else
                {
                    tempA = 1 - CardImage.transform.localPosition.y / 500;
                    CardImage.color = new Color(1, 1, 1, tempA);
                    d0.color = new Color(1, 1, 1, tempA);
                }
            }
        }
        while (RepertoryPanel.instance.cropGridItem.ContainsKey("Grid0"));
        // The pointer is re-enabled but transparent and blocking while the planting message waits
        // for a press.
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        dragAnim.gameObject.SetActive(false);

        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "小麦播种完成，作物小精灵出现了！";
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        //移动摄像机
        targetPos = new Vector3(JingLingHouse.instance.transform.position.x, JingLingHouse.instance.transform.position.y, -20);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .3f);
        //做个小精灵
        SpriteRenderer tempSR = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign")).GetComponent<SpriteRenderer>();
        tempSR.sortingOrder = 800;
        tempSR.color = new Color(1, 1, 1, 0);
        tempSR.transform.right = Vector3.left;
        // Precondition: spiritSprites[0] has at least 38 sprites, as in chapters 2 and 3.
        Sprite[] tempSprites = ResManager.instance.spiritSprites[0];
        tempSR.transform.position = JingLingHouse.instance.transform.position + (Vector3.right * .4f + Vector3.down * .2f);
        targetPos = JingLingHouse.instance.transform.position + (Vector3.right * 1.5f + Vector3.down * 1f);
        Vector3 moveDir = (targetPos - tempSR.transform.position).normalized;
        i = 0;
        float t = chaTime;
        float colorA = 0f;
        int changeNum = 0;
        while (true)
        {
            yield return null;
            if (changeNum == 0)
            {
                tempSR.transform.position += moveDir * Time.deltaTime * .5f;
                colorA += Time.deltaTime * .5f;
                tempSR.color = new Color(1, 1, 1, colorA);
                if (Vector3.Distance(tempSR.transform.position, targetPos) < .2f)
                {
                    i = 28;
                    changeNum = 1;
                }
                t += Time.deltaTime;
                i++;
                if (i > 11) { i = 0; }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
            }
            else if (changeNum == 1)
            {
                t += Time.deltaTime;
                i++;
                if (i > 37)
                {
                    i = 0;
                    changeNum = 2;
                    colorA = 0;
                }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
            }
            else
            {
                tempSR.transform.position += Vector3.right * Time.deltaTime;
                t += Time.deltaTime;
                i++;
                if (i > 11) { i = 0; }
                if (t > .1f)
                {
                    tempSR.sprite = tempSprites[i];
                    t = 0;
                }
                colorA += Time.deltaTime;
                if (colorA > 2) { break; }
            }
        }
        Destroy(tempSR.gameObject);
        // CropSpirit is placed at the fixed world point (3, -2) and drawn at sortingOrder 665, and
        // LeadPlay is started. A later step waits on its NowPlayAnimNum.
        CropSpirit.instance.transform.position = new Vector3(3, -2, 0);
        CropSpirit.instance.SR.sortingOrder = 665;
        CropSpirit.instance.PlayAnim();
        CropSpirit.instance.LeadPlay();
        
        HintBG.gameObject.SetActive(false);
        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/crop");
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        // The dialog reuses talkBG from the first dialog of this chapter. The portrait changes to
        // the crop image.
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        tempSay = "初次见面！我是 堂！\n我喜欢寻找田地上的作物！";
        talkTime = 0;
        i = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        MyImge.color = new Color(0, 0, 0, 0);
        yield return null;
        PeopleSay.gameObject.SetActive(false);
        HintBG.gameObject.SetActive(true);
        // This banner waits for a press before the camera moves to the spirit.
        H1Text.text = "作物小精灵找到小麦了，快去看看！";
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        yield return null;
        // This camera move stops at 0.2 units, tighter than the 0.3 used for JingLingHouse.
        targetPos = new Vector3(CropSpirit.instance.transform.position.x, CropSpirit.instance.transform.position.y, -20);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .2f);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(CropSpirit.instance.transform.position);
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击领取";
        // Continues once CropSpirit.instance.NowPlayAnimNum is above 6. The tap itself is handled
        // elsewhere: raycastTarget is false, so the pointer lets it through.
        do
        {
            yield return null;
        }
        while (CropSpirit.instance.NowPlayAnimNum <= 6);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(false);


        yield return new WaitForSeconds(1);
        // One-second pause after the reward before the last dialog.
        PeopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        tempSay = "我的小伙伴们也期待着很快能和你见面！";
        talkTime = 0;
        i = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        MyImge.color = new Color(0, 0, 0, 0);
        yield return null;
        TarImage.gameObject.SetActive(false);
        HintBG.gameObject.SetActive(false);
        PeopleSay.gameObject.SetActive(false);
        gameObject.SetActive(false);
        UIController.isDragOnUI = false;
        // The banner's local offset was moved to 500 and then 600 in this chapter. It is put back
        // to 400 on exit.
        HintBG.transform.localPosition = Vector3.up * 400;
    }

    #endregion

    #region 第七章

    private void Lead7()
    {
        StartCoroutine(IEL7());
    }

    /// <summary>
    /// Chapter 7: order tree. After the dialog it picks the first order slot from 1 to 5 that shows
    /// no HaveRewardImage, guides selecting and marking that order, leaving the order panel and
    /// opening the sign view, and finally points at a DingDanHouse child depending on whether one
    /// shows the dd9GridShow[1] sprite.
    /// </summary>
    IEnumerator IEL7()
    {
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;

        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/old");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "这里是订单树，完成订单可以获得很多奖励哦！";
        float talkTime = 0;
        int i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);

        HintBG.gameObject.SetActive(true);
        // The banner's world position is saved, so it can be moved onto order slots and restored
        // on every exit path.
        Vector3 initHintBGPos = HintBG.transform.position;
        HintBG.transform.position = OrderFormPanel.instance.oOGrids[1].transform.position;
        TarImage.raycastTarget = false;
        TarImage.color = new Color(1, 1, 1, 1);
        // targetNum 0 means none found, because the scan starts at index 1 and oGrids[0] is never
        // considered. Example: if slots 1 and 2 show HaveRewardImage and slot 3 does not,
        // targetNum is 3.
        int targetNum = 0;
        for (int orderIndex = 1; orderIndex < 6; orderIndex++)
        {
            if (!OrderFormPanel.instance.oGrids[orderIndex].HaveRewardImage.gameObject.activeSelf)
            {
                targetNum = orderIndex;
                break;
            }
        }
        // Early exit when all five slots show the image: a message for three seconds, the banner
        // restored, then teardown. LeadShow has already saved chapterNumDD by this point.
        if (targetNum == 0)
        {
            TarImage.raycastTarget = true;
            TarImage.color = new Color(1, 1, 1, 0);
            HintBG.gameObject.SetActive(false);
            yield return null;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "订单居然都可以提交，厉害了，看来没什么指导你的了！";
            yield return new WaitForSeconds(3f);
            HintBG.transform.position = initHintBGPos;
            HintBG.gameObject.SetActive(false);
            TarImage.gameObject.SetActive(false);
            gameObject.SetActive(false);
            UIController.isDragOnUI = false;
        }
        else
        {
            HintBG.gameObject.SetActive(false);
            yield return null;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "点击选中一个订单";
            TarImage.transform.position = OrderFormPanel.instance.oGrids[targetNum].transform.position;
            ScaleChangeController.instance.LeadChange(OrderFormPanel.instance.oGrids[targetNum].transform);
            // Waits until OrderFormPanel.selectedOGrid is non-null. Any selection ends the wait,
            // not only the highlighted slot.
            do
            {
                yield return null;
            }
            while (!(OrderFormPanel.instance.selectedOGrid != null));

            ScaleChangeController.instance.leadTraIsOver = true;
            yield return null;
            HintBG.gameObject.SetActive(false);
            yield return null;
            HintBG.gameObject.SetActive(true);
            // An explanatory banner. After a one-second pause it waits for a press, with the
            // pointer hidden but blocking.
            H1Text.text = "下面是订单需要物品";
            TarImage.color = new Color(1, 1, 1, 0);
            TarImage.raycastTarget = true;
            yield return new WaitForSeconds(1);
            while (true)
            {
                yield return null;
                if (DontDisScript.platformNum == 1)
                {
                    if (Input.GetMouseButtonDown(0)) { break; }
                }
                else if (DontDisScript.platformNum == 2)
                {
                    if(Input.touchCount != 1) { continue; }
                    if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                    break;
                }else
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                    }
                }
            }
            HintBG.gameObject.SetActive(false);
            yield return null;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "试试标记一下订单";
            TarImage.color = new Color(1, 1, 1, 1);
            TarImage.raycastTarget = false;
            // The next target is DescriptionImage's ReferButton. The step ends when its SignO
            // child becomes active.
            TarImage.transform.position = DescriptionImage.instance.ReferButton.transform.position;
            ScaleChangeController.instance.LeadChange(DescriptionImage.instance.ReferButton.transform);
            do
            {
                yield return null;
            }
            while (!DescriptionImage.instance.SignO.gameObject.activeSelf);
            ScaleChangeController.instance.leadTraIsOver = true;
            yield return null;
            HintBG.gameObject.SetActive(false);
            TarImage.transform.position = OrderFormPanel.instance.ReturnButton.transform.position;
            ScaleChangeController.instance.LeadChange(OrderFormPanel.instance.ReturnButton.transform);
            // OrderFormPanel counts as open while its localPosition is exactly zero, and the wait
            // ends once it moves away.
            do
            {
                yield return null;
            }
            while (OrderFormPanel.instance.transform.localPosition == Vector3.zero);
            UIController.isDragOnUI = true;
            ScaleChangeController.instance.leadTraIsOver = true;
            yield return null;
            HintBG.gameObject.SetActive(true);
            // The banner is placed 100 units below its saved world position for the sign-button
            // step.
            HintBG.transform.position = initHintBGPos + Vector3.down * 100;
            TarImage.transform.position = UIController.instance.SignButton.transform.position;
            ScaleChangeController.instance.LeadChange(UIController.instance.SignButton.transform);
            HintBG.gameObject.SetActive(false);
            yield return null;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "点击标记按钮，查看订单信息";
            do
            {
                yield return null;
            }
            while (!UIController.instance.SignIsOpen);
            ScaleChangeController.instance.leadTraIsOver = true;
            yield return null;
            TarImage.color = new Color(1, 1, 1, 0);
            TarImage.raycastTarget = true;
            HintBG.gameObject.SetActive(false);
            yield return null;
            HintBG.gameObject.SetActive(true);
            H1Text.text = "上面是提交订单需要的物品";
            yield return new WaitForSeconds(1);
            while (true)
            {
                yield return null;
                if (DontDisScript.platformNum == 1)
                {
                    if (Input.GetMouseButtonDown(0)) { break; }
                }
                else if (DontDisScript.platformNum == 2)
                {
                    if(Input.touchCount != 1) { continue; }
                    if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                    break;
                }else
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                    }
                }
            }
            // FreshenInfo is called and a frame passes before allChildSR is scanned.
            DingDanHouse.instance.FreshenInfo();

            yield return null;
            // targetNum is reused as a 0/1 flag: it becomes 1 when any child renderer shows
            // dd9GridShow[1], with sprites compared by reference.
            targetNum = 0;
            foreach (var item in DingDanHouse.instance.allChildSR)
            {
                if (item.sprite == DingDanHouse.instance.dd9GridShow[1])
                {
                    targetNum = 1;
                    break;
                }
            }
            if (targetNum == 0)
            {
                TarImage.color = new Color(1, 1, 1, 1);
                TarImage.raycastTarget = true;
                HintBG.gameObject.SetActive(false);
                yield return null;
                HintBG.gameObject.SetActive(true);
                H1Text.text = "如果有绿色标记，说明有订单可以提交";
                // Precondition: allChildSR has at least nine entries. Index 8 is used here and
                // index 4 in the other branch.
                TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(DingDanHouse.instance.allChildSR[8].transform.position);
                while (true)
                {
                    yield return null;
                    if (DontDisScript.platformNum == 1)
                    {
                        if (Input.GetMouseButtonDown(0)) { break; }
                    }
                    else if (DontDisScript.platformNum == 2)
                    {
                        if(Input.touchCount != 1) { continue; }
                        if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                        break;
                    }else
                    {
                        if (Input.touchCount == 1)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                        }
                    }
                }
                HintBG.gameObject.SetActive(false);
                yield return null;
                HintBG.gameObject.SetActive(true);
                H1Text.text = "订单就这些，去别的地方逛逛吧";
                while (true)
                {
                    yield return null;
                    if (DontDisScript.platformNum == 1)
                    {
                        if (Input.GetMouseButtonDown(0)) { break; }
                    }
                    else if (DontDisScript.platformNum == 2)
                    {
                        if(Input.touchCount != 1) { continue; }
                        if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                        break;
                    }else
                    {
                        if (Input.touchCount == 1)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                        }
                    }
                }
            }
            else
            {
                TarImage.color = new Color(1, 1, 1, 1);
                TarImage.raycastTarget = true;
                HintBG.gameObject.SetActive(false);
                yield return null;
                HintBG.gameObject.SetActive(true);
                H1Text.text = "有绿色标记,说明有订单可以提交";
                TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(DingDanHouse.instance.allChildSR[4].transform.position);
                // This branch waits for releases instead of presses. The second wait starts after
                // a half-second pause.
                while (true)
                {
                    yield return null;
                    if (DontDisScript.platformNum == 1)
                    {
                        if (Input.GetMouseButtonUp(0)) { break; }
                    }
                    else if (DontDisScript.platformNum == 2)
                    {
                        if(Input.touchCount != 1) { continue; }
                        if (Input.GetTouch(0).phase != TouchPhase.Ended) { continue; }
                        break;
                    }else
                    {
                        if (Input.touchCount == 1)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Ended) { break; }
                        }
                    }
                }
                TarImage.raycastTarget = false;
                HintBG.gameObject.SetActive(false);
                yield return null;
                HintBG.gameObject.SetActive(true);
                H1Text.text = "试试提交订单";
                yield return new WaitForSeconds(.5f);
                while (true)
                {
                    yield return null;
                    if (DontDisScript.platformNum == 1)
                    {
                        if (Input.GetMouseButtonUp(0)) { break; }
                    }
                    else if (DontDisScript.platformNum == 2)
                    {
                        if(Input.touchCount != 1) { continue; }
                        if (Input.GetTouch(0).phase != TouchPhase.Ended) { continue; }
                        break;
                    }else
                    {
                        if (Input.touchCount == 1)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Ended) { break; }
                        }
                    }
                }
            }
            UIController.isDragOnUI = false;
            // Both outcomes restore the banner's saved position and clear the drag flag before
            // teardown.
            HintBG.transform.position = initHintBGPos;
            PeopleSay.gameObject.SetActive(false);
            TarImage.gameObject.SetActive(false);
            HintBG.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }




    #endregion

    #region 第八章

    private void Lead8()
    {
        StartCoroutine(IEL8());
    }

    /// <summary>
    /// Chapter 8, festival: open the festival, make sure enough wheat is stored, submit wheat, read
    /// the rules.
    /// </summary>
    IEnumerator IEL8()
    {


        // Same opening as the other chapters: a transparent but blocking pointer, then the
        // old-portrait dialog.
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;

        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/old");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "我们最爱的节日——狂欢节！\n狂欢节期间作物加倍收益～！还有家具打折！\n每天举办一次，我们来看看...";
        float talkTime = 0;
        int i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if(DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }

        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);

        // Points at JingLingHouse in screen space and waits for CarnivalPanelS.StartPanel to
        // become active.
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(JingLingHouse.instance.transform.position);
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击风车小屋";
        do
        {
            yield return null;
        }
        while (!CarnivalPanelS.instance.StartPanel.gameObject.activeSelf);
        HintBG.gameObject.SetActive(false);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        yield return new WaitForSeconds(1);
        string tarItemID = null;
        bool haveXIaomaiItem = false;
        // Searches for stored item id 1 by walking the grids in order. The first occupied grid
        // holding it wins, and the first empty grid stops the search as not found. Occupied grids
        // must have an entry in goodsGridItem under their name. If every grid is occupied by other
        // items, the flag keeps its initial false.
        foreach (var item in StorehousePanel.instance.grids)
        {
            if (item.haveItem)
            {
                if(StorehousePanel.instance.goodsGridItem[item.name].itemId == 1)
                {
                    tarItemID = item.name;
                    haveXIaomaiItem = true;
                    break;
                }
            }
            else
            {
                haveXIaomaiItem = false;
                break;
            }
        }
        // Makes sure there is enough for the first carnival item. If none was found, NeedNum1
        // units are stored; otherwise only the shortfall is added. Example: NeedNum1 of 10 with 4
        // stored gives tNum 6.
        if (!haveXIaomaiItem)
        {
            StorehousePanel.instance.SaveItem(1, CarnivalPanelS.instance.carnItems[0].NeedNum1);
        }
        else
        {
            if (StorehousePanel.instance.goodsGridItem[tarItemID].goodNum < CarnivalPanelS.instance.carnItems[0].NeedNum1)
            {
                int tNum = CarnivalPanelS.instance.carnItems[0].NeedNum1 - StorehousePanel.instance.goodsGridItem[tarItemID].goodNum;
                StorehousePanel.instance.SaveItem(1, tNum);
            }
        }
        yield return null;
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = CarnivalPanelS.instance.StartButton.transform.position;
        float allTime = 0;
        float chaTime = 0;
        int ai = 1;
        // Wiggle on StartButton at 1 unit per frame, reversing every 0.5 s, until MovePanel is
        // active.
        do
        {
            yield return null;
            allTime += Time.deltaTime;
            chaTime += Time.deltaTime;
            TarImage.transform.position += Vector3.right * ai;
            if (chaTime > .5f)
            {
                chaTime = 0;
                ai = -ai;
            }
        }
        while (!CarnivalPanelS.instance.MovePanel.gameObject.activeSelf);

        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;

        yield return new WaitForSeconds(1);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = CarnivalPanelS.instance.carnItems[0].transform.position;
        // The pointer moves to the first carnival item, and the highlight stays until ReferGoodBG
        // opens.
        ScaleChangeController.instance.LeadChange(CarnivalPanelS.instance.carnItems[0].transform);

        do
        {
            yield return null;
        }
        while (!CarnivalPanelS.instance.ReferGoodBG.gameObject.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        TarImage.gameObject.SetActive(false);

        HintBG.gameObject.SetActive(true);
        H1Text.text = "提交小麦，可以提升进度值和金币";
        // Waits until ScoreSlider leaves 0. Once the target item's CarnMask has any fill, the
        // banner switches to a follow-up prompt.
        do
        {
            yield return null;
            if(CarnivalPanelS.instance.TargetCarnItem.CarnMask.fillAmount != 0)
            {
                H1Text.text = "请继续提交";
            }
        }
        while (CarnivalPanelS.instance.ScoreSlider.value == 0);
        HintBG.gameObject.SetActive(false);

        PeopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        tempSay = "当进度值达到 100，130，150 开启狂欢节将会得到不同等级的增益效果。";
        {
            // Combined step: the pointer wiggles on HaveScore, offset 60 right and 60 down, while
            // the text types. Unlike the plain typewriter, this one cannot be skipped; input is
            // ignored until isAdd turns false after the last character.
            TarImage.gameObject.SetActive(true);
            TarImage.color = new Color(1, 1, 1, 1);
            TarImage.raycastTarget = true;
            TarImage.transform.position = CarnivalPanelS.instance.HaveScore.transform.position + new Vector3(60, -60, 0);
            ScaleChangeController.instance.LeadChange(CarnivalPanelS.instance.HaveScore.transform);
            float moveTime = 0;
            float allMoveTime = 0;
            ai = 1;
            i = 0;
            float strTime = 0;
            bool isAdd = true;
            int strLength = tempSay.Length - 1;
            while (true)
            {
                yield return null;
                moveTime += Time.deltaTime;
                allMoveTime += Time.deltaTime;
                strTime += Time.deltaTime;
                TarImage.transform.position += Vector3.right * ai;
                if (moveTime > .5f)
                {
                    ai = -ai;
                    moveTime = 0;
                }
                // strTime resets only when a character is added. Once isAdd is false it keeps
                // growing but is no longer read.
                if (strTime > .03f && isAdd)
                {
                    TalkText.text += tempSay[i].ToString();
                    i++;
                    if (i > strLength)
                    {
                        isAdd = false;
                    }
                    strTime = 0;
                }
                if (!isAdd)
                {
                    if (DontDisScript.platformNum == 1)
                    {
                        if (Input.GetMouseButtonDown(0)) { break; }
                    }
                    else if (DontDisScript.platformNum == 2)
                    {
                        if(Input.touchCount != 1) { continue; }
                        if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                        break;
                    }else
                    {
                        if (Input.touchCount == 1)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                        }
                    }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击空白处返回";
        TarImage.gameObject.SetActive(false);
        do
        {
            yield return null;
        }
        while (CarnivalPanelS.instance.ReferGoodBG.gameObject.activeSelf);
        // ReferGoodBG closing ends the highlight from the carnival item step.
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击右下角问号，查看玩法";
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        // Next target is the InfoButton. The step waits until InfoBG becomes active.
        TarImage.transform.position = CarnivalPanelS.instance.InfoButton.transform.position;
        GameObject StartOkPanel = CarnivalPanelS.instance.transform.Find("StartOkPanel").gameObject;
        ScaleChangeController.instance.LeadChange(CarnivalPanelS.instance.InfoButton.transform);

        do
        {
            yield return null;
        }
        while (!CarnivalPanelS.instance.InfoBG.gameObject.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        Transform returnText = CarnivalPanelS.instance.InfoBG.transform.Find("ReturnText");
        // ReturnText is hidden while the rules are paged and shown again only once Info has
        // scrolled past x -3000.
        returnText.gameObject.SetActive(false);
        // The pointer is centred on its parent and sweeps 3 units per frame. After a second, a
        // held mouse button or a single touch in the Moved phase counts as the swipe.
        TarImage.transform.localPosition = Vector3.zero;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "左右滑动翻页查看";
        ai = 3;

        chaTime = 0;
        allTime = 0;
        while (true)
        {
            yield return null;
            chaTime += Time.deltaTime;
            allTime += Time.deltaTime;
            TarImage.transform.position += Vector3.right * ai;
            if (chaTime > .5f)
            {
                chaTime = 0;
                ai = -ai;
            }
            if(allTime > 1)
            {
                if (DontDisScript.platformNum == 1)
                {
                    if (Input.GetMouseButton(0)) { break; }
                }else if (DontDisScript.platformNum == 2)
                {
                    if(Input.touchCount != 1) { continue; }
                    if (Input.GetTouch(0).phase != TouchPhase.Moved) { continue; }
                    break;
                    
                }else
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Moved) { break; }
                    }
                }
            }
        }
        HintBG.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        Transform Info = CarnivalPanelS.instance.InfoBG.transform.Find("Info");
        // The loop ends either when Info's local x drops below -3000, which shows ReturnText
        // again, or when InfoBG closes first.
        do
        {
            yield return null;
            if(Info.localPosition.x < -3000)
            {
                returnText.gameObject.SetActive(true);
                break;
            }
        }
        while (CarnivalPanelS.instance.InfoBG.gameObject.activeSelf);
        // CarnivalPanel counts as open at localPosition zero, and the wait ends when it moves off.
        do
        {
            yield return null;
        }
        while (UIController.instance.CarnivalPanel.transform.localPosition == Vector3.zero);
        UIController.isDragOnUI = true;
        // The camera jumps straight to (-8.5, 3, -20) without easing.
        GameController.mainCamera.transform.position = new Vector3(-8.5f, 3, -20);
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 1);
        HintBG.gameObject.SetActive(true);
        H1Text.text = "开始筹办狂欢节时，这里可以查看进度";
        TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(JingLingHouse.instance.transform.Find("Canvas").transform.position + new Vector3(-.3f, 0f, 0f));
        // chaTime and allTime carry over from the swipe loop without a reset, so allTime is
        // already above 1 and a press counts from the first frame of this wait.
        ai = 1;
        while (true)
        {
            yield return null;
            chaTime += Time.deltaTime;
            allTime += Time.deltaTime;
            TarImage.transform.position += Vector3.right * ai;
            if (chaTime > .5f)
            {
                chaTime = 0;
                ai = -ai;
            }
            if(allTime > 1)
            {
                if (DontDisScript.platformNum == 1)
                {
                    if (Input.GetMouseButtonDown(0)) { break; }
                }
                else if (DontDisScript.platformNum == 2)
                {
                    if(Input.touchCount != 1) { continue; }
                    if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                    break;
                }else
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                    }
                }
            }
        }
        TarImage.color = new Color(1, 1, 1, 0);
        HintBG.gameObject.SetActive(false);

        // The talkBG from the start of this chapter was never hidden again, so here it only shows
        // the bubble after the half-second beat.
        PeopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        tempSay = "每天都能开启一次狂欢节！\n惊喜就在这里等着你！";
        talkTime = 0;
        i = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                // As in chapters 2 and 3, the last dialog closes on a release.
                if (Input.GetMouseButtonUp(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Ended) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) { break; }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        yield return null;
        UIController.isDragOnUI = false;
        PeopleSay.gameObject.SetActive(false);
        HintBG.gameObject.SetActive(false);
        TarImage.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    #endregion


    #region 第九章

    private void Lead9()
    {
        StartCoroutine(IEL9());
    }

    /// <summary>
    /// Chapter 9: shop at ShangDianHouse. It runs a dialog, moves the camera to the shop, plays a
    /// second dialog with the llsr portrait, and waits for _SpecialSellPanel to open. Then it has
    /// the player refresh the stock and look at the first item.
    /// </summary>
    IEnumerator IEL9()
    {
        TarImage.gameObject.SetActive(true);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;

        PeopleSay.gameObject.SetActive(true);
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/old");
        TalkText.text = "";
        Transform peopleImage = PeopleSay.Find("PeopleImage");
        Transform talkBG = PeopleSay.Find("TalkBG");
        talkBG.gameObject.SetActive(false);
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        string tempSay = "流浪商人来了！去看看吧";
        float talkTime = 0;
        int i = 0;
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);
        // The camera eases to the shop with a 0.2 threshold, then pauses a second before the
        // shopkeeper speaks.
        Vector3 targetPos = new Vector3(ShangDianHouse.instance.transform.position.x, ShangDianHouse.instance.transform.position.y, -20);
        do
        {
            yield return null;
            GameController.mainCamera.transform.position = Vector3.Lerp(GameController.mainCamera.transform.position, targetPos, .2f);
        }
        while (Vector3.Distance(GameController.mainCamera.transform.position, targetPos) > .2f);

        yield return new WaitForSeconds(1);
        PeopleSay.gameObject.SetActive(true);
        // A different speaker: the portrait changes for this and the next dialog.
        PeopleImage.sprite = Resources.Load<Sprite>("UIRes/LeadUI/llsr");
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        tempSay = "你好宝贝～\n本店营业时间是：\n 07:00 、12:00 、19:00 \n每次停留一个小时，随便看看哦";
        talkTime = 0;
        i = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);

        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = CameraMoveAndSize.instance.mainCamera.WorldToScreenPoint(ShangDianHouse.instance.transform.position);
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击进入杂货铺";
        do
        {
            yield return null;
        }
        while (UIController.instance._SpecialSellPanel.transform.localPosition != Vector3.zero);
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(false);

        PeopleSay.gameObject.SetActive(true);
        TalkText.text = "";
        talkBG.gameObject.SetActive(false);
        VibrationController.instance.LightImpact();
        MyImge.color = new Color(0, 0, 0, .5f);
        yield return new WaitForSeconds(.5f);
        talkBG.gameObject.SetActive(true);
        yield return new WaitForSeconds(.5f);
        tempSay = "本店宗旨，送钱不赚钱，价格超实惠～走过路过不要错过！";
        talkTime = 0;
        i = 0;
        sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            if (talkTime > 0.03f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i].ToString();
                i++;
                if (i > sayLength) { break; }
            }
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        TalkText.text = tempSay;
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        MyImge.color = new Color(0, 0, 0, 0);
        PeopleSay.gameObject.SetActive(false);

        HintBG.gameObject.SetActive(true);
        H1Text.text = "刷新一下，查看下一批";
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        TarImage.transform.position = SpecialSellPanel.instance.RefreshButton.transform.position;
        // Uses the same ClickIsOk marker as chapter 4, placed on RefreshButton.
        Transform clickIsOk = transform.Find("ClickIsOk");
        clickIsOk.gameObject.SetActive(true);
        clickIsOk.position = SpecialSellPanel.instance.RefreshButton.transform.position;
        isClickTarget = false;
        ScaleChangeController.instance.LeadChange(SpecialSellPanel.instance.RefreshButton.transform);
        // Waits for isClickTarget, which is set from outside. This code then calls RefreshByTime
        // after the click and clears the flag for later chapters.
        do
        {
            yield return null;
        }
        while (!isClickTarget);
        SpecialSellPanel.instance.RefreshByTime();
        isClickTarget = false;
        clickIsOk.gameObject.SetActive(false);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        H1Text.text = "点击看看";
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        yield return new WaitForSeconds(1);
        TarImage.color = new Color(1, 1, 1, 1);
        TarImage.raycastTarget = false;
        // The pointer sits on the parent of the first item's transform, while LeadChange
        // highlights the item itself.
        TarImage.transform.position = SpecialSellPanel.instance.sGridItems[0].transform.parent.transform.position;
        ScaleChangeController.instance.LeadChange(SpecialSellPanel.instance.sGridItems[0].transform);

        // SellBGPanelT becoming active means the item was opened.
        do
        {
            yield return null;
        }
        while (!SpecialSellPanel.instance.SellBGPanelT.gameObject.activeSelf);
        ScaleChangeController.instance.leadTraIsOver = true;
        yield return null;
        TarImage.color = new Color(1, 1, 1, 0);
        TarImage.raycastTarget = true;
        HintBG.gameObject.SetActive(false);
        yield return null;
        HintBG.gameObject.SetActive(true);
        // The last banner stays until a press. Then the chapter tears down without touching the
        // drag flag.
        H1Text.text = "库存有限，售完即止";
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0)) { break; }
            }
            else if (DontDisScript.platformNum == 2)
            {
                if(Input.touchCount != 1) { continue; }
                if (Input.GetTouch(0).phase != TouchPhase.Began) { continue; }
                break;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) { break; }
                }
            }
        }
        yield return null;
        TarImage.gameObject.SetActive(false);
        HintBG.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    #endregion




}
