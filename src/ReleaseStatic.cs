/*
 * Clears cached sprite and data references held by ResManager and the static instances of three
 * controllers. It then unloads unused assets and loads build scene 3. A coroutine started from
 * Start spreads this work over several frames with yields.
 */
using System.Collections; using UnityEngine;  using UnityEngine.SceneManagement;
public class ReleaseStatic : MonoBehaviour {
    void Start () {
        StartCoroutine(IEDelay());
    }
    IEnumerator IEDelay()
    {
        // The loop starts at index 1, so the first crop sprite stays referenced.
        for(int i=1; i<ResManager.instance.cropSprites.Length; i++)
        {  
            ResManager.instance.cropSprites[i] = null;
        }
        for (int i = 0; i < ResManager.instance.treeSprites.Length; i++)
        {
            ResManager.instance.treeSprites[i] = null;
        }
        yield return null;
        for (int i = 0; i < ResManager.instance.livestockHuoseSprites.Length; i++)
        {
            ResManager.instance.livestockHuoseSprites[i] = null;
        }
        for (int i = 0; i < ResManager.instance.lovestockSprites.Length; i++)
        {
            ResManager.instance.lovestockSprites[i] = null;
        }
        yield return null;
        ResManager.instance.jiaoShui = null;
        ResManager.instance.zaCao = null;
        ResManager.instance.mapLand = null;

        ResManager.instance.spiritSprites = null;
        ResManager.instance.cropTimeInfo = null;
        // Clearing these statics before UnloadUnusedAssets lets assets reachable only through them
        // be unloaded.
        GameController.instance = null;
        ReadDicLoading.instance = null;
        UIController.instance = null;
        Resources.UnloadUnusedAssets();
        yield return null;
        SceneManager.LoadScene(3);
    }
}
