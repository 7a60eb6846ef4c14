/*
 * Publishes the most recently awakened instance through a static field and caches its
 * SpriteRenderer on the first access to SR.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class CropLandMoveShowS : MonoBehaviour
{
    public static CropLandMoveShowS instance;  SpriteRenderer _SR;
    private void Awake()
    {
        instance = this;
    }
    public SpriteRenderer SR {  get {
            if (_SR == null) {
                _SR = GetComponent<SpriteRenderer>();
            } return _SR;
        }}
}
