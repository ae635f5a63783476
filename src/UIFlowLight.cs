/*
 * Gives the attached Image a flow-light material. Init builds it once from the UI/Unlit/Flowlight
 * shader and keeps the image's previous material. Enable swaps the flow material in and restarts
 * its timer, and Disable restores the saved material. The setters update both the fields and the
 * material. Awake runs Init and Enable, and ExecuteInEditMode makes this happen in the editor too.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
[RequireComponent(typeof(Image))]
public class UIFlowLight : MonoBehaviour
{
    private void Init()
    {
        if (inited) return;

        inited = true;

        image = transform.GetComponent<Image>();
        oldMat = image.material;
        flowMat = new Material(Shader.Find("UI/Unlit/Flowlight"));

        Texture _tex = FlowLightTexture;
        // Without an inspector texture, the resource named FlowLight is loaded through
        // ResourceManager.
        if (_tex == null)
            _tex = ResourceManager.Instance.Load<Texture>("FlowLight");

        flowMat.SetTexture("_FlowlightTex", _tex);
        flowMat.SetColor("_FlowlightColor", color);
        flowMat.SetFloat("_Power", power);
        flowMat.SetFloat("_SpeedX", speed);
        // Horizontal tiling is 1 - scale, so scale 0.25 gives 0.75 and the maximum 0.99 gives
        // 0.01.
        flowMat.SetTextureScale("_FlowlightTex", new Vector2(1f - scale, 1f));
    }

    [Range(0f, 0.99f)]
    [SerializeField]
    private float scale;


    private Material flowMat;
    private Material oldMat;
    private Image image;
    [SerializeField]
    private Texture FlowLightTexture;
    [SerializeField]
    private float power = 3;
    [SerializeField]
    private float speed = 10;
    [SerializeField]
    Color color = Color.white;
    private bool inited;

    void Awake()
    {
        Init();
        Enable();
    }

    public void Enable()
    {
        Init();
        image.material = flowMat;
        // Re-applying power after the swap keeps the material in step with the field.
        SetPower(power);
        Reset();
    }


    public void Reset()
    {
        // Writes the realtime clock to whatever material the image holds, which after Enable is
        // the flow material.
        image.material.SetFloat("_StartTime", Time.realtimeSinceStartup);
    }

    public void Disable()
    {
        Init();
        image.material = oldMat;
    }

    public void SetPower(float power)
    {
        Init();
        this.power = power;
        flowMat.SetFloat("_Power", power);
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
        flowMat.SetFloat("_SpeedX", speed);
    }

    public void SetScale(float scale)
    {
        // Out-of-range values are ignored, matching the 0 to 0.99 inspector range.
        if (scale < 0 || scale > 0.99f)
            return;

        this.scale = scale;
        flowMat.SetTextureScale("_FlowlightTex", new Vector2(1f - scale, 1f));
    }

    public void SetColor(Color color)
    {
        this.color = color;
        flowMat.SetColor("_FlowlightColor", color);
    }

    public void SetSaturation(float saturation)
    {
        // _Saturation is set only here, never during Init.
        flowMat.SetFloat("_Saturation", saturation);
    }
}
