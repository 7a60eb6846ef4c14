/*
 * Runs a second loading screen. ShowLoading starts IED, which moves the main camera to a loading
 * area and loops a sprite animation until ReadDicLoading reports all data read. It then returns
 * the camera, fades and shrinks the sprite, and squeezes and then rapidly expands LoadBG as a
 * transition. After that it restores the HUD and camera control. It then either destroys itself or
 * hands off to IEUIMove, which slides the HUD in and then destroys this object. instance is
 * cleared before each Destroy.
 */
using System.Collections;
using UnityEngine;

public class LoadingS : MonoBehaviour
{
    public static LoadingS instance;

    private SpriteRenderer _MaoSR;
    private Transform _LoadBG;

    private void Awake()
    {
        instance = this;
    }

    public SpriteRenderer MaoSR
    {
        get
        {
            if (_MaoSR == null)
                _MaoSR = transform.Find("MaoSR").GetComponent<SpriteRenderer>();
            return _MaoSR;
        }
    }

    public Transform LoadBG
    {
        get
        {
            if (_LoadBG == null)
                _LoadBG = transform.Find("LoadBG");
            return _LoadBG;
        }
    }

    public void ShowLoading()
    {
        StartCoroutine(IED());
    }

    private IEnumerator IED()
    {
        GameController.mainCamera.transform.position = new Vector3(-10, -50, -20);
        Sprite[] maoPics = Resources.LoadAll<Sprite>("Pictures/ToolPics/Loading");
        // The animation starts at frame 2 and wraps from 9 to 0; the do-while shows at least one
        // frame even if the data is already read.
        int temp = 2;
        do
        {
            MaoSR.sprite = maoPics[temp];
            temp++;
            if (temp > 9)
            {
                temp = 0;
            }
            yield return new WaitForSeconds(0.1f);
        } while (!ReadDicLoading.instance.allDicReadOver);
        GameController.mainCamera.transform.position = new Vector3(-1.6f, -1.4f, -20);
        // Places the loading object in front of the returned camera at z -10.
        transform.position = new Vector3(-1.6f, -1.4f, -10);
        float MaoA = 1;
        do
        {
            yield return null;
            // Alpha falls by 2 per second, so the fade takes about half a second, while the scale
            // shrinks by 0.4 per second, about 0.2 in total.
            MaoA -= Time.deltaTime * 2;
            MaoSR.color = new Color(1, 1, 1, MaoA);
            MaoSR.transform.localScale -= Vector3.one * Time.deltaTime * 0.4f;
        } while (MaoA >= 0);

        do
        {
            yield return null;
            // LoadBG shrinks by 1 per second until its x scale drops below 0.7.
            LoadBG.localScale -= Vector3.one * Time.deltaTime;
        } while (LoadBG.localScale.x >= 0.7f);

        MaoA = 0;
        do
        {
            yield return null;
            MaoA += Time.deltaTime;
            // MaoA is reused as a time counter. The growth rate is 200 × elapsed seconds per
            // second, so the expansion speeds up until the x scale exceeds 7.
            LoadBG.localScale += Vector3.one * Time.deltaTime * 200 * MaoA;
        } while (LoadBG.localScale.x <= 7f);

        RepertoryPanel.instance.upRepertoryBG.transform.position = RepertoryPanel.upRepertoryBGInitPos;

        if (OrderFormPanel.instance.selectedOOGrid == null)
        {
            UIController.instance.SignButton.gameObject.SetActive(false);
        }
        UIController.instance.LoadingPanelImage.gameObject.SetActive(false);

        GameController.instance.GetComponentInChildren<CameraMoveAndSize>().enabled = true;

        if (SpiritPanelScript.instance.LoseFPanel.activeSelf)
        {
            SpiritPanelScript.instance.transform.localPosition = Vector3.zero;//安放首张能量卡
            // Destroy takes effect at the end of the frame, so the allNowNum reset below still
            // runs in this branch.
            instance = null;
            Destroy(gameObject);
        }
        else
        {
            StartCoroutine(IEUIMove());
        }
        DynamicCController.allNowNum = 0;
    }

    private IEnumerator IEUIMove()
    {
        Vector3 initupRepertoryBGPos = RepertoryPanel.upRepertoryBGInitPos;
        Vector3 initdownBGOpenCloseButtonPos = RepertoryPanel.instance.downBGOpenCloseButton.transform.position;//动员
        Vector3 initUpDownButtonPos = UIController.instance.UpDownButton.transform.position;
        Vector3 initCoinLeafBGPos = UIController.instance.CoinLeafBG.transform.position;

        yield return null;//等待一帧，这一帧要执行RemindController的start，在这一帧里初始化面板位置

        // Same slide-in as the panel-based loader, but starting 200 units from rest; each step
        // still grows by 100 units per second every frame.
        RepertoryPanel.instance.upRepertoryBG.transform.position = initupRepertoryBGPos + Vector3.down * 200;
        RepertoryPanel.instance.downBGOpenCloseButton.transform.position = initdownBGOpenCloseButtonPos + Vector3.down * 200;//动员下降
        UIController.instance.UpDownButton.transform.position = initUpDownButtonPos + Vector3.up * 200;                                        //动员上涨
        UIController.instance.CoinLeafBG.transform.position = initCoinLeafBGPos + Vector3.up * 200;                                           //动员上涨

        yield return null;//等待一帧，这一帧要执行RemindController的start，在这一帧里初始化面板位置

        RepertoryPanel.instance.downBGOpenCloseButton.gameObject.SetActive(true);
        UIController.instance.UpDownButton.gameObject.SetActive(true);
        UIController.instance.CoinLeafBG.gameObject.SetActive(true);
        float moveSpeed = 0;
        do
        {
            yield return null;
            moveSpeed += Time.deltaTime * 100;
            RepertoryPanel.instance.upRepertoryBG.transform.position += Vector3.up * moveSpeed;
            RepertoryPanel.instance.downBGOpenCloseButton.transform.position += Vector3.up * moveSpeed;
            UIController.instance.UpDownButton.transform.position += Vector3.down * moveSpeed;
            UIController.instance.CoinLeafBG.transform.position += Vector3.down * moveSpeed;
        } while (RepertoryPanel.instance.upRepertoryBG.transform.position.y <= initupRepertoryBGPos.y);

        RepertoryPanel.instance.upRepertoryBG.transform.position = initupRepertoryBGPos;
        RepertoryPanel.instance.downBGOpenCloseButton.transform.position = initdownBGOpenCloseButtonPos;
        UIController.instance.UpDownButton.transform.position = initUpDownButtonPos;
        UIController.instance.CoinLeafBG.transform.position = initCoinLeafBGPos;
        // Destroys the whole loading object here, not just a child.
        instance = null;
        Destroy(gameObject);
    }
}
