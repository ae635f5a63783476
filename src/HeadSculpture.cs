/*
 * Renders player head portraits into 128×128 render textures using one shared avatar, one camera
 * and one shared depth texture. RequestHeadSculpture queues requests, and the Capture coroutine
 * renders up to two of them per frame once EquipManager reports it is initialised. After
 * rendering, it invokes each callback and caches the texture by user id. Release removes a user's
 * cache entry and returns the texture to a pool for later requests. The local and opponent
 * portraits instead go into two dedicated textures that are rendered on demand and never pooled.
 */
using UnityEngine;
using System.Collections.Generic;
using Pk2Proto;
using System;
using System.Reflection;
using System.Collections;
using System.Linq;

public class HeadSculpture : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until this component has woken.
    /// </summary>
    public static HeadSculpture Instance;

    const int RTSize = 128;
    const RenderTextureFormat RTFormat = RenderTextureFormat.ARGB32;

    /// <summary>
    /// Holds the non-public static backing field of Canvas.willRenderCanvases, looked up by
    /// reflection in Awake.
    /// </summary>
    FieldInfo canvasHackField;
    /// <summary>
    /// Maps user id to its finished portrait; an entry is only added after its texture has been
    /// rendered.
    /// </summary>
    Dictionary<uint, RenderTexture> rts = new Dictionary<uint, RenderTexture>();
    Queue<HeadSculptureRequest> queue = new Queue<HeadSculptureRequest>();
    Stack<RenderTexture> rtPool = new Stack<RenderTexture>(128);
    /// <summary>
    /// The only depth buffer used by the portrait camera, so pooled textures are created without
    /// one.
    /// </summary>
    RenderTexture depthRt;
    /// <summary>
    /// Scratch lists reused every batch; both CapturePlayerHead overloads and Capture clear them
    /// before filling them.
    /// </summary>
    List<EquipedAppearanceData> appearanceDataList = new List<EquipedAppearanceData>(32);
    List<RenderTexture> rtList = new List<RenderTexture>(32);
    List<HeadSculptureRequest> requestList = new List<HeadSculptureRequest>(32);
    /// <summary>
    /// Maximum number of queued requests rendered in a single frame.
    /// </summary>
    int onceCount = 2;

    Vector3 cameraPos1 = new Vector3(0.039f, 1.633f, 1.41f);
    float cameraSize = 0.36f;

    void Awake()
    {
        // The dedicated textures are named so that Release can recognise them by name and refuse
        // to pool them.
        oppHeadRt = new RenderTexture(RTSize, RTSize, 24, RTFormat);
        oppHeadRt.name = "oppHeadRt";

        myHeadRt = new RenderTexture(RTSize, RTSize, 24, RTFormat);
        myHeadRt.name = "myHeadRt";

        Instance = this;
        depthRt = new RenderTexture(RTSize, RTSize, 24, RenderTextureFormat.Depth);
        // If Unity has no field with this name, the result is null and the first CapturePlayerHead
        // call fails.
        canvasHackField = typeof(Canvas).GetField("willRenderCanvases", BindingFlags.Static | BindingFlags.NonPublic);
        StartCoroutine(Capture());
    }

    /// <summary>
    /// Returns null for a user whose portrait is not finished yet, including one that is still
    /// queued.
    /// </summary>
    public RenderTexture GetHeadSculpture(uint userId)
    {
        RenderTexture rt = null;
        rts.TryGetValue(userId, out rt);
        return rt;
    }

    /// <summary>
    /// Picks a random pooled texture if any exist, otherwise a random cached portrait, and returns
    /// null only when both are empty.
    /// </summary>
    public RenderTexture GetRtRandow()
    {
        if (rtPool.Count != 0)
        {   
            var arr = rtPool.ToArray();
            return arr[UnityEngine.Random.Range(0, arr.Length)];
        }
        else
        {
            var arr = rts.Values.ToArray();
            if (arr.Length != 0) return arr[UnityEngine.Random.Range(0, arr.Length)];
        }
        return null;
    }

    /// <summary>
    /// New textures get no depth bits (0) because depthRt supplies depth for every render.
    /// </summary>
    RenderTexture GetRt()
    {
        if (rtPool.Count != 0) return rtPool.Pop();
        else return new RenderTexture(RTSize, RTSize, 0, RTFormat);
    }

    /// <summary>
    /// Drops the user's cache entry without checking that it maps to rt, then pools rt; the
    /// dedicated textures are skipped by name match.
    /// </summary>
    public void Release(RenderTexture rt, uint userId)
    {
        if (rt.name == myHeadRt.name || rt.name == oppHeadRt.name) return;
        if (rts.ContainsKey(userId)) rts.Remove(userId);
        rtPool.Push(rt);
    }

    /// <summary>
    /// On a cache hit the callback runs immediately; otherwise the request waits in the queue and
    /// the callback runs in a later frame.
    /// </summary>
    public void RequestHeadSculpture(EquipedAppearanceData appearanceData, Action<RenderTexture> callBack = null)
    {
        RenderTexture rt = null;
        if (rts.TryGetValue(appearanceData.UserId, out rt))
        {
            if (callBack != null) callBack(rt);
            return;
        }
        queue.Enqueue(new HeadSculptureRequest() { appearanceData = appearanceData, callBack = callBack });
    }

    public bool IsOver
    {
        get { return queue.Count == 0; }
    }

    public bool LEqual70
    {
        // True while fewer than 70 requests are waiting; requests already taken into a batch are
        // not counted.
        get
        {
            return queue.Count < 70;
        }
    }

    IEnumerator Capture()
    {
        while(true)
        {
            // Yielding first means at most one batch is rendered per frame.
            yield return null;
            if (queue.Count == 0) continue;
            if (!EquipManager.inited) continue;

            appearanceDataList.Clear();
            rtList.Clear();
            requestList.Clear();
            // Example: with five requests queued, the frames render 2, then 2, then 1.
            for (int i = 0; i < onceCount && queue.Count != 0; i++)
            {
                HeadSculptureRequest request = queue.Dequeue();
                requestList.Add(request);
                appearanceDataList.Add(request.appearanceData);
                // Every dequeued request gets its own texture, even when a queued duplicate for
                // the same user exists.
                request.rt = GetRt();
                rtList.Add(request.rt);
            }

            CapturePlayerHead(appearanceDataList, rtList);

            for (int i = 0; i < requestList.Count; i++)
            {
                var request = requestList[i];
                // The callback runs before caching, so GetHeadSculpture inside it still returns
                // the old value for this user.
                if (request.callBack != null) request.callBack(request.rt);

                // For a duplicate user id, the first texture stays cached and this one is kept
                // only by its callback.
                if (rts.ContainsKey(request.appearanceData.UserId)) continue;
                rts.Add(request.appearanceData.UserId, request.rt);
            }
        }
    }

    /// <summary>
    /// Releases only pooled textures and the depth buffer; cached portraits and the two dedicated
    /// textures are not released here.
    /// </summary>
    void OnDestroy()
    {
        while (rtPool.Count != 0)
        {
            RenderTexture rt = rtPool.Pop();
            rt.Release();
        }
        rtPool.Clear();
        depthRt.Release();
    }

    GameObject _hsPlayer;
    Camera hsCamera;
    GameObject hsPlayer
    {
        // Instantiates the holder on first read and finds its camera at the same time, so hsCamera
        // is null until this getter runs.
        get
        {
            if (_hsPlayer == null)
            {
                _hsPlayer = GameObject.Instantiate(ResourceManager.Instance.Load<GameObject>("HSCommonPlayer"));
                hsCamera = _hsPlayer.GetComponentInChildren<Camera>();
            }
            return _hsPlayer;
        }
    }

    /// <summary>
    /// Renders immediately rather than through the queue, and it overwrites the scratch lists.
    /// </summary>
    public void CapturePlayerHead(EquipedAppearanceData appearanceData, RenderTexture rt)
    {
        appearanceDataList.Clear();
        appearanceDataList.Add(appearanceData);
        rtList.Clear();
        rtList.Add(rt);
        CapturePlayerHead(appearanceDataList, rtList);
    }

    private void CapturePlayerHead(List<EquipedAppearanceData> appearanceDataList, List<RenderTexture> rtList)
    {
        // Detaches the willRenderCanvases subscribers while the renders run and restores them
        // after the loop.
        object oldValue = canvasHackField.GetValue(null);
        canvasHackField.SetValue(null, null);

        for (int i = 0; i < appearanceDataList.Count; i++)
        {
            var appearanceData = appearanceDataList[i];
            // Must run before hsCamera is used, since it reads hsPlayer, which creates the camera.
            HsPlayer(appearanceData);
            hsCamera.SetTargetBuffers(rtList[i].colorBuffer, depthRt.depthBuffer);
            // Both targets are discarded before each render because depthRt is shared between
            // portraits.
            rtList[i].DiscardContents();
            depthRt.DiscardContents();
            hsCamera.Render();
        }

        canvasHackField.SetValue(null, oldValue);
    }

    public RenderTexture myHeadRt { get; private set; }
    public RenderTexture oppHeadRt { get; private set; }

    public void CaptureOppPlayerHead(EquipedAppearanceData equipedAppearanceData)
    {
        // Rendering is deferred by one frame through a coroutine, so oppHeadRt still holds the
        // previous portrait until then.
        StartCoroutine(CapturePlayerHeadNextFrame(equipedAppearanceData, oppHeadRt));
    }

    IEnumerator CapturePlayerHeadNextFrame(EquipedAppearanceData equipedAppearanceData, RenderTexture rt)
    {
        yield return null;

        CapturePlayerHead(equipedAppearanceData, rt);
    }

    public EquipedAppearanceData GetMyAppearanceData()
    {
        // Builds the local player's appearance from EquipManager, keeping only equipped jerseys
        // and equipment.
        EquipedAppearanceData appearanceData = new EquipedAppearanceData();
        appearanceData.BaseAppearanceDatas = EquipManager.Instance.UsingBaseAppearance.ToProto();
        appearanceData.EquipedCostume = EquipManager.Instance.equipedCostumePartIds;

        appearanceData.JerseyRecords.AddRange(EquipManager.Instance.JerseyRecords.FindAll(o => o.Equiped));
        appearanceData.Male = Singleton<DataCenter>.Instance.male;
        appearanceData.UserId = Singleton<DataCenter>.Instance.MyId;
        for (int i = 0; i < EquipManager.Instance.equipments.Count; i++)
        {
            var equipment = EquipManager.Instance.equipments[i];
            if (equipment.isEquiping)
            {
                appearanceData.EquipDatas.Add(new IsEquipingData() { Id = equipment.id, Rank = (uint)equipment.rank, DyeHue = equipment.DyeHue });
            }
        }

        return appearanceData;
    }

    public void CaptureMyPlayerHead()
    {
        var equipedAppearanceData = GetMyAppearanceData();
        CapturePlayerHead(equipedAppearanceData, myHeadRt);
    }

    List<EquipingData> equipingDatas = new List<EquipingData>(4);
    UsingBaseAppearance u = new UsingBaseAppearance();
    List<JerseyRecord> jerseys = new List<JerseyRecord>();
    /// <summary>
    /// Converts the protocol data into reusable lists; each item's dye hue is reset to 0 regardless
    /// of the value sent.
    /// </summary>
    void HsPlayer(EquipedAppearanceData equipedAppearanceData)
    {
        equipingDatas.Clear();
        if (equipedAppearanceData.EquipDatas != null)
        {
            for (int i = 0; i < equipedAppearanceData.EquipDatas.Count; i++)
            {
                equipingDatas.Add(new EquipingData
                {
                    id = equipedAppearanceData.EquipDatas[i].Id,
                    rank = equipedAppearanceData.EquipDatas[i].Rank,
                    dyeHue = 0.0f,
                });
            }

        }
        u.copyFromProto(equipedAppearanceData.BaseAppearanceDatas);
        jerseys.Clear();
        for (int i = 0; i < equipedAppearanceData.JerseyRecords.Count; i++)
        {
            jerseys.Add(equipedAppearanceData.JerseyRecords[i]);
        }
        HsPlayer(equipedAppearanceData.EquipedCostume, equipingDatas, u, jerseys, equipedAppearanceData.Male);

        // Moves every renderer under the holder to the "Model" layer after each build.
        Renderer[] renderers = hsPlayer.GetComponentsInChildren<Renderer>();
        int layer = LayerMask.NameToLayer("Model");
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].gameObject.layer = layer;
        }
    }

    OBTARIX.BuildAvatarCharacter _hsBuild;
    /// <summary>
    /// One slot per part index; GetPlayerAppearances fills both arrays in place.
    /// </summary>
    float[] hues = new float[17];
    Appearance[] appearances = new Appearance[17];
    void HsPlayer(EquipedCostume equipedCostume, List<EquipingData> equipingDatas, UsingBaseAppearance baseAppearance, List<JerseyRecord> jerseys, bool male)
    {
        for (int i = 0; i < appearances.Length; i++)
        {
            // Clearing each slot keeps parts from the previous player out of this build.
            appearances[i] = null;
        }

        EquipManager.Instance.GetPlayerAppearances(hues, (EquipedCostume)null, equipingDatas, baseAppearance, jerseys, male, appearances);

        // These five parts are removed after lookup, so they are never built onto the portrait
        // avatar.
        appearances[(int)Part.Gloves] = null;
        appearances[(int)Part.Boots] = null;
        appearances[(int)Part.Shorts] = null;
        appearances[(int)Part.Armband] = null;
        appearances[(int)Part.Ball] = null;

        if (_hsBuild == null)
        {
            // The skeleton is built once and reused; later calls only rebuild its appearance.
            _hsBuild = new OBTARIX.BuildAvatarCharacter("CharacterCustomization/Player/player", "Bip01", "bonesConfiger");
            _hsBuild.skeleton.GetComponent<Animator>().runtimeAnimatorController =
                ResourceManager.Instance.Load<RuntimeAnimatorController>("HSCommonPlayer");

            // Renderers on children whose names start with "col_" are disabled and destroyed so
            // they do not appear in the render.
            List<Transform> cols = CoordinateSysExt.GetChilds(_hsBuild.skeleton.transform, child => { return child.name.StartsWith("col_"); });
            foreach (var col in cols)
            {
                Renderer ren = col.GetComponent<Renderer>();
                ren.enabled = false;
                Destroy(ren);
            }
            CoordinateSysExt.FindNextLayerChild(_hsBuild.skeleton.transform, "Dummy_clothdown").gameObject.SetActive(false);
            CoordinateSysExt.FindNextLayerChild(_hsBuild.skeleton.transform, "Dummy_hand").gameObject.SetActive(false);
            CoordinateSysExt.FindNextLayerChild(_hsBuild.skeleton.transform, "Dummy_boot").gameObject.SetActive(false);

            // Passing false keeps the skeleton's local pose relative to the holder and its camera.
            _hsBuild.skeleton.transform.SetParent(hsPlayer.transform, false);
        }
        _hsBuild.Build(appearances, hues, male, true);
    }
}
