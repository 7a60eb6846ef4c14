/*
 * Animates a harvested item flying to the storehouse button. On enable it shows the button, or
 * resets StorehouseButtonScript.t if the button is already active, and starts one coroutine. That
 * coroutine pops the item up, settles it, then homes in on the button while shrinking. On arrival
 * it sets StorehouseButtonScript.isGetFruit and returns the item to the pool.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.SceneManagement;
public class FruitsMove : MonoBehaviour
{
    SpriteRenderer _SR;
    public SpriteRenderer SR { get { if (_SR == null) { _SR = GetComponent<SpriteRenderer>(); } return _SR; } }
    void OnEnable()
    {
        StartCoroutine(IEMove());
        if (!UIController.instance.storehouseButton.gameObject.activeSelf)
        {
            UIController.instance.storehouseButton.gameObject.SetActive(true);
        }else{
            StorehouseButtonScript.t = 0;
        }
    }
    IEnumerator IEMove()
    {  //先开始上浮和缩放
        transform.localScale = Vector3.zero;
        float t = 0;
        do{        
            yield return null;
            t += Time.deltaTime;
            transform.position += Vector3.up* t * 0.04f;
            // Scale follows 7t³ and reaches about 1.5 at t = 0.6.
            transform.localScale = Vector3.one * t * t*t*7;
         } 
         while (t <= 0.6f);
        yield return new WaitForSeconds(0.1f);
        do{ //开始先下浮一点
            yield return null;
            t -= Time.deltaTime;
            transform.position += Vector3.up * t * 0.02f;
        } while (t >= 0f);
        t = 0;
        do
        {   //再下浮
            yield return null;
            t += Time.deltaTime;
            transform.position += Vector3.down * t * 0.03f;
        } while (t <= 0.15f);
        do
        {   //再停止
            yield return null;
            t -= Time.deltaTime;
            transform.position += Vector3.down * t * 0.03f;
        } while (t >= 0f);
        //再飞向仓库
        t = 8;
        Vector3 initCameraPos = GameController.mainCamera.transform.position;
        do{
            yield return null;
            // Moves the item by the camera's shift since the last frame, so it holds its place on
            // screen during pans.
            transform.position += GameController.mainCamera.transform.position - initCameraPos;
            initCameraPos = GameController.mainCamera.transform.position;
            Vector3 dir;
            // While t is above 2, each step is a share of the raw offset and t drops 0.1 per frame
            // from 8. Once t is about 2 the direction is normalized, so the final approach runs at
            // a steady 2 units per second.
            if (t > 2)  {
                dir = CameraMoveAndSize.storeButtonObj.transform.position - transform.position;
                t-=0.1f;
            }
            else {
                dir = (CameraMoveAndSize.storeButtonObj.transform.position - transform.position).normalized;
            }
            // Scale drops by one unit per second of flight.
            transform.localScale -= Vector3.one* Time.deltaTime;
            transform.position += dir *t* Time.deltaTime;
        } while (Vector3.Distance(transform.position, CameraMoveAndSize.storeButtonObj.transform.position)>=0.3f);
        StorehouseButtonScript.isGetFruit = true;
        PoolManager.Destroy(gameObject);
    }
}
