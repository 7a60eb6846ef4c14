/*
 * Plays a looping sprite animation for the store person on its SpriteRenderer each time it is
 * enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StorePersonS : MonoBehaviour {

    public static StorePersonS instance;

	private SpriteRenderer _SR;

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
    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        StartCoroutine(IEP());
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <returns></returns>
    IEnumerator IEP()
    {
        yield return null;
        // Every sprite in the folder is loaded again on each enable. Frames 0 to 10 are shown at
        // 0.1 seconds each, so the folder needs at least eleven sprites.
        Sprite[] sprites = Resources.LoadAll<Sprite>("Pictures/Spirits/StorePerson");
        int i = 0;
        while (true)
        {
            SR.sprite = sprites[i];
            i++;
            if (i > 10)
                i = 0;
            yield return new WaitForSeconds(0.1f);
        }
    }

}
