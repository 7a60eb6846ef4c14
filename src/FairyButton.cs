/*
 * Logs a fixed message when this object's collider is clicked.
 */
using UnityEngine;


public class FairyButton : MonoBehaviour
{
	private void OnMouseDown() {
		Debug.Log("精灵委托");
	}
}
