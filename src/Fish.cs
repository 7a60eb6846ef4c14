using System.Collections; using System.Collections.Generic; using UnityEngine;
/// <summary>
/// Moves a decorative fish sprite in eight directions with a random speed and pulsing alpha.
/// Setting MoveNum picks the sprite and direction for that index, draws a new speed and sets alpha
/// to twice the speed. The IEM coroutine, started once, runs forever and changes direction when its
/// timer runs out. Every 0.1 s it also casts a short line ahead and pulses alpha. It keeps its
/// course only when the line hits a collider tagged Tag.oOD; otherwise it turns, and if it is faint
/// it first hides for 3 to 9 s.
/// </summary>
public class Fish : MonoBehaviour
{
    SpriteRenderer _SR;
    public SpriteRenderer SR {   get {
            if (_SR == null) {
                _SR = GetComponent<SpriteRenderer>();
            } return _SR;
        } }
    int _MoveNum;
    public int MoveNum{    get{
            return _MoveNum;
        } set{
            // Indices 0 to 7 go counter-clockwise from up-right to down-right. Any other value
            // keeps the old sprite and direction but still draws a new speed.
            if (value == 0)
            {
                SR.sprite = ResManager.instance.fishs[0];
                moveDir = new Vector3(2, 1, 0); //右上角
            }
            else if (value == 1)
            {
                SR.sprite = ResManager.instance.fishs[1];
                moveDir = new Vector3(1,  2, 0);
            }
            else if (value == 2)
            {
                SR.sprite = ResManager.instance.fishs[2];
                moveDir = new Vector3(-1, 2, 0);
            }
            else if (value == 3)
            {
                SR.sprite = ResManager.instance.fishs[3];
                moveDir = new Vector3(-2,  1f, 0); //左上角
            }
            else if (value == 4)
            {
                SR.sprite = ResManager.instance.fishs[4];
            moveDir = new Vector3(-2, -1, 0);
            }
            else if (value == 5)
            {
                SR.sprite = ResManager.instance.fishs[5];
                moveDir = new Vector3(-1, -2, 0);
            }
            else if (value == 6)
            {
                SR.sprite = ResManager.instance.fishs[6];
                moveDir = new Vector3(1, -2, 0);
            }
            else if (value == 7)
            {
                SR.sprite = ResManager.instance.fishs[7];
                moveDir = new Vector3(2, -1, 0); //右下角
            }
            moveSpeed = Random.Range(0.1f, 0.3f);
            // Alpha is twice the speed, so it falls between 0.2 and 0.6.
            SR.color = new Color(1, 1, 1, moveSpeed*2);
            _MoveNum = value;
        }
    }
    Vector3 moveDir;
    float moveSpeed;
    void Start () {
        StartCoroutine(IEM());
    }
    float moveTime;
    IEnumerator IEM()
    {
        transform.localScale = Vector3.one * Random.Range(0.7f, 1.5f);
        MoveNum = 0; moveTime = 5; float rayTime = 0;
        float speed = 0.1f;
        float a = SR.color.a;
        int b = 1;
        while (true)
        {         
            yield return null;
            moveTime -= Time.deltaTime;
            rayTime += Time.deltaTime;
            // The first direction change comes after 5 s, and later timers are a random 1 to 4 s.
            // Once moveTime first drops below 1, speed is set to half of moveSpeed. The full value
            // set on timeout is halved in the same frame, so from then on the fish always moves at
            // half its drawn speed.
            if(moveTime<1)
            {
                if (moveTime < 0)
                {
                    MoveNum = Random.Range(0, 8);
                    moveTime = Random.Range(1, 5);
                    speed = moveSpeed;
                    a = SR.color.a;
                }
                speed = moveSpeed*0.5f;
            }
            if (rayTime > 0.1f)
            {
            // The line runs from 1/8 to 1/5 of moveDir ahead. moveDir has a length of about 2.24,
            // so that is roughly 0.28 to 0.45 units.
            Collider2D collider2D = Physics2D.Linecast(transform.position + moveDir / 8
                , transform.position + moveDir / 5).collider;
                if (collider2D!=null)
                {
                    if(collider2D.tag!= Tag.oOD)
                    {
                        // A faint fish, with tracked alpha under 0.3, turns invisible and the
                        // coroutine pauses 3 to 9 whole seconds before it picks a new direction.
                        if (a < 0.3f)
                        {
                            SR.color = new Color(1, 1, 1, 0);
                            yield return new WaitForSeconds(Random.Range(3, 10));
                        }
                        MoveNum = Random.Range(0, 8);
                    }                    
                }
                else
                {
                    if (a < 0.3f)
                    {
                        SR.color = new Color(1, 1, 1, 0);
                        yield return new WaitForSeconds(Random.Range(3, 10));
                    }
                    MoveNum = Random.Range(0, 8);
                }
                rayTime = 0;
                // The tracked alpha changes by 0.02 per check and reverses once it passes 1 or
                // drops below 0.1, giving a slow pulse.
                a += 0.02f*b;
                if (a > 1 || a < 0.1f)
                {
                    b = -b;
                }
                SR.color = new Color(1, 1, 1, a);
            }
            transform.position += moveDir * Time.deltaTime * speed;
        }
    }
}
