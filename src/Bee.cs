/*
 * Animates a bee around its parent. After a 3 second delay, IEP flips between two wing sprites
 * every 0.03 seconds. Whenever no flight is running, it starts IEGO, which flies the bee to a
 * random point near the parent. IEGO sets isNoMove back only on arrival, so at most one flight
 * runs at a time.
 */
using System.Collections;
using UnityEngine;

public class Bee : MonoBehaviour
{
    private SpriteRenderer _SR;
    /// <summary>
    /// 用于引用的图片
    /// </summary>
    private Sprite[] sprites;
    private float myTime;
    private Vector3 targetPos;

    public SpriteRenderer SR
    {
        get
        {
            if (_SR == null)
                _SR = GetComponent<SpriteRenderer>();
            return _SR;
        }
    }

    private void Start()
    {
        sprites = ResManager.instance.lovestockSprites[2];
        StartCoroutine(IEP());
    }

    /// <summary>
    /// 扇动翅膀，实现动态
    /// </summary>
    private IEnumerator IEP()
    {
        yield return new WaitForSeconds(3);
        int temp = 0;
        myTime = 0;
        while (true)
        {
            SR.sprite = sprites[temp];
            temp++;
            // Only sprites 0 and 1 of the set are used for the wing beat.
            if (temp > 1)
            {
                temp = 0;
            }
            myTime += 0.1f;
            if (isNoMove)
            {
                StartCoroutine(IEGO());
            }

            yield return new WaitForSeconds(0.03f);
        }
    }
    private bool isNoMove = true;
    /// <summary>
    /// 蜜蜂的随机跳跃运动
    /// </summary>
    private IEnumerator IEGO()
    {
        isNoMove = false;
        // The target lies within 2 units of the parent on x and y. The speed is a random 0.5 to 1
        // units per second, and the bee's up axis is turned toward the target.
        targetPos = transform.parent.position + new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), 0);
        Vector3 dir = (targetPos - transform.position).normalized;
        dir *= Random.Range(0.5f, 1f);
        transform.up = dir;
        while (true)
        {
            yield return null;
            transform.position += dir * Time.deltaTime;
            if (Vector3.Distance(transform.position, targetPos) < 0.5f)
                break;
        }
        // Halves the speed for the last stretch, from within 0.5 units down to within 0.1.
        dir *= 0.5f;
        while (true)
        {
            yield return null;
            transform.position += dir * Time.deltaTime;
            if (Vector3.Distance(transform.position, targetPos) < 0.1f)
                break;
        }
        isNoMove = true;
    }

}
