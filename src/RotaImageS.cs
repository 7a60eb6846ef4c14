using UnityEngine;

public class RotaImageS : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        // Turns 5° per frame (360/72), so the spin speed depends on frame rate.
        transform.Rotate(Vector3.back, 360 / 72f);
    }
}
