using System.Collections; using System.Collections.Generic; using UnityEngine;
/// <summary>
/// Each frame moves 20% of the remaining way toward the Pars object, offset 10 units along z, so it
/// eases after that object instead of snapping.
/// </summary>
public class SunPar : MonoBehaviour {
     void Update () {
        transform.position = Vector3.Lerp(transform.position, CameraMoveAndSize.instance.Pars.transform.position + Vector3.forward * 10, 0.2f);
    }
}
