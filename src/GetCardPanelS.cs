/*
 * Each time this panel is enabled it plays a pop animation on
 * GetRewardPanelS.instance.TargetImage, while R1 and R2 spin one degree per frame in opposite
 * directions. OnEnable resets the state, Update grows the image to scale 5 and then shrinks it to
 * 2, and a click closes the panel only after that has finished.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GetCardPanelS : MonoBehaviour, IPointerClickHandler {

    private Transform _R1;
    private Transform _R2;

    public Transform R1 {
        get {
            if (_R1 == null) {
                _R1 = transform.Find("R1");
            }
            return _R1;
        }
    }
    public Transform R2 {
        get {
            if (_R2 == null) {
                _R2 = transform.Find("R2");
            }
            return _R2;
        }
    }

    private bool isAnimOn;
    private float speed;
    private int a;
    private void OnEnable () {
        GetRewardPanelS.instance.TargetImage.transform.localScale = Vector3.one;
        isAnimOn = true;
        speed = 10;
        a = 2;
    }

    // 旋转高光
    private void Update () {
        R1.Rotate(Vector3.back, 1.0f);
        R2.Rotate(Vector3.forward, 1.0f);
        // speed drops by 0.1 per frame from 10 toward 1 and is multiplied by a, which is 2 while
        // growing and -2 after the clamp at 5; at 60 fps the first step adds about 0.33 to each
        // axis.
        if (isAnimOn) {
            if (speed > 1) {
                speed -= 0.1f;
            }
            GetRewardPanelS.instance.TargetImage.transform.localScale += Time.deltaTime * Vector3.one * speed * a;
            if (GetRewardPanelS.instance.TargetImage.transform.localScale.x > 5) {
                GetRewardPanelS.instance.TargetImage.transform.localScale = Vector3.one * 5;
                a = -a;
                speed = 10;
            }
            if (a == -2) {
                if (GetRewardPanelS.instance.TargetImage.transform.localScale.x < 2) {
                    GetRewardPanelS.instance.TargetImage.transform.localScale = Vector3.one * 2;
                    isAnimOn = false;
                }
            }
        }
    }

    public void OnPointerClick (PointerEventData eventData) {
        if (!isAnimOn) {
            gameObject.SetActive(false);
        }
    }
}
