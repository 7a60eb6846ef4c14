/*
 * Drives the store's large furniture preview. The arrow buttons or a horizontal drag step
 * changeNum through an item's color variants and run IECC. IECC swings the outgoing and incoming
 * images along the lower arc of a circle around circlePos, then copies the new sprite and price
 * onto the selected store entry. A tap runs IEChanse, which glides the image to its rest position
 * and bounces it. Move chains IEMove, IEBox and IEDelay into a purchase animation in which the
 * image flies into a box that then wobbles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TargetImage : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static TargetImage instance;
    /// <summary>
    /// Set from the start of a variant swing or a purchase animation until it ends; taps and drags
    /// are ignored while it is set.
    /// </summary>
    public bool isOnBuyOrChangeColor;

    private Image _MyImage;
    public Image MyImage
    {
        get {
            if (_MyImage==null)
            {
                _MyImage = GetComponent<Image>();
            }

            return _MyImage;
        }
    }

    private void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Offset of the shown variant from TargetHB.idNum: variant k is mGriditemDic[idNum + k], and
    /// valid values run from 0 to the base entry's colorNum - 1.
    /// </summary>
    public int changeNum;

    /// <summary>
    /// Centre of the radius-4 circle whose lower arc the variant images follow in IECC.
    /// </summary>
    public static Vector3 circlePos;

    private void Start()
    {

        HouseStorePanelS.instance.LeftDirButton.onClick.AddListener(LeftOnClick);
        HouseStorePanelS.instance.RightDirButton.onClick.AddListener(RightOnClick);

    }

    void LeftOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // At variant 0 there is nothing further to the left; otherwise step back one and swing
        // with isRightDir true, so the incoming image enters from the left.
        if (changeNum == 0)
        {
            print("没有了,滑动不了");
        }
        else
        {
            changeNum--;
            StartCoroutine("IECC", true);
        }
    }


    void RightOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // The upper bound comes from colorNum of the base entry: with colorNum 3, changeNum stops
        // at 2.
        if (changeNum == MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum].colorNum - 1)
        {
            print("没有了,滑动不了");
        }
        else
        {
            changeNum++;
            StartCoroutine("IECC", false);
        }
    }




    public void OnBeginDrag(PointerEventData eventData)
    {
        if (cChange != null || HouseStorePanelS.instance.TargetHB == null) return;
        if (!isOnBuyOrChangeColor)
        {
            // Only the first frame of the drag is read: a rightward flick above 0.1 acts like the
            // left arrow, and a leftward one acts like the right arrow.
            if (Input.GetAxis("Mouse X") > 0.1f)
            {
                if (changeNum == 0)
                {
                    print("没有了,滑动不了");
                }
                else
                {
                    changeNum--;
                    StartCoroutine("IECC", true);
                }
            }
            if (Input.GetAxis("Mouse X") < -0.1f)
            {
                if (changeNum == MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum].colorNum - 1)
                {
                    print("没有了,滑动不了");
                }
                else
                {
                    changeNum++;
                    StartCoroutine("IECC", false);
                }
            }
        }
   

    }

    public void OnDrag(PointerEventData eventData)
    {
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
       
            
    }


    /// <summary>
    /// 滑动家具展示
    /// </summary>
    IEnumerator IECC(bool isRightDir)
    {
        // Set before the first yield, so a tap or drag in the same frame is already refused.
        isOnBuyOrChangeColor = true;
        yield return 0;
        float nowx;
        float goX;
        float speed;
       
        // isRightDir true means changeNum was just decremented. The outgoing image shows idNum +
        // changeNum + 1, and the incoming one shows idNum + changeNum and starts 4 units left of
        // circlePos.
        if (isRightDir)
        {
            HouseStorePanelS.instance.NowImageP.transform.position = HouseStorePanelS.instance.TargetImagePos;
            HouseStorePanelS.instance.GoImageP.transform.position = circlePos + Vector3.left * 4;

            HouseStorePanelS.instance.TargetImageP.color = new Color(1,1,1,0);
            HouseStorePanelS.instance.NowImageP.color = Color.white;
            HouseStorePanelS.instance.GoImageP.color = Color.white;

            HouseStorePanelS.instance.NowImageP.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum + changeNum + 1].imagePath);
            HouseStorePanelS.instance.GoImageP.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum + changeNum].imagePath);



            nowx = HouseStorePanelS.instance.NowImageP.transform.position.x;
            goX = HouseStorePanelS.instance.GoImageP.transform.position.x;
            speed = 2;
            while (true)
            {
                yield return 0;
                // Speed starts at 2 and grows by 0.3 per frame until it passes 10, so the swing
                // speeds up over about 27 frames.
                if (speed < 10)
                {
                    speed += 0.3f;
                }
                    nowx += Time.deltaTime * speed;
                    goX += Time.deltaTime*speed;

                // Ends when the incoming image is within 0.2 of the rest height. The test reads
                // last frame's position, because the new position is applied below it.
                if (HouseStorePanelS.instance.GoImageP.transform.position.y - HouseStorePanelS.instance.TargetImagePos.y < 0.2f)
                {
                    HouseStorePanelS.instance.TargetImageP.sprite = HouseStorePanelS.instance.GoImageP.sprite;
                    HouseStorePanelS.instance.TargetHB.ChildImage.sprite = HouseStorePanelS.instance.GoImageP.sprite;
                    HouseStorePanelS.instance.TargetHB.NeedCoinNum = MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum + changeNum].price;

                    HouseStorePanelS.instance.TargetImageP.color = Color.white;
                    HouseStorePanelS.instance.NowImageP.color = new Color(1,1,1,0);
                    HouseStorePanelS.instance.GoImageP.color = new Color(1, 1, 1, 0);

                    HouseStorePanelS.instance.NowImageP.transform.localScale = Vector3.one;
                    HouseStorePanelS.instance.GoImageP.transform.localScale = Vector3.one;
                    isOnBuyOrChangeColor = false;
                    // After a step to the left only the lower bound can have been reached, so only
                    // the left arrow is hidden at 0.
                    if (changeNum==0)
                    {
                        HouseStorePanelS.instance.LeftDirButton.gameObject.SetActive(false);
                        HouseStorePanelS.instance.RightDirButton.gameObject.SetActive(true);
                    }
                    else
                    {
                        HouseStorePanelS.instance.LeftDirButton.gameObject.SetActive(true);
                        HouseStorePanelS.instance.RightDirButton.gameObject.SetActive(true);

                    }
                    break;
                }
                // Lower half of the circle of radius 4 around circlePos: at x = circlePos.x the
                // image sits 4 below the centre, and 4 units to either side it is level with the
                // centre.
                HouseStorePanelS.instance.NowImageP.transform.position = new Vector3(nowx, circlePos.y - Mathf.Sqrt(16 - Mathf.Pow(nowx - (circlePos.x), 2)));
                HouseStorePanelS.instance.GoImageP.transform.position = new Vector3(goX, circlePos.y - Mathf.Sqrt(16 - Mathf.Pow(goX - (circlePos.x), 2)));

                // The outgoing image shrinks as it moves right of the centre line, and the
                // incoming one grows as it nears it. 2 units off gives 1 - 2/4 = 0.5; 4 units off
                // gives 0.
                HouseStorePanelS.instance.NowImageP.transform.localScale = Vector3.one * (1 - (HouseStorePanelS.instance.NowImageP.transform.position.x-circlePos.x) / 4);
                HouseStorePanelS.instance.GoImageP.transform.localScale = Vector3.one * (1 - (circlePos.x- HouseStorePanelS.instance.GoImageP.transform.position.x )/ 4);

            }
        }
        else
        {
            // Mirrors the branch above: changeNum was just incremented, the outgoing image shows
            // idNum + changeNum - 1, and the incoming one enters 4 units right of centre; both
            // move left.
            HouseStorePanelS.instance.NowImageP.transform.position = HouseStorePanelS.instance.TargetImagePos;
            HouseStorePanelS.instance.GoImageP.transform.position = circlePos + Vector3.right * 4;

            HouseStorePanelS.instance.TargetImageP.color = new Color(1, 1, 1, 0);
            HouseStorePanelS.instance.NowImageP.color = Color.white;
            HouseStorePanelS.instance.GoImageP.color = Color.white;


            HouseStorePanelS.instance.NowImageP.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum + changeNum - 1].imagePath);
            HouseStorePanelS.instance.GoImageP.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum + changeNum].imagePath);

            nowx = HouseStorePanelS.instance.NowImageP.transform.position.x;
            goX = HouseStorePanelS.instance.GoImageP.transform.position.x;
            speed = 2;
            while (true)
            {
                yield return 0;
                if (speed<10)
                {
                    speed += 0.3f;
                }
                    nowx -= Time.deltaTime * speed;
                    goX -= Time.deltaTime * speed;

                if (HouseStorePanelS.instance.GoImageP.transform.position.y - HouseStorePanelS.instance.TargetImagePos.y < 0.2f)
                {
                    HouseStorePanelS.instance.TargetImageP.sprite = HouseStorePanelS.instance.GoImageP.sprite;
                    HouseStorePanelS.instance.TargetHB.ChildImage.sprite = HouseStorePanelS.instance.GoImageP.sprite;
                    HouseStorePanelS.instance.TargetHB.NeedCoinNum = MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum + changeNum].price;

                    HouseStorePanelS.instance.TargetImageP.color = Color.white;
                    HouseStorePanelS.instance.NowImageP.color = new Color(1, 1, 1, 0);
                    HouseStorePanelS.instance.GoImageP.color = new Color(1, 1, 1, 0);

                    HouseStorePanelS.instance.NowImageP.transform.localScale = Vector3.one;
                    HouseStorePanelS.instance.GoImageP.transform.localScale = Vector3.one;
                    isOnBuyOrChangeColor = false;
                    if (changeNum == MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum].colorNum - 1)
                    {
                        HouseStorePanelS.instance.LeftDirButton.gameObject.SetActive(true);
                        HouseStorePanelS.instance.RightDirButton.gameObject.SetActive(false);
                    }
                    else
                    {
                        HouseStorePanelS.instance.LeftDirButton.gameObject.SetActive(true);
                        HouseStorePanelS.instance.RightDirButton.gameObject.SetActive(true);

                    }
                    break;
                }
                HouseStorePanelS.instance.NowImageP.transform.position = new Vector3(nowx, circlePos.y - Mathf.Sqrt(16 - Mathf.Pow(nowx - (circlePos.x), 2)));
                HouseStorePanelS.instance.GoImageP.transform.position = new Vector3(goX, circlePos.y - Mathf.Sqrt(16 - Mathf.Pow(goX - (circlePos.x), 2)));
                HouseStorePanelS.instance.NowImageP.transform.localScale = Vector3.one * (1 - (circlePos.x-HouseStorePanelS.instance.NowImageP.transform.position.x) / 4);
                HouseStorePanelS.instance.GoImageP.transform.localScale = Vector3.one * (1 - (HouseStorePanelS.instance.GoImageP.transform.position.x- circlePos.x) / 4);

            }
        }

    }

    /// <summary>
    /// 追踪触发按钮的coroutine
    /// </summary>
    public Coroutine cChange;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Taps are ignored during a swing or a purchase; a new tap restarts the bounce instead of
        // running a second one.
        if (isOnBuyOrChangeColor) return;

        if (cChange != null)
        {
            StopCoroutine(cChange);
        }

        // A non-null cChange also tells OnBeginDrag that a bounce is running; IEChanse sets it
        // back to null when it finishes.
        cChange = StartCoroutine(IEChanse());
    }

    IEnumerator IEChanse()
    {
        do
        {
            yield return 0;
            // Moves 20% of the remaining distance each frame until within 0.1, then snaps exactly
            // onto the rest position.
            transform.position = Vector3.Lerp(transform.position, HouseStorePanelS.instance.TargetImagePos, 0.2f);
        } while (Vector3.Distance(transform.position, HouseStorePanelS.instance.TargetImagePos) >= 0.1f);
        transform.position = HouseStorePanelS.instance.TargetImagePos;

        float circleFloat = 0.5f;
        // |sin(4πt)| repeats every 0.25 seconds, which gives four hops over the one-second bounce.
        float w = 4 * Mathf.PI;
        float time1By = 0;
        do
        {
            yield return 0;
            time1By += Time.deltaTime;
            // Height drops by the elapsed time on each frame, about t²/2 in total, so the 0.5
            // starting height falls to near 0 by t = 1.
            circleFloat -= time1By * Time.deltaTime;
            transform.position = HouseStorePanelS.instance.TargetImagePos + Vector3.up * circleFloat * Mathf.Abs(Mathf.Sin(w * time1By));
        } while (time1By <= 1);
        transform.position = HouseStorePanelS.instance.TargetImagePos;

        cChange = null;

    }

    /// <summary>
    /// 箱子飞出
    /// </summary>
    public void Move()
    {
        isOnBuyOrChangeColor = true;
        pos1 = transform.position;
        pos2 = HouseStorePanelS.instance.BoxUp.transform.position+Vector3.left*0.2f;
        // Fits y = -x² + bx + c through pos1 and pos2. Moving x² across gives y + x² = bx + c, a
        // straight line in x, so b is its slope and c its intercept. Example: pos1 (2, 0) and pos2
        // (-1, 1) give b = (2 - 4)/(-3) = 2/3 and c = 4 - 4/3 = 8/3.
        b = (pos2.y + pos2.x*pos2.x - pos1.y - pos1.x*pos1.x) / (pos2.x - pos1.x);
        c = pos1.y + pos1.x*pos1.x - b*pos1.x;
        StartCoroutine(IEMove());
    }

    Vector3 pos1, pos2;
    float b, c;
    IEnumerator IEMove()
    {
        float startPosx = pos1.x;
        float speed = 0;
        // Scale falls linearly from 1 at pos1.x to 0.6 / alllenght at pos2.x. With pos1.x 2 and
        // pos2.x -1, alllenght is 3.6 and the final scale is about 0.17.
        float alllenght = pos1.x - pos2.x + 0.6f;
        do
        {
            yield return 0;
            // Speed grows by 0.1 per frame, so the flight speeds up leftward; if pos1.x is not
            // right of pos2.x, the loop ends after one frame.
            speed += 0.1f;
           startPosx -= Time.deltaTime*speed;
            transform.localScale = Vector3.one * (startPosx - pos2.x + 0.6f)/ alllenght;
            transform.position = new Vector3(startPosx, -startPosx * startPosx + b * startPosx + c);
           
        } while (startPosx>=pos2.x);
        // IEBox runs on its own while the image is reset to the rest position and hidden, ready to
        // reappear in IEDelay.
        StartCoroutine(IEBox());
      
        transform.position = HouseStorePanelS.instance.TargetImagePos;
        transform.localScale = Vector3.one;
        transform.right = Vector3.right;
        MyImage.color = new Color(1, 1, 1, 0);

    }


    IEnumerator IEBox()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/sysbuy"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        HouseStorePanelS.instance.Shine.gameObject.SetActive(true);
        float time2By = 0;
        do
        {
            yield return 0;
            time2By += Time.deltaTime;
            // Turns the lid by sin(6πt) degrees on each frame, three back-and-forth swings in one
            // second; the bottom copies the lid's facing on every frame.
            HouseStorePanelS.instance.BoxUp.transform.Rotate(Vector3.forward,Mathf.Sin(6 * Mathf.PI * time2By));
            HouseStorePanelS.instance.BoxDown.transform.right = HouseStorePanelS.instance.BoxUp.transform.right;
        } while (time2By <= 1);
        HouseStorePanelS.instance.BoxUp.transform.right = Vector3.right;
        HouseStorePanelS.instance.BoxDown.transform.right = Vector3.right;

        StartCoroutine(IEDelay());

    }

    IEnumerator IEDelay()
    {
        // After a 0.2 second pause the image reappears and the box and shine are hidden; clearing
        // the flag ends the purchase animation and lets taps and drags through again.
        yield return new WaitForSeconds(0.2f);
        MyImage.color = Color.white;
        HouseStorePanelS.instance.Shine.gameObject.SetActive(false);
        HouseStorePanelS.instance.BoxUp.gameObject.SetActive(false);
        HouseStorePanelS.instance.BoxDown.gameObject.SetActive(false);
        isOnBuyOrChangeColor = false;
    }

}
