/*
 * Sets the canvas scaler's width/height match from the aspect: 0.5625 gives 1 (height), 0.75 gives
 * 0 (width), 0.65625 gives 0.5, clamped between.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasFit : MonoBehaviour {

    private CanvasScaler scaler;
    void Awake()
    {
        scaler = GetComponent<CanvasScaler>();
        float startAspect = 0.5625f;
        float endAspect = 0.75f;
        float currentAspect = PK2.Application.aspect;


        float result = Mathf.Clamp(1f - (currentAspect - startAspect) / (endAspect - startAspect) ,0,1);

        scaler.matchWidthOrHeight = result;
    }
}
