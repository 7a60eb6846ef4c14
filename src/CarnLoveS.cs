/*
 * An empty component: Start and Update do nothing, and _SR is never assigned.
 */
using System.Collections; using System.Collections.Generic; using LitJson; using UnityEngine;
public class CarnLoveS : MonoBehaviour {
 SpriteRenderer _SR;
 void Start () {
 }
 void Update () {
 }
}
