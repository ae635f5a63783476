/*
 * Assembles a skinned player avatar on a skeleton instantiated from a shared prefab, then swaps
 * part models, textures and effects on it. Build sends each Appearance to ReplacePart, which
 * routes it by part to ReplaceModel, ReplaceTexture or ReplaceSkinColor; Build then runs
 * CheckModel to fill any empty dummy with default models. Each part model is parented under a
 * named dummy transform and rebound to the skeleton's bones through bonesDic, a table read from a
 * Lua configuration in the constructor. Textures and effect values go through
 * MaterialPropertyBlocks, mostly the one static block shared by every instance, which is always
 * cleared and refilled before use. Jersey numbers are blitted onto the garment's base texture into
 * per-instance render textures, and the highest number rank picks an effect prefab and shader
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildAvatarCharacter
{
    #region Variable Definition

    string skeletonPath;
    string rootBoneName;
    private string bonesConfigerParam;//需要加载的骨骼信息的标识

    /// <summary>
    /// Set by each Build call and read wherever gendered model names are looked up. A ReplacePart
    /// call made before any Build therefore sees false.
    /// </summary>
    bool isMale;
    Transform _rootBone;
    GameObject _skeleton;
    /// <summary>
    /// Shared by all instances. It is loaded from the skeletonPath of the first instance that
    /// touches skeleton, and later instances clone that same prefab.
    /// </summary>
    private static GameObject _skeletonPrefab = null;

    /// <summary>
    /// Parent for the number effect prefabs that SetNumberFX spawns. It is created together with
    /// the skeleton and sits under the "Bip01 Spine1" bone.
    /// </summary>
    Transform numberFXDummy;

    /// <summary>
    /// Shader property names are hashed to ids once per class. Property blocks and materials can
    /// then be set by id without a string lookup on every call.
    /// </summary>
    static int glowColorPropertyId = Shader.PropertyToID("_RimColor");
    static int glowPowerPropertyId = Shader.PropertyToID("_GlowColorPower");
    static int glowIntensityPropertyId = Shader.PropertyToID("_GlowColorIntensity");
    static int glowOutLineSizePropertyId = Shader.PropertyToID("_OutLineSize");

    static int ScanLineTexPropertyId = Shader.PropertyToID("_ScanLineTex");
    static int ScanLineOffsetPropertyId = Shader.PropertyToID("_ScanLineOffset");

    /// <summary>
    /// Indexed by rank - 1, so it covers ranks 1 to 6. SetNumberFX only reads it inside that range.
    /// </summary>
    static Material[] numberMaterials = new Material[6];
    static int _FresnelLevelId = Shader.PropertyToID("_FresnelLevel");
    static int _FresnelscopeId = Shader.PropertyToID("_Fresnelscope");
    static int _FlowColorId = Shader.PropertyToID("_FlowColor");
    static int _FlowColorPowerId = Shader.PropertyToID("_FlowColorPower");
    static int _FlowTex1Id = Shader.PropertyToID("_FlowTex1");
    static int _FlowTex2Id = Shader.PropertyToID("_FlowTex2");
    static int _AlphaMaskTexId = Shader.PropertyToID("_AlphaMaskTex");
    #endregion

    #region Static Data

    /// <summary>
    /// Static pool filled only by ReleaseRT.
    /// </summary>
    static Stack<RenderTexture> otherSizePool = new Stack<RenderTexture>(4);
    /// <summary>
    /// Both print materials are static and shared by every avatar. PrintNumber sets their number
    /// textures right before each blit, so nothing carries over between calls.
    /// </summary>
    static Material printNumberJerseyMaterial = ResourceManager.Instance.Load<Material>("CharacterCustomization/Player/PrintNumberJerseyMat");
    static Material printNumberShortsMaterial = ResourceManager.Instance.Load<Material>("CharacterCustomization/Player/PrintNumberShortsMat");

    static int mainTexId = Shader.PropertyToID("_MainTex");
    /// <summary>
    /// One block reused across all instances and methods. Each use calls Clear and then
    /// GetPropertyBlock, which copies in the renderer's current values, so setting one property
    /// leaves the others in place.
    /// </summary>
    static MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();
    // HSV
    static Material hsvBlitMat = new Material(Shader.Find("HSV"));
    static int _MainTexId = Shader.PropertyToID("_MainTex");
    /// <summary>
    /// Hue parameter of the static HSV material used by GetDyeRT. The value set by the last call
    /// stays on that shared material.
    /// </summary>
    static int _Hue = Shader.PropertyToID("_HueSaturationLightness_Hue");
    
    #endregion
    /// <summary>
    /// Loads the six rank materials once, before the class is first used. Because of this,
    /// ResourceManager must be able to serve loads at that point.
    /// </summary>
    static BuildAvatarCharacter()
    {
        for (int i = 0; i < 6; i++)
        {
            // For example, i = 2 loads the asset whose name ends in 3, which SetNumberFX later
            // reads for rank 3.
            numberMaterials[i] = ResourceManager.Instance.Load<Material>("Effects/NumberEffects/liverpoo" + (i + 1));
        }
    }

    #region View Model Links

    /// <summary>
    /// Every transform under the root bone, including inactive ones, captured once in the
    /// constructor. Only the single-argument MatchBones searches it for bone names, so transforms
    /// added under the root later are never matched.
    /// </summary>
    List<Transform> boneList = new List<Transform>();
    /// <summary>
    /// Keyed by the skinned mesh's object name. For a mesh with n bones the list holds n + 2 names:
    /// entries 0 to n-1 are bone names in the mesh's bone order, entry n is the root bone and the
    /// last entry is the dummy the part hangs under.
    /// </summary>
    Dictionary<string, List<string>> bonesDic = new Dictionary<string, List<string>>();//骨骼信息数据
    /// <summary>
    /// Each instance owns one 512x512 colour target per garment, with no depth buffer. Repeated
    /// prints reuse them instead of allocating new ones.
    /// </summary>
    private RenderTexture jerseyRT = new RenderTexture(512, 512, 0);
    private RenderTexture shortRT = new RenderTexture(512, 512, 0);
    /// <summary>
    /// The garment texture that was on the renderer before it was first replaced by a print target.
    /// GetPrintBase keeps it so later prints start from the clean cloth.
    /// </summary>
    private Texture jerseyBaseTex;
    private Texture shortBaseTex;

    /// <summary>
    /// Scratch list reused by the single-argument MatchBones. It is cleared at the start of each
    /// call and copied to an array at the end.
    /// </summary>
    List<Transform> bones = new List<Transform>(16);

    #endregion

    #region Init Avatar Data

    /// <summary>
    /// The order here matters. LoadBonesInfo must fill bonesDic before anything calls getDummyName,
    /// and reading rootBone is what first instantiates the skeleton.
    /// </summary>
    public BuildAvatarCharacter(string skeletonPath, string rootBoneName, string bonesConfigerParam)
    {
        this.skeletonPath = skeletonPath;
        this.rootBoneName = rootBoneName;
        LoadBonesInfo(bonesConfigerParam);
        // Reading rootBone creates the skeleton on first access. GetComponentsInChildren(true)
        // also collects inactive bones.
        boneList.AddRange(this.rootBone.GetComponentsInChildren<Transform>(true));
    }

    /// <summary>
    /// Looked up lazily and then cached. Unity's null check is also true for a destroyed transform,
    /// so a destroyed bone is searched for again.
    /// </summary>
    Transform rootBone
    {
        get
        {
            if (_rootBone == null)
            {
                _rootBone = skeleton.transform.FindChildRecursive(rootBoneName);
            }
            return _rootBone;
        }
    }

    /// <summary>
    /// Lazy: the first read clones the prefab, and later reads return the same instance. An empty
    /// skeletonPath makes it return null, which the guards in SetGlow and the flow-light methods
    /// check for.
    /// </summary>
    public GameObject skeleton
    {
        get
        {
            // Unity's overloaded null check also passes for a destroyed skeleton, so reading the
            // property after a destroy builds a fresh clone and a fresh number dummy.
            if (_skeleton == null && !string.IsNullOrEmpty(skeletonPath))
            {
                if (_skeletonPrefab == null)
                {
                    _skeletonPrefab = ResourceManager.Instance.Load<GameObject>(skeletonPath);
                }
                _skeleton = GameObject.Instantiate(_skeletonPrefab);
                _skeleton.name = "Skeleton";

                // The effect dummy is attached with worldPositionStays false, so it follows this
                // bone and starts at the bone's local origin.
                var target = _skeleton.transform.FindChildRecursive("Bip01 Spine1");
                // 用来挂载单色数字特效的dummy
                var numberDummy = new GameObject();
                numberDummy.transform.SetParent(target, false);
                numberDummy.transform.localPosition = Vector3.zero;
                numberDummy.transform.localRotation = Quaternion.identity;
                numberDummy.transform.localScale = Vector3.zero;
                numberFXDummy = numberDummy.transform;
            }
            return _skeleton;
        }
    }

    #endregion

    GameObject GetModel(string name)
    {
        return ResourceManager.Instance.Load<GameObject>(name);
    }

    #region Interface

    /// <summary>
    /// Applies every appearance in order and then fills empty slots with defaults. hues, when not
    /// null, must be at least as long as appearances, because entry i supplies the hue for
    /// appearance i.
    /// </summary>
    public void Build(Appearance[] appearances, float[] hues, bool isMale = true, bool rebuild = false)
    {
        this.isMale = isMale;
        for (int i = 0; i < appearances.Length; i++)
        {
            // Face tattoos are skipped here, although ReplacePart itself handles them;
            // ReplacePartTexture covers tattoos for a caller holding a texture.
            if (appearances[i] != null && appearances[i].part == global::Pk2Proto.Part.FaceTattoo)
            {
                continue;
            }
            // Null appearances are passed through and ignored by ReplacePart. A null hues array
            // gives every part hue 0.
            ReplacePart(appearances[i], hues == null ? 0 : hues[i], rebuild);
        }
        // 检查球鞋和衣服的匹配
        CheckModel();
    }

    /// <summary>
    /// Routes one appearance by its part. Parts without a case, such as Costume, are ignored. For
    /// decorations, beard and gloves the caller's hue is replaced with 0.
    /// </summary>
    public void ReplacePart(Appearance partData, float hue, bool rebuild = false)
    {
        if (partData == null)
        {
            return;
        }
        switch (partData.part)
        {
            case global::Pk2Proto.Part.Jersey:
                ReplaceModel(partData, hue, rebuild);
                // Swapping the jersey can change whether the arm model should show, so CheckCloth
                // runs after every jersey change.
                CheckCloth();
                break;
            case global::Pk2Proto.Part.Shorts:
            case global::Pk2Proto.Part.Boots:
            case global::Pk2Proto.Part.Armband:
                ReplaceModel(partData, hue, rebuild);
                break;
            case global::Pk2Proto.Part.HairDecorate:
            case global::Pk2Proto.Part.EyesDecorate:
            case global::Pk2Proto.Part.Beard:
                // 没有颜色
                ReplaceModel(partData, 0, rebuild);
                break;
            case global::Pk2Proto.Part.Gloves:
                // 没有颜色
                ReplaceModel(partData, 0, rebuild);
                break;
            case global::Pk2Proto.Part.SkinColor:
                ReplaceSkinColor(partData);
                // The skin replacement re-creates the body models, so arm visibility is applied
                // again afterwards.
                CheckCloth();
                break;
            case global::Pk2Proto.Part.Mouth:
                // Mouth, eyes and tattoo are texture slots on the head models rather than separate
                // models. Each writes its own shader property on every child of the head dummy.
                ReplaceTexture(partData, 0, Shader.PropertyToID("_MouthTex"));
                break;
            case global::Pk2Proto.Part.Eyes:
                ReplaceTexture(partData, 0, Shader.PropertyToID("_EyesTex"));
                break;
            case global::Pk2Proto.Part.FaceTattoo:
                ReplaceTexture(partData, 0, Shader.PropertyToID("_TattooTex"));
                break;
            case global::Pk2Proto.Part.Ball:
                // The ball is not part of the avatar. Its model is built elsewhere and handed to
                // the ball returned by Ball.GetBall.
                Ball.GetBall().ChangeModel(EntityGenerator.Instance.BuildBall(partData), false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Writes a texture that is already loaded into the mouth, eyes or tattoo slot. It uses the
    /// _skeleton field directly, not the lazy property, so the skeleton must already exist.
    /// </summary>
    public void ReplacePartTexture(global::Pk2Proto.Part part, Texture texture)
    {
        string dummyName = getDummyName(part);
        // All three supported parts map to "Dummy_head", so the texture goes to the renderer on
        // the dummy transform itself.
        var dummy = _skeleton.transform.FindChildRecursive(dummyName);
        switch (part)
        {
            case global::Pk2Proto.Part.Mouth:
                ReplaceTexture(dummy, texture, 0, Shader.PropertyToID("_MouthTex"));
                break;
            case global::Pk2Proto.Part.Eyes:
                ReplaceTexture(dummy, texture, 0, Shader.PropertyToID("_EyesTex"));
                break;
            case global::Pk2Proto.Part.FaceTattoo:
                ReplaceTexture(dummy, texture, 0, Shader.PropertyToID("_TattooTex"));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Pushes the same glow colour, power, intensity and outline size to every renderer in the
    /// skeleton. A fresh local block is used, and it is cleared per renderer.
    /// </summary>
    public void SetGlow(Color glowColor, float glowPower, float glowInstensity, float outLineSize)
    {
        if (skeleton == null) return;
        var rs = skeleton.GetComponentsInChildren<Renderer>();
        var mpb = new MaterialPropertyBlock();
        for (int i = 0; i < rs.Length; i++)
        {
            var r = rs[i];
            mpb.Clear();
            // Reading the existing block first keeps printed textures and other block values while
            // only the glow properties change.
            r.GetPropertyBlock(mpb);
            mpb.SetColor(glowColorPropertyId, glowColor);
            mpb.SetFloat(glowPowerPropertyId, glowPower);
            mpb.SetFloat(glowIntensityPropertyId, glowInstensity);
            mpb.SetFloat(glowOutLineSizePropertyId, outLineSize);
            r.SetPropertyBlock(mpb);
        }
    }

    /// <summary>
    /// Starts the scan-line effect only on renderers under the given part's dummy. offset is
    /// written as-is into _ScanLineOffset.
    /// </summary>
    public void ShowFlowLight(float offset, global::Pk2Proto.Part part)
    {
        if (skeleton == null) return;
        var tex = ResourceManager.Instance.Load<Texture>("FlowLight");
        var rs = skeleton.transform.FindChildRecursive(getDummyName(part)).GetComponentsInChildren<Renderer>();
        var mpb = new MaterialPropertyBlock();
        for (int i = 0; i < rs.Length; i++)
        {
            var r = rs[i];
            mpb.Clear();
            r.GetPropertyBlock(mpb);
            mpb.SetFloat(ScanLineOffsetPropertyId, offset);
            mpb.SetTexture(ScanLineTexPropertyId, tex);
            r.SetPropertyBlock(mpb);
        }
    }

    /// <summary>
    /// Turns the scan line off on every renderer by setting its texture to Unity's built-in black
    /// texture. Whatever offset was last set is left in the block.
    /// </summary>
    public void CloseFlowLight()
    {
        if (skeleton == null) return;
        var tex = ResourceManager.Instance.Load<Texture>("FlowLight");
        var rs = skeleton.GetComponentsInChildren<Renderer>();
        var mpb = new MaterialPropertyBlock();
        for (int i = 0; i < rs.Length; i++)
        {
            var r = rs[i];
            mpb.Clear();
            r.GetPropertyBlock(mpb);

            mpb.SetTexture(ScanLineTexPropertyId, Texture2D.blackTexture);
            r.SetPropertyBlock(mpb);
        }
    }

    /// <summary>
    /// Index 0 prints onto the jersey and every later non-zero index prints onto the shorts. Once
    /// the loop ends, the highest rank among the printed ids picks the single effect.
    /// </summary>
    public void PrintNumber(uint[] numberIds)
    {
        int rank = -1;
        for (int i = 0; i < numberIds.Length; i++)
        {
            if (numberIds[i] == 0)
            {
                continue;
            }
            // Example: ids {7, 0} prints only the jersey and takes the rank of id 7. Ids {7, 9}
            // prints both, and the rank is the higher of the two.
            var part = i == 0 ? global::Pk2Proto.Part.Jersey : global::Pk2Proto.Part.Shorts;
            var numberBaseData = EquipManager.Instance.GetNumberBaseData(numberIds[i]);
            var nRank = numberBaseData.Rank;
            // rank starts at -1, so if every id is 0 SetNumberFX receives -1 and puts the normal
            // shaders back.
            if (nRank > rank)
            {
                rank = nRank;
            }
            string dummyName = getDummyName(part);
            // The renderer is looked up under the part's dummy. GetComponentInChildren(true) also
            // finds it while it is inactive.
            Transform numberFX = skeleton.transform.FindNextLayerChild(dummyName);
            propertyBlock.Clear();
            var r = numberFX.GetComponentInChildren<Renderer>(true);
            r.GetPropertyBlock(propertyBlock);
            var t = propertyBlock.GetTexture("_MainTex");
            var tex = ResourceManager.Instance.Load<Texture>(EquipManager.Instance.GetAppearance(numberBaseData.AppearanceId).GetTextureResPath()[0]);
            RenderTexture rt = null;
            if (part == global::Pk2Proto.Part.Jersey)
            {
                rt = jerseyRT;
                jerseyRT.name = "Jersey";
            }
            else
            {
                rt = shortRT;
                shortRT.name = "Shorts";
            }
            // GetPrintBase works out which texture to print on, and the blit writes the composite
            // into this garment's render texture.
            PrintNumber(GetPrintBase(t, part, rt), tex, part, rt);
            // The printed render texture replaces _MainTex. Printing again composites onto the
            // base texture kept from before the first print.
            propertyBlock.SetTexture("_MainTex", rt);
            r.SetPropertyBlock(propertyBlock);
        }
        // 一条球衣只能设置一个效果，优先级最高的是MVP
        SetNumberFX(rank);
    }

    /// <summary>
    /// Prints only onPrintNumber onto the given part. All of numberIds still count towards the
    /// rank, so a garment holding a level-2 number and an MVP number gets the MVP effect.
    /// </summary>
    public void PrintNumber(uint[] numberIds, uint onlyPrintNumber, global::Pk2Proto.Part part)
    {
        int rank = -1;
        // 多个数字是为了确定rank，如果该处有一个lev2，一个mvp 那么生成的模型就应该是mvp的模型
        for (int i = 0; i < numberIds.Length; i++)
        {
            if (numberIds[i] == 0)
                continue;
            var nRank = EquipManager.Instance.GetNumberBaseData(numberIds[i]).Rank;
            if (nRank > rank)
                rank = nRank;
        }
        // A zero onlyPrintNumber returns before SetNumberFX, so the effect from the last call
        // stays as it was.
        if (onlyPrintNumber == 0)
        {
            return;
        }

        // 查找对应部件的dummy位置
        var numberBaseData = EquipManager.Instance.GetNumberBaseData(onlyPrintNumber);
        string dummyName = getDummyName(part);
        Transform numberFX = skeleton.transform.FindNextLayerChild(dummyName);
        propertyBlock.Clear();
        var r = numberFX.GetComponentInChildren<Renderer>(true);
        r.GetPropertyBlock(propertyBlock);
        var t = propertyBlock.GetTexture("_MainTex");
        var tex = ResourceManager.Instance.Load<Texture>(EquipManager.Instance.GetAppearance(numberBaseData.AppearanceId).GetTextureResPath()[0]);
        RenderTexture rt = null;
        if (part == global::Pk2Proto.Part.Jersey)
        {
            rt = jerseyRT;
            jerseyRT.name = "Jersey";
        }
        else
        {
            rt = shortRT;
            shortRT.name = "Shorts";
        }
        PrintNumber(GetPrintBase(t, part, rt), tex, part, rt);
        propertyBlock.SetTexture("_MainTex", rt);
        r.SetPropertyBlock(propertyBlock);
        SetNumberFX(rank);
    }

    /// <summary>
    /// Only one effect can be active at a time. Old effect objects are destroyed first, and then
    /// the jersey and shorts renderers are switched to or from the number shader.
    /// </summary>
    void SetNumberFX(int rank)
    {
        // 先清理一遍
        for (int i = 0; i < numberFXDummy.childCount; i++)
        {
            // Destroy is deferred until the end of the frame, so childCount does not shrink inside
            // this loop and forward indexing reaches every child.
            GameObject.Destroy(numberFXDummy.GetChild(i).gameObject);
        }

        Transform numberFX1 = skeleton.transform.FindNextLayerChild("Dummy_clothup");
        var r1 = numberFX1.GetComponentInChildren<Renderer>(true);
        Transform numberFX2 = skeleton.transform.FindNextLayerChild("Dummy_clothdown");
        var r2 = numberFX2.GetComponentInChildren<Renderer>(true);
        // Ranks 1 to 6 get an effect prefab. Example: rank 3 spawns "Effect_Lvel3" and copies its
        // values from numberMaterials[2].
        if (rank > 0 && rank <= 6)
        {
            GameObject go = GameObject.Instantiate(ResourceManager.Instance.Load<GameObject>("Effects/NumberEffects/Effect_Lvel" + rank));
            go.transform.SetParent(numberFXDummy, false);

            propertyBlock.Clear();
            r1.GetPropertyBlock(propertyBlock);
            // Reading .material gives the renderer its own material instance, so changing the
            // shader and values here leaves the shared asset alone.
            if (r1.material.shader.name != "PK2/PlayerNumber/Specular-BRDF")
            {
                r1.material.shader = Shader.Find("PK2/PlayerNumber/Specular-BRDF");
            }
            if (r2.material.shader.name != "PK2/PlayerNumber/Specular-BRDF")
            {
                r2.material.shader = Shader.Find("PK2/PlayerNumber/Specular-BRDF");
            }

            var m = numberMaterials[rank - 1];
            r1.material.SetFloat(_FresnelLevelId, m.GetFloat(_FresnelLevelId));
            r1.material.SetFloat(_FresnelscopeId, m.GetFloat(_FresnelscopeId));
            r1.material.SetColor(_FlowColorId, m.GetColor(_FlowColorId));
            r1.material.SetFloat(_FlowColorPowerId, m.GetFloat(_FlowColorPowerId));
            r1.material.SetTexture(_FlowTex1Id, m.GetTexture(_FlowTex1Id));
            r1.material.SetTexture(_FlowTex2Id, m.GetTexture(_FlowTex2Id));
            r1.material.SetTexture(_AlphaMaskTexId, m.GetTexture(_AlphaMaskTexId));

            r2.material.SetFloat(_FresnelLevelId, m.GetFloat(_FresnelLevelId));
            r2.material.SetFloat(_FresnelscopeId, m.GetFloat(_FresnelscopeId));
            r2.material.SetColor(_FlowColorId, m.GetColor(_FlowColorId));
            r2.material.SetFloat(_FlowColorPowerId, m.GetFloat(_FlowColorPowerId));
            r2.material.SetTexture(_FlowTex1Id, m.GetTexture(_FlowTex1Id));
            r2.material.SetTexture(_FlowTex2Id, m.GetTexture(_FlowTex2Id));
            r2.material.SetTexture(_AlphaMaskTexId, m.GetTexture(_AlphaMaskTexId));
        }
        else
        {
            // Outside 1 to 6 a renderer is only switched back when it is using the number shader.
            // A renderer on any other shader keeps it.
            if (r1.material.shader.name == "PK2/PlayerNumber/Specular-BRDF")
            {
                r1.material.shader = Shader.Find("PK2/Player/Specular-BRDF2");
            }
            if (r2.material.shader.name == "PK2/PlayerNumber/Specular-BRDF")
            {
                r2.material.shader = Shader.Find("PK2/Player/Specular-BRDF2");
            }
        }
    }

    /// <summary>
    /// Pushes rt onto the shared pool. When the pool holds more than four, the loop pops and
    /// releases textures from it and then forces a garbage collection.
    /// </summary>
    static void ReleaseRT(RenderTexture rt)
    {
        otherSizePool.Push(rt);
        if (otherSizePool.Count > 4)
        {
            for (int i = 0; i < otherSizePool.Count; i++)
            {
                var buf = otherSizePool.Pop();
                buf.Release();
                buf = null;
            }
            GC.Collect();
        }
    }

    /// <summary>
    /// Blits mainTex through the part's print material into rt. On the jersey the same number
    /// texture feeds both number slots. Parts other than Jersey and Shorts blit nothing.
    /// </summary>
    void PrintNumber(Texture mainTex, Texture numberTex, global::Pk2Proto.Part part, RenderTexture rt)
    {
        if (part == global::Pk2Proto.Part.Jersey)
        {
            printNumberJerseyMaterial.SetTexture("_NumberTex", numberTex);
            printNumberJerseyMaterial.SetTexture("_FrontNumberTex", numberTex);
            Graphics.Blit(mainTex, rt, printNumberJerseyMaterial);
        }
        else if (part == global::Pk2Proto.Part.Shorts)
        {
            printNumberShortsMaterial.SetTexture("_NumberTex", numberTex);
            Graphics.Blit(mainTex, rt, printNumberShortsMaterial);
        }
        // Graphics.Blit leaves rt as the active render target. Clearing it stops later rendering
        // from drawing into the print target.
        RenderTexture.active = null;
    }

    /// <summary>
    /// Returns the texture that the number should be printed over. If the renderer is not showing
    /// rt yet, its texture is new, so it is stored as the part's base and returned.
    /// </summary>
    private Texture GetPrintBase(Texture current, global::Pk2Proto.Part part, RenderTexture rt)
    {
        if (current != rt)
        {
            if (part == global::Pk2Proto.Part.Jersey) jerseyBaseTex = current; else shortBaseTex = current;
            return current;
        }
        // The renderer already shows the print target. The stored base is returned so that
        // printing again does not stack a new number on the old one or blit rt onto itself.
        return part == global::Pk2Proto.Part.Jersey ? jerseyBaseTex : shortBaseTex;
    }

    /// <summary>
    /// Applies a model part. Named models are reused when already present, or instantiated when
    /// they are missing or rebuild is set. A part without model names falls back to default models
    /// retextured from the appearance.
    /// </summary>
    void ReplaceModel(Appearance partData, float hue, bool rebuild = false)
    {
        GameObject go = null;
        //NOTE:ModelResName只是名字
        string[] modelResName = partData.GetModelResName(isMale);
        // No model names for this gender means the appearance only carries a texture, or nothing
        // at all.
        if (modelResName == null || modelResName.Length <= 0)
        {
            if (string.IsNullOrEmpty(partData.texture))
            {
                // A beard or eyes decoration with neither model nor texture means take it off. The
                // dummy is found through the first default model name's table entry, and
                // everything under it is removed.
                if (partData.part == global::Pk2Proto.Part.Beard || partData.part == global::Pk2Proto.Part.EyesDecorate)
                {
                    //并且没有贴图就是需要将原来的模型卸下来
                    modelResName = Appearance.GetDefaultModelName(partData.part, isMale);
                    string dummyname = getDummyName(modelResName[0]);
                    Transform target = skeleton.transform.FindNextLayerChild(dummyname);
                    // The loop runs in reverse because setting parent to null removes the child
                    // from the list immediately and shifts the later indices.
                    for (int i = target.childCount - 1; i >= 0; i--)
                    {
                        Transform child = target.GetChild(i);
                        child.gameObject.SetActive(false);
                        child.parent = null;
                        GameObject.Destroy(child.gameObject);
                    }
                    return;
                }
            }
            // Default models are re-created even when already present, so every model under the
            // dummy ends up with the same appearance texture.
            string[] defalutModelNames = Appearance.GetDefaultModelName(partData.part, isMale);
            if (defalutModelNames == null)
            {
                return;
            }
            //替换模型时，为保证额头等部位颜色统一，所以不管是否有部件循环需要替换
            Transform parent = null;
            // parent becomes the dummy of the first default model. All later texturing walks that
            // dummy's children.
            for (int i = 0; i < defalutModelNames.Length; i++)
            {
                GameObject tmp = ReplaceModel(Appearance.GetModelPath(partData.part) + defalutModelNames[i], defalutModelNames[i]);
                if (parent == null)
                {
                    parent = tmp.transform.parent;
                }
            }
            //替换当前模型的材质
            for (int i = 0; i < parent.childCount; i++)
            {
                // Every child of the dummy is given the appearance's first texture, including
                // models not created in this call.
                go = parent.GetChild(i).gameObject;
                string[] texName = partData.GetTextureResPath();
                if (texName == null || texName.Length <= 0)
                {
                    return;
                }
                else
                {
                    var texture = ResourceManager.Instance.Load<Texture>(texName[0]);
                    ReplaceTexture(go.transform, texture, hue);
                }
            }
            return;
        }
        else
        {
            // Each named model is resolved to its dummy through its bonesDic entry.
            for (int i = 0; i < modelResName.Length; i++)
            {
                bool childInTarget = false;
                //从ByGender的标签找到存放模型的节点
                Transform target = skeleton.transform.FindChildRecursive(getDummyName(modelResName[i]));
                for (int j = 0; j < target.childCount; j++)
                {
                    // With rebuild false, a child that already has the requested name is kept as
                    // it is and only retextured. With rebuild true the name check is skipped, and
                    // ReplaceModel swaps out children that share the new model's tag.
                    if (modelResName[i] == target.GetChild(j).name && !rebuild)
                    {
                        if (!string.IsNullOrEmpty(partData.texture))
                        {
                            go = target.GetChild(j).gameObject;
                            string[] texName = partData.GetTextureResPath();
                            var texture = ResourceManager.Instance.Load<Texture>(texName[0]);
                            ReplaceTexture(go.transform, texture, hue);
                        }

                        childInTarget = true;
                        break;
                    }
                }
                // Only a name that matched an existing child is skipped. Everything else is
                // loaded, and if partData.texture is set, the model is textured.
                if (childInTarget && !rebuild) continue;
                go = ReplaceModel(Appearance.GetModelPath(partData.part) + modelResName[i], modelResName[i]);
                if (!string.IsNullOrEmpty(partData.texture))
                {
                    string[] texName = partData.GetTextureResPath();
                    var texture = ResourceManager.Instance.Load<Texture>(texName[0]);
                    ReplaceTexture(go.transform, texture, hue);
                }
            }
        }
    }

    /// <summary>
    /// Writes one texture into propertyId on every child of the part's dummy, falling back to
    /// default model and texture names. Example: Mouth sets _MouthTex on each model under the head
    /// dummy.
    /// </summary>
    void ReplaceTexture(Appearance partData, float hue, int propertyId = -1)
    {
        Transform t = null;
        // 设置默认的modelResName
        string[] texName = partData.GetTextureResPath();
        string[] modelResName = partData.GetModelResName(isMale);
        // Only the first model name is checked and used. Its bonesDic entry decides which dummy
        // receives the texture.
        if (modelResName == null || string.IsNullOrEmpty(modelResName[0]))
        {
            modelResName = Appearance.GetDefaultModelName(partData.part, isMale);
        }
        t = skeleton.transform.FindNextLayerChild(getDummyName(modelResName[0]));
        // The default texture name is always asked for with true, whatever isMale is, and is
        // turned into a full path by prefixing the part's texture folder.
        if (texName == null || string.IsNullOrEmpty(texName[0]))
        {
            texName = Appearance.GetDefaultTexName(partData.part, true);
            texName[0] = Appearance.GetTexturePath(partData.part) + texName[0];
        }
        var tex = ResourceManager.Instance.Load<Texture>(texName[0]);
        // Every child of the dummy gets the same texture, so models sharing the head dummy stay
        // consistent.
        for (int i = 0; i < t.childCount; i++)
        {
            ReplaceTexture(t.GetChild(i), tex, hue, propertyId);
        }
    }

    /// <summary>
    /// Re-instantiates the body models for a skin colour and textures each new instance with the
    /// appearance's first texture path. Unlike ReplaceModel, there is no rebuild check: models are
    /// always replaced.
    /// </summary>
    void ReplaceSkinColor(Appearance partData)
    {
        string[] modelResName = partData.GetModelResName(isMale);
        //替换模型
        string[] texName = partData.GetTextureResPath();
        // With no gendered model names, the default body models are used, and they are textured
        // whenever the appearance lists any texture paths.
        if (modelResName == null || modelResName.Length <= 0)
        {
            modelResName = Appearance.GetDefaultModelName(partData.part, isMale);
            Transform parent = null;
            if (modelResName == null)
            {
                return;
            }
            for (int i = 0; i < modelResName.Length; i++)
            {
                GameObject tmp = ReplaceModel(Appearance.GetModelPath(partData.part) + modelResName[i], modelResName[i]);
                if (parent == null)
                {
                    parent = tmp.transform.parent;
                }
                if (texName != null)
                {
                    var tex = ResourceManager.Instance.Load<Texture>(texName[0]);
                    ReplaceTexture(tmp.transform, tex, 0);
                }
            }
        }
        else
        {
            // With explicit model names, texturing depends on partData.texture, as it does in
            // ReplaceModel.
            GameObject go = null;
            for (int i = 0; i < modelResName.Length; i++)
            {
                go = ReplaceModel(Appearance.GetModelPath(partData.part) + modelResName[i], modelResName[i]);
                if (!string.IsNullOrEmpty(partData.texture))
                {
                    var tex = ResourceManager.Instance.Load<Texture>(texName[0]);
                    ReplaceTexture(go.transform, tex, 0);
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab at resPath under the dummy named in bonesDic for name, and binds it
    /// to the skeleton. An old model with the same tag is replaced, and its property block is
    /// carried over.
    /// </summary>
    GameObject ReplaceModel(string resPath, string name)
    {
        if (string.IsNullOrEmpty(resPath))
        {
            return null;
        }
        var go = GetModel(resPath);
        string tag = go.tag;
        GameObject newGo = null;
        //从ByGender的标签找到存放模型的节点
        string dummyName = getDummyName(name);
        Transform target = skeleton.transform.FindNextLayerChild(dummyName);
        //如果是衣服的话还需要处理一个下层的甲衣物
        if (tag == "clothup" || tag == "longclothup")
        {
            // A jersey-type model always evicts the dummy's first child, whatever its tag. This
            // lets a clothup prefab replace a longclothup one even though their tags differ.
            if (target.childCount != 0)
            {
                Transform child = target.GetChild(0);
                if (child != null)
                {
                    child.parent = null;
                    child.gameObject.SetActive(false);
                    GameObject.Destroy(child.gameObject);
                }
            }
        }
        // The loop runs in reverse because SetParent(null) detaches each removed child immediately
        // and shifts the indices after it.
        for (int i = target.childCount - 1; i >= 0; i--)
        {
            Transform child = target.GetChild(i);
            //如果目标层级的原模型和新模型的材质类型相同，则先解除该材质再销毁原模型.
            if (child.CompareTag(tag))
            {
                // The old model's block, holding its textures, glow and print values, is captured
                // before it goes away so the new model can start with the same look.
                propertyBlock.Clear();
                child.GetComponent<Renderer>().GetPropertyBlock(propertyBlock);
                child.gameObject.SetActive(false);
                // Detaching before Destroy matters because Destroy waits until the end of the
                // frame. Without it, the old child would still count in childCount, for example in
                // CheckModel's empty-dummy test.
                child.SetParent(null);
                GameObject.Destroy(child.gameObject);
                if (newGo == null)
                {
                    newGo = GameObject.Instantiate(go);
                }
                // If several children share the tag, each one's block is written in turn. The last
                // one visited, the lowest index, wins.
                newGo.GetComponent<Renderer>().SetPropertyBlock(propertyBlock);
            }
        }
        if (newGo == null)
        {
            newGo = GameObject.Instantiate(go);
        }
        newGo.name = name;
        // worldPositionStays false keeps the prefab's local pose relative to the dummy. MatchBones
        // then points its skin at this skeleton's bones.
        newGo.transform.SetParent(target, false);
        MatchBones(newGo);
        return newGo;
    }

    /// <summary>
    /// Loads materials by name and applies them to the transform's renderer. A name that fails to
    /// load is dropped, so the materials after it move down one slot.
    /// </summary>
    public static void ReplaceMaterials(Transform transform, string[] matNames)
    {
        if (transform == null || matNames == null || matNames.Length <= 0)
        {
            return;
        }
        List<Material> mats = new List<Material>();
        for (int i = 0; i < matNames.Length; i++)
        {
            var mat = ResourceManager.Instance.Load<Material>(matNames[i]);
            if (mat == null)
            {
                continue;
            }
            mats.Add(mat);
        }
        ReplaceMaterials(transform, mats);
    }

    /// <summary>
    /// A skinned renderer keeps its own material instances and copies values into them by index, so
    /// mats needs at least as many entries as the renderer has materials. A plain mesh renderer
    /// takes the list as its new material array.
    /// </summary>
    static void ReplaceMaterials(Transform transform, List<Material> mats)
    {
        if (transform == null || mats == null || mats.Count <= 0)
        {
            return;
        }
        var render = transform.GetComponent<SkinnedMeshRenderer>();
        if (render != null)
        {
            // Reading renderer.materials gives this renderer its own material copies, so the
            // copied values do not reach the shared assets.
            for (int i = 0; i < render.materials.Length; i++)
            {
                render.materials[i].CopyPropertiesFromMaterial(mats[i]);
            }
        }
        else
        {
            var mesh = transform.GetComponent<MeshRenderer>();
            if (mesh == null)
            {
                return;
            }
            mesh.materials = mats.ToArray();
        }
    }

    /// <summary>
    /// Sets one texture in the renderer's property block. propertyId -1 means _MainTex. A null
    /// texture or transform changes nothing, and the other block values are kept.
    /// </summary>
    public static void ReplaceTexture(Transform transform, Texture tex, float hue, int propertyId = -1)
    {
        if (tex == null) return;
        if (transform != null)
        {
            var r = transform.GetComponent<Renderer>();
            // Clearing and then reading back first matters because the block is static and may
            // still hold another renderer's values.
            propertyBlock.Clear();
            r.GetPropertyBlock(propertyBlock);
            propertyId = propertyId == -1 ? mainTexId : propertyId;
            propertyBlock.SetTexture(propertyId, tex);
            r.SetPropertyBlock(propertyBlock);
        }
    }

    /// <summary>
    /// Replaces everything under parent with sourceGo and resets its local position, rotation and
    /// scale, with scale set to one.
    /// </summary>
    public void MountModel(Transform parent, GameObject sourceGo)
    {
        if (parent == null || sourceGo == null)
        {
            return;
        }
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            if (parent.GetChild(i) == null)
            {
                break;
            }
            // DestroyImmediate removes the child at once, so walking backwards keeps the indices
            // valid.
            GameObject.DestroyImmediate(parent.GetChild(i).gameObject);
        }
        sourceGo.transform.SetParent(parent, false);
        sourceGo.transform.localPosition = Vector3.zero;
        sourceGo.transform.localScale = Vector3.one;
        sourceGo.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Rebuilds the first skinned renderer's bone array from its bonesDic entry, matching names
    /// against this skeleton's boneList. Example: a three-bone mesh has a five-name entry; names 0
    /// to 2 fill the bone slots and name 3 becomes the root bone.
    /// </summary>
    public void MatchBones(GameObject gameObject)
    {
        SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        if (skin == null)
        {
            return;
        }
        string name = skin.name;
        List<string> bonesInfo = null;
        // The lookup key is the renderer object's name, not the model name passed to ReplaceModel.
        this.bonesDic.TryGetValue(name, out bonesInfo);

        // The shared scratch list is cleared so bones from the previous call do not leak in.
        bones.Clear();

        //确定皮肤的网络是由那些骨骼(bones)影响的
        for (int i = 0; i < skin.bones.Length; i++)
        {
            int index = 0;
            // Each slot i takes the first transform in boneList whose name equals entry i.
            var j = bonesInfo[i];
            for (index = 0; index < boneList.Count; index++)
            {
                if (j.Equals(boneList[index].name))
                {
                    bones.Add(boneList[index]);
                    break;
                }
            }
        }
        // The second-to-last entry names the root bone. The loop has no break, so if two
        // transforms share that name the last match is kept.
        var length = bonesInfo.Count;
        //得到根骨骼
        var rootName = bonesInfo[length - 2];
        for (int i = 0; i < boneList.Count; i++)
        {
            if (rootName.Equals(boneList[i].name))
            {
                skin.rootBone = boneList[i];
            }
        }
        //赋予骨骼信息
        skin.bones = bones.ToArray();
    }

    /// <summary>
    /// Recolours source into rt through the HSV material with the given hue and returns the same
    /// rt, so the caller owns its size and lifetime.
    /// </summary>
    public static RenderTexture GetDyeRT(Texture source, float hue, RenderTexture rt)
    {
        hsvBlitMat.SetFloat(_Hue, hue);

        Graphics.Blit(source, rt, hsvBlitMat);
        RenderTexture.active = null;
        return rt;

    }

    /// <summary>
    /// Does the same rebinding as the single-argument MatchBones, but against a caller-supplied
    /// bone list, and collects the matches in a local list rather than the shared scratch list.
    /// </summary>
    public void MatchBones(GameObject gameObject, List<Transform> boneList)
    {
        SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        if (skin == null)
        {
            return;
        }

        List<Transform> boneRedir = new List<Transform>();
        //确定皮肤的网络是由那些骨骼(bones)影响的

        for (int i = 0; i < skin.bones.Length; i++)
        {
            if (!bonesDic.ContainsKey(skin.name))
            {
                continue;
            }
            int index = 0;
            for (index = 0; index < boneList.Count; index++)
            {
                if (bonesDic[skin.name][i].Equals(boneList[index].name))
                {
                    boneRedir.Add(boneList[index]);
                    break;
                }
            }
        }
        var length = bonesDic[skin.name].Count;
        //得到根骨骼
        var rootName = bonesDic[skin.name][length - 2];
        for (int i = 0; i < boneList.Count; i++)
        {
            if (rootName.Equals(boneList[i].name))
            {
                skin.rootBone = boneList[i];
            }
        }
        //赋予骨骼信息
        skin.bones = boneRedir.ToArray();
    }
    #endregion
    /// <summary>
    /// Fixed mapping from a part to its dummy name. Eyes, Mouth and FaceTattoo share "Dummy_head".
    /// Costume, JerseyNumber and Count give an empty string, and values outside the enum throw.
    /// </summary>
    string getDummyName(global::Pk2Proto.Part part)
    {
        var s = string.Empty;
        switch (part)
        {
            case global::Pk2Proto.Part.Jersey:
                s = "Dummy_clothup";
                break;
            case global::Pk2Proto.Part.Shorts:
                s = "Dummy_clothdown";
                break;
            case global::Pk2Proto.Part.Boots:
                s = "Dummy_boot";
                break;
            case global::Pk2Proto.Part.Armband:
                s = "Dummy_captain";
                break;
            case global::Pk2Proto.Part.Costume:
                break;
            case global::Pk2Proto.Part.JerseyNumber:
                break;
            case global::Pk2Proto.Part.SkinColor:
                s = "Dummy_body";
                break;
            case global::Pk2Proto.Part.HairDecorate:
                s = "Dummy_hair";
                break;
            case global::Pk2Proto.Part.Eyes:
                s = "Dummy_head";
                break;
            case global::Pk2Proto.Part.EyesDecorate:
                s = "Dummy_eyeglasses";
                break;
            case global::Pk2Proto.Part.Mouth:
                s = "Dummy_head";
                break;
            case global::Pk2Proto.Part.Beard:
                s = "Dummy_beard";
                break;
            case global::Pk2Proto.Part.FaceTattoo:
                s = "Dummy_head";
                break;
            case global::Pk2Proto.Part.Ball:
                s = "Dummy_idle_ball";
                break;
            case global::Pk2Proto.Part.Gloves:
                s = "Dummy_hand";
                break;
            case global::Pk2Proto.Part.Count:
                break;
            default:
                throw new ArgumentOutOfRangeException("part", part, null);
        }
        return s;
    }

    //得到那个部件目标层级的名称
    public string getDummyName(string name)
    {
        // The last entry of a mesh's bonesDic list is its dummy name. A name that is not in the
        // table throws KeyNotFoundException from the dictionary indexer.
        var length = this.bonesDic[name].Count;
        var dummyName = this.bonesDic[name][length - 1];

        return dummyName;
    }
    /// <summary>
    /// Fills every dummy that has no children with that part's default models, so no slot is left
    /// bare after Build.
    /// </summary>
    private void CheckModel()
    {
        // Each value from 0 to 16 is cast to Part and checked in turn.
        for (int i = 0; i < 17; i++)
        {
            var part = (global::Pk2Proto.Part)i;
            // Beard and eyes decorations are skipped because ReplaceModel can empty their dummies
            // on purpose, and a default here would undo that removal. Ball and Costume get no
            // default models.
            if (part == global::Pk2Proto.Part.Ball || part == global::Pk2Proto.Part.Costume || part == global::Pk2Proto.Part.EyesDecorate || part == global::Pk2Proto.Part.Beard)
                continue;
            var dummyName = Appearance.GetParentName(part);
            if (string.IsNullOrEmpty(dummyName))
            {
                continue;
            }
            Transform dummy = skeleton.transform.FindNextLayerChild(dummyName);
            // Only a dummy with no children at all is filled. Any existing model, even an inactive
            // one, counts as filled.
            if (dummy != null && dummy.childCount == 0)
            {
                string[] modelResNames = Appearance.GetDefaultModelName(part, isMale);
                if (modelResNames == null || modelResNames.Length == 0)
                {
                    continue;
                }
                for (int j = 0; j < modelResNames.Length; j++)
                {
                    if (string.IsNullOrEmpty(modelResNames[j]))
                    {
                        continue;
                    }
                    var modelPath = Appearance.GetModelPath(part);
                    var go = ResourceManager.Instance.Load<GameObject>(modelPath + modelResNames[j]);
                    if (go == null)
                    {
                        continue;
                    }
                    GameObject g = GameObject.Instantiate(go);
                    g.name = go.name;
                    // Setting parent keeps the world pose, unlike the SetParent(target, false)
                    // calls in ReplaceModel. The clone is named after the prefab, without
                    // "(Clone)", so name checks in ReplaceModel can find it.
                    g.transform.parent = dummy;
                    MatchBones(g);
                }
            }
        }
    }
    /// <summary>
    /// Keeps the arm model in step with the jersey. A "clothup" jersey shows the first arm-tagged
    /// model under Dummy_body; any other jersey tag hides the first arm that is active.
    /// </summary>
    private void CheckCloth()
    {

        var jerseyDummyName = Appearance.GetParentName(global::Pk2Proto.Part.Jersey);
        if (!string.IsNullOrEmpty(jerseyDummyName))
        {
            Transform jerseyDummy = skeleton.transform.FindNextLayerChild(jerseyDummyName);
            if (jerseyDummy != null)
            {
                if (jerseyDummy.childCount > 0)
                {
                    // Only the first child of the jersey dummy is checked, which is the slot
                    // ReplaceModel clears for jersey-type models.
                    if (jerseyDummy.GetChild(0).CompareTag("clothup"))
                    {
                        Transform armDummy = skeleton.transform.FindNextLayerChild("Dummy_body");
                        for (int j = 0; j < armDummy.childCount; j++)
                        {
                            Transform arm = armDummy.GetChild(j);
                            if (arm.CompareTag("arm"))
                            {
                                arm.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Example: a jersey tagged "longclothup" reaches this branch, and the
                        // active arm is switched off.
                        Transform armDummy = skeleton.transform.FindNextLayerChild("Dummy_body");
                        for (int j = 0; j < armDummy.childCount; j++)
                        {
                            Transform arm = armDummy.GetChild(j);
                            if (arm.CompareTag("arm") && arm.gameObject.activeSelf)
                            {
                                arm.gameObject.SetActive(false);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// One Lua environment shared by every instance. The configuration script runs the first time
    /// LoadBonesInfo is called, and every later call reuses the loaded globals.
    /// </summary>
    private static XLua.LuaEnv bonesLuaEnv = null;
    /// <summary>
    /// Runs the GameConfigurations Lua script once in a shared LuaEnv and copies the table under
    /// bonesConfigerParam into bonesDic. A missing key throws, and a mesh name appearing twice
    /// throws on Add.
    /// </summary>
    private void LoadBonesInfo(string bonesConfigerParam)
    {
        if (bonesLuaEnv == null)
        {
            bonesLuaEnv = new XLua.LuaEnv();
            string configurationsStr = Resources.Load<TextAsset>("GameConfigurations").text;
            bonesLuaEnv.DoString(configurationsStr, "chunk", null);
        }
        var luaEnv = bonesLuaEnv;
        // The configuration function is fetched and called on every construction, so each avatar
        // gets a fresh dictionary built by the script.
        var function = luaEnv.Global.Get<GameConfigurations.GetGameConfigurations>("GetGameConfigurations");
        Dictionary<string, object> dic = function();
        // The constructor argument picks which bone table to use, so avatars built with different
        // keys get different bone layouts.
        var bonesConfigers = (XLua.LuaTable)dic[bonesConfigerParam];
        bonesConfigers.ForEach<string, XLua.LuaTable>((string key, XLua.LuaTable value) =>
        {

            List<string> list = new List<string>();
            // Lua arrays start at 1, so slot i of the list is read from Lua index i + 1. Order is
            // kept, which MatchBones depends on.
            for (int i = 0; i < value.Length; i++)
            {
                string unit;
                value.Get(i + 1, out unit);
                list.Add(unit);
            }
            this.bonesDic.Add(key, list);
        });
    }
}
