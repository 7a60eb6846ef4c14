/*
 * Counter-spins this object and its Rota1 child every frame, 1 and 2 degrees, regardless of frame
 * time.
 */
using UnityEngine;

//参照物体上的旋转
public class ShowRotaS : MonoBehaviour
{
    private Transform rota1;
    private void Start()
    {
        rota1 = transform.Find("Rota1");
    }
    private void Update()
    {
        transform.Rotate(Vector3.back, 1f);
        rota1.Rotate(Vector3.forward, 2);
    }
}
