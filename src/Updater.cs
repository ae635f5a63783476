/*
 * A scene-level driver. Start publishes the instance and its canvas, loads tip data, registers a
 * pooled shadow camera, and applies planar shadow settings, then gives SetShadow to
 * SpectatorManager to rerun on scene change. Update accumulates elapsed time and ticks the
 * spectator, chest and ads managers every frame.
 */
using System.Collections.Generic;
using PK2;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Updater : MonoBehaviour
{
    [SerializeField]
    private Gradient gradient;
    [SerializeField]
    private AnimationCurve curve;
    public Canvas Canvas { get; private set; }
    public static Updater Instance;
    private float totalTime = 0;

    public Color color = new Color(0, 0, 0, 0.3f);
    void Start()
    {
        Instance = this;
        Canvas = GetComponentInParent<Canvas>();
        Tips.Instance.ReadSkillTips();
        Tips.Instance.ReadCostumePartTips();

        // The pool prefab is loaded using the enum member's name as its resource path.
        Singleton<PK2.ObjectPool>.Instance.RegisterType(
            PoolType.PlanerShadowCamera,
            ResourceManager.Instance.Load<GameObject>(nameof(PoolType.PlanerShadowCamera)),
            1);

        SetShadow(null);
        SpectatorManager.Instance.changeScene = SetShadow;
    }

    void Update()
    {
        totalTime += UnityEngine.Time.deltaTime;
        SpectatorManager.Instance.Update(UnityEngine.Time.deltaTime, totalTime);
        ChestManager.Instance.Update(UnityEngine.Time.deltaTime);
        Singleton<AdsManager>.Instance.Update();
    }


    private void SetShadow(List<GameObject> rootGameObjects)
    {

        // Shadows are projected onto the horizontal plane y = 0 through the origin.
        var plane = new UnityEngine.Plane(Vector3.up, 0);
        Light light = null;
        // A null list searches all loaded objects; otherwise the first light found under the given
        // roots is used.
        if (rootGameObjects == null)
        {
            light = FindObjectOfType<Light>();
        }
        else
        {
            for (int i = 0; i < rootGameObjects.Count; i++)
            {
                var root = rootGameObjects[i];
                light = root.GetComponentInChildren<Light>();
                if (light != null)
                {
                    break;
                }
            }
        }
        // The light's own shadows are turned off, and the shader globals below carry the plane,
        // color, light direction and stencil ids.
        light.shadows = LightShadows.None;
        Vector3 lightDir = light.transform.forward.normalized;
        Vector4 lightDirSetter = new Vector4(lightDir.x, lightDir.y, lightDir.z, 0);
        Shader.SetGlobalVector("___Plane", new Vector4(plane.normal.x, plane.normal.y, plane.normal.z, plane.distance));
        Shader.SetGlobalColor("___ShadowCol", color);
        Shader.SetGlobalVector("___LightDir", lightDirSetter);
        Shader.SetGlobalInt("___StencilID", 2);
        Shader.SetGlobalInt("___ramStencilID", 4);
    }
    private void OnApplicationQuit()
    {
        // Quitting during the skill guide step marks that step as finished.
        if (Archive.GetGuidLevel() == GuidLevel.UsingSkill)
        {
            Archive.SetGuidLevel(GuidLevel.UsingSkillOver);
        }
    }

}
