/*
 * Hides its own game object when the pointer clicks on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GetCardsBGScript : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        this.gameObject.SetActive(false);
    }
}
