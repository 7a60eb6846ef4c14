/*
 * Plays a saw animation on a tree and then removes that tree. Enabling starts a clip and a
 * coroutine that flips through four sprites. After four cycles the coroutine drops the tree from
 * GameController's dictionary and list and saves the dictionary as JSON. It then fades the tree,
 * spawns wood, and destroys both the saw and the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SawAnimPreSprite:MonoBehaviour
{
    private SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if(_SR==null)
            {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;
        }
    }

    /// <summary>
    /// The tree being cut. It is first read when the animation finishes, so it must be assigned
    /// before the fourth cycle ends.
    /// </summary>
    public TreeItem nowTreeItem;

    private void OnEnable()
    {
        StartCoroutine(IEShowAnim());
        GameController.instance.NowAC=AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/famu"), transform.position, false, DontDisScript.instance.otherVolume);
    }

    IEnumerator IEShowAnim()
    {
        int showNumI = 0;
        int i = 0;
        float nowShowAlpha = 1;
        Sprite[] sprites = OperatePanelS.instance.Tool.sawAnimSprites;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            SR.sprite = sprites[i];
            i++;
            // Each frame lasts 0.1 s, so i runs from 0 to 3 and a cycle takes 0.4 s. showNumI
            // passes 3 after four cycles, about 1.6 s after enabling, and the sprite array needs
            // at least four entries.
            if (i > 3) 
            {
                i = 0;
                showNumI++;
                if (showNumI > 3)
                {
                    GameController.instance.treeItemDic.Remove(nowTreeItem.treeItemId);
                    GameController.instance.treeLands.Remove(nowTreeItem);
                    string objs = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic)); ;
                    // This write comes after the removal, so the saved dictionary no longer holds
                    // this tree; File.WriteAllText replaces any earlier file at that path.
                    System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, objs);
                    // The saw is moved far away rather than deactivated, because deactivating it
                    // would stop this coroutine before the fade and cleanup below.
                    transform.position = Vector3.right * 1000;

                    SpriteRenderer nowTreeSR = nowTreeItem.GetComponent<SpriteRenderer>();

                    //从上层慢慢消失
                    do
                    {
                        yield return null;
                        nowShowAlpha -= Time.deltaTime;
                        nowTreeSR.color = new Color(1,1,1,nowShowAlpha);
                    } while (nowShowAlpha > 0.3f);

                    // These two tree types drop two pieces of wood and every other type drops one,
                    // each offset randomly by up to 0.2 on x and y.
                    if (nowTreeItem.treeType == TreeType.mangGuo || nowTreeItem.treeType == TreeType.renSheng)
                    {
                        PoolManager.CreatObj("Prefabs/FruitPrefabs/Wood").transform.position = nowTreeItem.transform.position + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0);
                        PoolManager.CreatObj("Prefabs/FruitPrefabs/Wood").transform.position = nowTreeItem.transform.position + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0);
                    }
                    else
                    {
                        PoolManager.CreatObj("Prefabs/FruitPrefabs/Wood").transform.position = nowTreeItem.transform.position + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0);
                    }

                    GameController.instance.fruitChilds.Remove(nowTreeItem.childFruitCollider.gameObject);

                    PoolManager.Destroy(gameObject);
                    Destroy(nowTreeItem.gameObject);
                }
            }
        }
    }
}
