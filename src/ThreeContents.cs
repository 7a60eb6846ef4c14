/*
 * Disables this object's grid layout group when the scene starts.
 */
using UnityEngine;

public class ThreeContents : MonoBehaviour
{
    void Start()
    {
        GetComponent<UnityEngine.UI.GridLayoutGroup>().enabled = false;
    }

    void Update()
    {

    }
}
