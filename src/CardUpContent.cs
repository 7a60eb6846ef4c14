/*
 * On Awake, registers itself as the static instance and caches every Card component on itself and
 * its children.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CardUpContent : MonoBehaviour
{
    #region 단일
    public static CardUpContent instance;
    #endregion
    public Card[] cards;
    private void Awake()
    {
        instance = this;
        cards = GetComponentsInChildren<Card>();
    }
}
