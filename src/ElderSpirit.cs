/*
 * Elder spirit singleton that cycles sprite frames from myAllSprites every 0.1 seconds.
 * NowPlayAnimNum selects the frame range: 1 plays frames 0 to 7, and any other value plays 8 to
 * 31.
 */
using System.Collections;
using UnityEngine;

public class ElderSpirit : MonoBehaviour
{
    public static ElderSpirit instance;
    private void Awake()
    {
        instance = this;
    }

    SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if (_SR == null)
            {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;
        }
    }

    BoxCollider2D _Box;
    public BoxCollider2D Box
    {
        get
        {
            if (_Box == null)
            {
                _Box = GetComponent<BoxCollider2D>();
            }
            return _Box;
        }
    }

    int _NowPlayAnimNum;

    public Sprite[] myAllSprites;


    int spriteDownNum;
    int spriteUpNum;

    public int NowPlayAnimNum
    {
        get
        {
            return _NowPlayAnimNum;
        }
        set
        {
            // Setting the same value again leaves the range untouched; because the field starts at
            // 0, the first assignment of 1 does apply.
            if (_NowPlayAnimNum == value) return;

            if (value == 1)
            {
                spriteDownNum = 0;
                spriteUpNum = 7;
            }
            else
            {
                spriteDownNum = 8;
                spriteUpNum = 31;
            }
            _NowPlayAnimNum = value;
        }
    }

    Coroutine playCoroutine;
    public void PlayAnim()
    {
        playCoroutine = StartCoroutine(IEPlayAnim());
    }

    IEnumerator IEPlayAnim()
    {
        // Every 11th wrap of the frame range switches to state 2 for one pass, and every other
        // wrap sets state 1. The reset to spriteDownNum happens before NowPlayAnimNum changes, so
        // it uses the lower bound of the range just finished.
        int spriteNum = spriteDownNum;
        int idleNum = 0;
        int changeNum = 10;
        while (true)
        {
            SR.sprite = myAllSprites[spriteNum];
            spriteNum++;
            if (spriteNum > spriteUpNum)
            {
                spriteNum = spriteDownNum;
                idleNum++;
                if (idleNum > changeNum)
                {
                    idleNum = 0;
                    NowPlayAnimNum = 2;
                }
                else
                {
                    NowPlayAnimNum = 1;
                }

            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
