/*
 * Animates the ZhuRenHouse building and runs the transition that leaves the map for scene 2. IEP
 * loads two sprite sets and cycles them on the FX and YF children while the building is on screen,
 * along with the same HouseBJSR highlight as the other houses. A click that passes the global
 * input checks only activates the Door child one frame later. The public MaoChange plays the door
 * sound, starts IEMao and reports to TianTiController. IEMao saves, moves the UI off screen,
 * shrinks MaoBG, grows MaoSR, resets static state and loads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZhuRenHouse : MapHouse
{
    /// <summary>
    /// Assigned in Awake; the last ZhuRenHouse to wake is the one kept.
    /// </summary>
    public static ZhuRenHouse instance;
    private void Awake() { instance = this; }
    private SpriteRenderer _Fx;
    public SpriteRenderer Fx
    {
        get
        {
            if (_Fx == null)
            {
                _Fx = transform.Find("FX").GetComponent<SpriteRenderer>();
            }
            return _Fx;
        }
    }

    private SpriteRenderer _Yf;
    public SpriteRenderer Yf
    {
        get
        {
            if (_Yf == null)
            {
                _Yf = transform.Find("YF").GetComponent<SpriteRenderer>();
            }
            return _Yf;
        }
    }

    private GameObject _Door;
    public GameObject Door
    {
        get
        {
            if (_Door == null)
            {
                _Door = transform.Find("Door").gameObject;
            }
            return _Door;
        }
    }

    private HouseMove _HouseMV;
    public HouseMove HouseMV
    {
        get
        {
            if (_HouseMV == null)
            {
                _HouseMV = GetComponent<HouseMove>();
            }
            return _HouseMV;
        }
    }
    private GameObject _E;
    public GameObject E
    {
        get
        {
            if (_E == null)
            {
                _E = transform.Find("E").gameObject;
            }
            return _E;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(IEP());
    }
    private bool isVisible;

    private void OnBecameVisible()
    {
        isVisible = true;
    }

    private void OnBecameInvisible()
    {
        isVisible = false;
    }
    IEnumerator IEP()
    {
        // Sprites load 0.1 seconds after Start, and the animation begins 5 seconds later.
        yield return new WaitForSeconds(0.1f);
        //资源预留
        Sprite[] yf = Resources.LoadAll<Sprite>("Pictures/House/ZRF/YF");
        Sprite[] fx = Resources.LoadAll<Sprite>("Pictures/House/ZRF/FX");

        yield return new WaitForSeconds(5f);

        int i = 0;
        int j = 0;
        while (true)
        {
            if (isVisible)
            {
                // fx cycles 18 frames (0 to 17) and yf cycles 12 frames (0 to 11), both stepping
                // every 0.1 seconds, so the pair lines up again every 36 ticks; each folder must
                // yield at least that many sprites.
                Fx.sprite = fx[i];
                if (++i > 17)
                {
                    i = 0;
                }

                Yf.sprite = yf[j];
                if (++j > 11)
                {
                    j = 0;
                }

                // HouseBJSR shows only while land moving is allowed, this house is not being moved
                // and the pointer is within 2 units.
                if (LandMove.canMove && HouseMV.houseNoMove)
                {
                    if (Vector3.Distance(GameController.PcPhoneClickToWorld(), new Vector3(transform.position.x, transform.position.y, 0f)) < 2f)
                    {
                        if (!HouseBJSR.gameObject.activeSelf)
                        {
                            HouseBJSR.gameObject.SetActive(true);
                            HouseBJSR.sortingOrder = SR.sortingOrder - 2;
                        }
                    }
                    else
                    {
                        if (HouseBJSR.gameObject.activeSelf)
                        {
                            HouseBJSR.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (HouseBJSR.gameObject.activeSelf)
                    {
                        HouseBJSR.gameObject.SetActive(false);
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    private void OnMouseUp()
    {
        //操作判断
        if (CameraMoveAndSize.cameraHasMoved || OperatePanelS.instance.isOnEdit || CardItem.isOnDragCard || CameraMoveAndSize.instance.cameraSizeOnChange || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        {
            return;
        }

        // The click opens nothing itself; IED activates Door one frame later.
        StartCoroutine(IED());
    }

    private IEnumerator IED()
    {
        yield return null;
        Door.SetActive(true);
    }

    public void MaoChange()
    {
        // Loads the door clip from Resources on every call and plays it once at the house position
        // with otherVolume.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/door"), transform.position, false, DontDisScript.instance.otherVolume, 0f);
        StartCoroutine(IEMao());

        TianTiController.instance.ZrfEnter();
    }

    IEnumerator IEMao()
    {
        // Saves first, so the state is stored before the scene load at the end.
        GameController.instance.NeedSaveToHome();

        yield return null;

        // The target is 600 units above CoinLeafBG's start. The speed grows by 1 each frame, so
        // after n frames the bars have moved n(n+1)/2 units: 34 frames give 595, which is not yet
        // past, and frame 35 reaches 630 and ends the loop. The top elements move up and the
        // repertory elements move down by the same amount.
        Vector3 coinLeafBGTargetPos = UIController.instance.CoinLeafBG.transform.position + Vector3.up * 600;
        float moveSpeed = 0;
        do
        {
            yield return null;
            moveSpeed += 1f;
            Vector3 upOrDownSpeed = Vector3.up * moveSpeed;
            UIController.instance.FourButtons.transform.position += upOrDownSpeed;
            UIController.instance.CoinLeafBG.transform.position += upOrDownSpeed;
            UIController.instance.UpDownButton.transform.position += upOrDownSpeed;
            RepertoryPanel.instance.upRepertoryBG.transform.position -= upOrDownSpeed;
            RepertoryPanel.instance.downBGOpenCloseButton.transform.position -= upOrDownSpeed;
        } while (UIController.instance.CoinLeafBG.transform.position.y <= coinLeafBGTargetPos.y);

        CameraMoveAndSize.instance.MaoBG.gameObject.SetActive(true);
        // MaoBG starts at cameraSize scale and shrinks to one fifth of it.
        CameraMoveAndSize.instance.MaoBG.localScale = Vector3.one * CameraMoveAndSize.instance.cameraSize;

        UIController.instance.LoadingPanelImage.gameObject.SetActive(true);

        float a = 0f;
        // Each frame shrinks MaoBG by cameraSize times a, and a rises by half of deltaTime per
        // frame up to about 1. E.g. with cameraSize 10 at 60 fps, a grows by about 0.0083 per
        // frame and the scale drops below 2 after 14 frames. The scale can overshoot, so it is set
        // to exactly maoEffectSize after the loop.
        float maoEffectSize = CameraMoveAndSize.instance.cameraSize * 0.2f;
        do
        {
            yield return null;
            if (a < 1)
                a += Time.deltaTime * 0.5f;
            CameraMoveAndSize.instance.MaoBG.localScale -= Vector3.one * CameraMoveAndSize.instance.cameraSize * a;
        } while (CameraMoveAndSize.instance.MaoBG.localScale.x >= maoEffectSize);

        CameraMoveAndSize.instance.MaoBG.localScale = Vector3.one * maoEffectSize;

        // MaoSR is cut to 80 percent of its current scale and activated. It then grows by 3 times
        // maoEffectSize per second until it passes maoEffectSize, and is then set to that value
        // exactly.
        CameraMoveAndSize.instance.MaoSR.transform.localScale = CameraMoveAndSize.instance.MaoSR.localScale * 0.8f;
        //开启遮罩
        CameraMoveAndSize.instance.MaoSR.gameObject.SetActive(true);
        do
        {
            yield return null;
            CameraMoveAndSize.instance.MaoSR.localScale += Vector3.one * Time.deltaTime * maoEffectSize * 3f;
        } while (CameraMoveAndSize.instance.MaoSR.localScale.x <= maoEffectSize);

        CameraMoveAndSize.instance.MaoSR.localScale = Vector3.one * maoEffectSize;

        // Clears the UI-drag flag and calls ChSeReStatic on PoolManager and AudioController before
        // loading scene 2 by its build index.
        UIController.isDragOnUI = false;
        PoolManager.ChSeReStatic();
        AudioController.ChSeReStatic();
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
    }
}
