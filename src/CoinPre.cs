/*
 * Plays a coin pickup animation as one coroutine started on each enable. The coin pops up while
 * growing, settles with a small dip, then homes in on the coin icon. On arrival it adds one coin
 * to the UI counter and returns itself to the pool.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class CoinPre : MonoBehaviour {
    private void OnEnable()
    {
        StartCoroutine(IEMove());
    }
    IEnumerator IEMove()
    {  //先开始上浮和缩放
        transform.localScale = Vector3.zero;
        float t = 0;
        do{        
            yield return null;
            t += Time.deltaTime;
            transform.position += Vector3.up* t * 0.04f;
            // Scale grows as 7t³, so at t = 0.6 it reaches about 1.5.
            transform.localScale = Vector3.one * t * t*t*7;
         } 
         while (t <= 0.6f);
        yield return new WaitForSeconds(0.1f);
        do{ //开始先下浮一点
            yield return null;
            // t counts back down from where the rise stopped, so each upward step shrinks until
            // motion stops.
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
        //再飞向金币图标
        Vector3 dir = new Vector3(Screen.width, Screen.height, 0).normalized;
        Vector3 initCameraPos = GameController.mainCamera.transform.position;
        t = 6;
        do{
            yield return null;
            // Shifts the coin by the camera's movement since the last frame, so it keeps its place
            // on screen while the camera pans.
            transform.position += GameController.mainCamera.transform.position - initCameraPos;
            initCameraPos = GameController.mainCamera.transform.position;
            // The speed factor starts at 6 and drops 0.1 per frame to about 2. Each frame the coin
            // covers dir * t * deltaTime, a share of the remaining gap, so it slows as it nears
            // the icon and finishes within 0.3 units.
            if (t > 2) t -= 0.1f;
            dir = CameraMoveAndSize.coinObj.transform.position - transform.position; 
            transform.position += dir * t * Time.deltaTime;
        } while (Vector3.Distance(transform.position, CameraMoveAndSize.coinObj.transform.position)>=0.3f);
        UIController.instance.coinNum++;
        PoolManager.Destroy(gameObject);
    }
}
