/*
 * Builds and re-dresses a skinned character on one instantiated skeleton prefab. The constructor
 * reads per-model bone-name lists from a Lua configuration, creates the skeleton and indexes its
 * bones by name. Build passes each Appearance to ReplacePart, which either swaps a model under a
 * named dummy node or only overrides a texture through a shared MaterialPropertyBlock. When a
 * model is swapped, ReplaceModel attaches it and MatchBones rebinds its SkinnedMeshRenderer to the
 * skeleton. CheckModel then fills empty dummy nodes with default models, and CheckCloth toggles
 * the arm mesh to match the jersey. PrintNumber blits numbers into per-instance render textures
 * that replace the garment's main texture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pk2Proto;

using static GameConfigurations;
using XLua;
namespace OBTARIX
{
    public class BuildAvatarCharacter
    {
        /// <summary>
        /// Cached statically on first load, so later instances instantiate the same prefab whatever
        /// skeletonPath they were given.
        /// </summary>
        private static GameObject _skeletonPrefab = null;
        /// <summary>骨骼预制名称</summary>  
        private string skeletonPath;
        /// <summary>根骨头名称</summary>
        private string rootBoneName;

        /// <summary>
        /// Found by name anywhere under the skeleton on first access; the constructor's first
        /// access is also what creates the skeleton.
        /// </summary>
        private Transform _rootBone;
        //骨骼根节点
        private Transform rootBone
        {
            get
            {
                if (_rootBone == null)
                {
                    _rootBone = skeleton.transform.FindChildRecursive(rootBoneName, false);
                }
                return _rootBone;
            }
        }
        /// <summary>骨骼实例 </summary>
        private GameObject _skeleton;
        /// <summary>骨骼实例 </summary>
        public GameObject skeleton
        {
            get
            {
                // The skeleton is created once per instance, and only when a path was given; with
                // an empty path the getter returns null.
                if (_skeleton == null && !string.IsNullOrEmpty(skeletonPath))
                {
                    if (_skeletonPrefab == null)
                    {
                        _skeletonPrefab = ResourceManager.Instance.Load<GameObject>(skeletonPath);
                    }
                    _skeleton = GameObject.Instantiate(_skeletonPrefab);
                    // Renamed so the clone does not carry the "(Clone)" suffix that Instantiate
                    // adds.
                    _skeleton.name = "Skeleton";
                }
                return _skeleton;
            }
        }
        /// <summary>骨骼上所有的骨头信息</summary>
        private Dictionary<string, Transform> skeletonBonesDic = new Dictionary<string, Transform>();
        private string bonesConfigerParam;
        private bool isMale;
        /// <summary>
        /// Maps a model name to its Lua-configured list: the bone names in the order of the mesh's
        /// bones array, then the root bone name, then the name of the dummy node the model hangs
        /// under.
        /// </summary>
        Dictionary<string, List<string>> bonesOfModelDic = new Dictionary<string, List<string>>();

        /// <summary>
        /// Shader property ids are looked up once and shared by every instance; SetGlow writes them
        /// to all renderers.
        /// </summary>
        private static int glowColorPropertyId = Shader.PropertyToID("_RimColor");
        private static int glowPowerPropertyId = Shader.PropertyToID("_GlowColorPower");
        private static int glowIntensityPropertyId = Shader.PropertyToID("_GlowColorIntensity");
        private static int glowOutLineSizePropertyId = Shader.PropertyToID("_OutLineSize");

        /// <summary>
        /// Order matters: bone lists must be loaded before any model is attached, and reading
        /// rootBone instantiates the skeleton.
        /// </summary>
        public BuildAvatarCharacter(string skeletonPath, string rootBoneName, string bonesConfigerParam)
        {
            this.skeletonPath = skeletonPath;
            this.rootBoneName = rootBoneName;
            LoadBonesInfo(bonesConfigerParam);
            //把骨头保存在骨骼根节点下
            Transform[] allBones = rootBone.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in allBones)
            {
                // Dictionary.Add throws on a duplicate key, so every transform under the root bone
                // needs a unique name; the root bone itself is included because
                // GetComponentsInChildren also returns the caller's own component.
                skeletonBonesDic.Add(t.name, t);
            }
        }

        /// <summary>
        /// Scratch list reused by MatchBones and cleared at each call.
        /// </summary>
        List<Transform> bones = new List<Transform>(16);
        /// <summary>
        /// One 512x512 colour-only target per garment per instance; PrintNumber blits into it and
        /// binds it as the garment's _MainTex.
        /// </summary>
        RenderTexture jerseyRT = new RenderTexture(512, 512, 0);
        RenderTexture shortRT = new RenderTexture(512, 512, 0);
        /// <summary>
        /// The unprinted main textures, kept so that a repeated print starts from them rather than
        /// from the already printed render target.
        /// </summary>
        Texture jerseyBaseTex = null;
        Texture shortBaseTex = null;
        /// <summary>
        /// 加载模型资源
        /// </summary>
        /// <param name="name">资源路径</param>
        public GameObject GetModel(string name)
        {
            // Returns the loaded prefab asset itself; callers must Instantiate it before
            // parenting.
            return ResourceManager.Instance.Load<GameObject>(name);
        }
        /// <summary>
        /// 构建形象
        /// </summary>
        public void Build(Appearance[] appearances, float[] hues, bool isMale = true, bool rebuild = false)
        {
            this.isMale = isMale;
            // When hues is given, it must have at least as many entries as appearances; a null
            // array means hue 0 for every part.
            for (int i = 0; i < appearances.Length; i++)
            {
                ReplacePart(appearances[i], hues == null ? 0 : hues[i], rebuild);
            }
            // Runs after all parts are applied, so dummy nodes still left empty get default
            // models.
            CheckModel();
        }
        /// <summary>
        /// 替换部位
        /// </summary>
        public void ReplacePart(Appearance partData, float hue, bool rebuild = false)
        {
            // Null entries are skipped, so callers can leave gaps in the array.
            if (partData == null)
            {
                return;
            }

            switch (partData.part)
            {
                //装饰类,替换模型
                case Part.Jersey:
                    ReplaceModel(partData, hue, rebuild);
                    // Jersey and skin changes both alter the children under the clothing and body
                    // dummies, so the arm mesh is re-toggled after each one.
                    CheckCloth();
                    break;

                case Part.HairDecorate:
                case Part.EyesDecorate:
                case Part.Beard:
                    // Decorations ignore the hue passed in and always use 0.
                    ReplaceModel(partData, 0, rebuild);
                    break;
                //手套
                case Part.Gloves:
                    // Gloves, Ball and any unlisted part change nothing here.
                    break;
                //替换贴图
                case Part.SkinColor:
                    ReplaceSkinColor(partData);
                    CheckCloth();
                    break;

                case Part.Mouth:
                    // Face parts only set a named texture slot on the head meshes; the property id
                    // is looked up on each call.
                    ReplaceTexture(partData, 0, Shader.PropertyToID("_MouthTex"));
                    break;

                case Part.Eyes:
                    ReplaceTexture(partData, 0, Shader.PropertyToID("_EyesTex"));
                    break;

                case Part.FaceTattoo:
                    ReplaceTexture(partData, 0, Shader.PropertyToID("_TattooTex"));
                    break;
                case Part.Ball:
                    break;
                default:
                    break;
            }
        }
        //给骨骼设置贴图(没有材质)
        public void ReplacePartTexture(Part part, Texture texture)
        {
            // For Mouth, Eyes and FaceTattoo the dummy node is Dummy_head, and the texture goes to
            // that node's own Renderer, whereas ReplaceTexture(Appearance, ...) sets each child of
            // the node.
            string modelName = getDummyName(part);
            // Reads the backing field, so the skeleton must already exist; the constructor creates
            // it.
            Transform tf = _skeleton.transform.FindChildRecursive(modelName, false);
            switch (part)
            {
                case Part.Mouth:
                    BuildAvatarCharacter.ReplaceTexture(tf, texture, 0, Shader.PropertyToID("_MouthTex"));
                    break;

                case Part.Eyes:
                    BuildAvatarCharacter.ReplaceTexture(tf, texture, 0, Shader.PropertyToID("_EyesTex"));
                    break;

                case Part.FaceTattoo:
                    BuildAvatarCharacter.ReplaceTexture(tf, texture, 0, Shader.PropertyToID("_TattooTex"));
                    break;
                default:
                    break;
            }
        }

        public void SetGlow(Color glowColor, float glowPower, float glowInstensity, float outLineSize)
        {
            if (skeleton == null)
            {
                return;
            }

            // Inactive renderers are not included, because GetComponentsInChildren is called
            // without includeInactive.
            Renderer[] renderers = skeleton.GetComponentsInChildren<Renderer>();
            MaterialPropertyBlock mpb = new MaterialPropertyBlock();
            for (int i = 0; i < renderers.Length; i++)
            {
                Renderer renderer = renderers[i];
                // Clears the block and reads back the renderer's existing one, so textures set
                // earlier survive and only the four glow values are overwritten.
                mpb.Clear();
                renderer.GetPropertyBlock(mpb);
                mpb.SetColor(glowColorPropertyId, glowColor);
                mpb.SetFloat(glowPowerPropertyId, glowPower);
                mpb.SetFloat(glowIntensityPropertyId, glowInstensity);
                mpb.SetFloat(glowOutLineSizePropertyId, outLineSize);
                renderer.SetPropertyBlock(mpb);
            }
        }

        /// <summary>
        /// 印数字
        /// </summary>
        /// <param name="numberIds">球衣id 、 短裤Id</param>
        public void PrintNumber(uint[] numberIds)
        {
            int finalRank = -1;
            // Index 0 is the jersey number and every later index is treated as shorts; an id of 0
            // means no number for that slot.
            for (int i = 0; i < numberIds.Length; i++)
            {
                if (numberIds[i] == 0)
                {
                    continue;
                }

                Part part = i == 0 ? Part.Jersey : Part.Shorts;
                JerseyNumberBaseData baseData = EquipManager.Instance.GetNumberBaseData(numberIds[i]);
                if (baseData.Rank > finalRank)
                {
                    finalRank = baseData.Rank;
                }

                string dummyName = getDummyName(part);
                // Only direct children of the skeleton are searched for the dummy node, and the
                // first Renderer below it is the one printed on.
                Transform tf = skeleton.transform.FindNextLayerChild(dummyName);
                //从骨骼节点下拿到主贴图
                propertyBlock.Clear();
                var tmpRen = tf.GetComponentInChildren<Renderer>();
                tmpRen.GetPropertyBlock(propertyBlock);
                Texture mainTex = propertyBlock.GetTexture("_MainTex");

                //球衣号码贴图(读Appearances.xsl)
                Texture numberTex = ResourceManager.Instance.Load<Texture>(EquipManager.Instance.GetAppearance(baseData.AppearanceId).GetTextureResPath()[0]);
                RenderTexture rt = null;
                if (part == Part.Jersey)
                {
                    rt = this.jerseyRT;
                    rt.name = "Jersey";
                }
                else
                {
                    rt = this.shortRT;
                    rt.name = "Shorts";
                }
                // Print onto the unprinted main texture, never onto the target itself.
                if (mainTex == rt)
                {
                    // The renderer already shows this render target from an earlier print, so the
                    // stored base texture is used instead, which keeps numbers from stacking on
                    // each other.
                    mainTex = part == Part.Jersey ? jerseyBaseTex : shortBaseTex;
                }
                else if (part == Part.Jersey)
                {
                    // Otherwise the current texture is unprinted and is remembered for later
                    // prints.
                    jerseyBaseTex = mainTex;
                }
                else
                {
                    shortBaseTex = mainTex;
                }
                //把贴图印到谁身上
                PrintNumber(mainTex, numberTex, part, rt);

                // The render target replaces the main texture; a later print on the same slot
                // starts again from the kept unprinted texture.
                propertyBlock.SetTexture("_MainTex", rt);
                tmpRen.SetPropertyBlock(propertyBlock);
            }
        }
        static Stack<RenderTexture> otherSizePool = new Stack<RenderTexture>(4);
        static void ReleaseRT(RenderTexture rt)
        {
            otherSizePool.Push(rt);
            if (otherSizePool.Count > 4)
            {
                for (int i = 0; i < otherSizePool.Count; i++)
                {
                    RenderTexture target = otherSizePool.Pop();
                    target.Release();
                    target = null;
                }
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Loaded when the class is first used and shared by all instances; their number textures
        /// are overwritten at each print.
        /// </summary>
        static Material printNumberJerseyMaterial = ResourceManager.Instance.Load<Material>("CharacterCustomization/Player/PrintNumberJerseyMat");
        static Material printNumberShortsMaterial = ResourceManager.Instance.Load<Material>("CharacterCustomization/Player/PrintNumberShortsMat");

        void PrintNumber(Texture mainTex, Texture numberTex, Part part, RenderTexture rt)
        {
            if (part == Part.Jersey)
            {
                printNumberJerseyMaterial.SetTexture("_NumberTex", numberTex);
                printNumberJerseyMaterial.SetTexture("_FrontNumberTex", numberTex);
                // Blit draws mainTex through the material into rt; the jersey material takes the
                // number in two slots, the shorts material in one.
                Graphics.Blit(mainTex, rt, printNumberJerseyMaterial);
            }
            else if (part == Part.Shorts)
            {
                printNumberShortsMaterial.SetTexture("_NumberTex", numberTex);
                Graphics.Blit(mainTex, rt, printNumberShortsMaterial);
            }
            // Blit leaves rt as the active render target, so the target is reset to the back
            // buffer.
            RenderTexture.active = null;
        }


        static int mainTexId = Shader.PropertyToID("_MainTex");
        /// <summary>
        /// One block is shared by every instance and method, including the static ReplaceTexture,
        /// so each use clears it first and nothing may hold it across calls.
        /// </summary>
        static MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();
        /// <summary>
        /// Attaches the models for a jersey or decoration part along one of three paths. With no
        /// model names and no texture, Beard or EyesDecorate empties its dummy node; for example, a
        /// Beard entry with neither destroys every beard child and returns. With no model names
        /// otherwise, the part's default models are loaded and every child of their node is
        /// retextured. With explicit names, an existing child of the same name is only retextured
        /// unless rebuild is set; otherwise a new model is attached.
        /// </summary>
        void ReplaceModel(Appearance partData, float hue, bool rebuild = false)
        {
            GameObject partGo = null;
            //获取部位模型资源名称
            string[] resNames = partData.GetModelResName(isMale);
            //没有部件的，插入默认部件
            if (resNames == null || resNames.Length <= 0)
            {
                //头发装饰
                if (string.IsNullOrEmpty(partData.texture))
                {
                    //情况一:清除胡子
                    if (partData.part == Part.Beard || partData.part == Part.EyesDecorate)
                    {
                        resNames = Appearance.GetDefaultModelName(partData.part, isMale);

                        // The last entry in the default model's bone list names its dummy node.
                        string dummyName = getDummyName(resNames[0]);
                        Transform skparent = skeleton.transform.FindNextLayerChild(dummyName);
                        // Walks backwards, since childCount drops after each SetParent(null).
                        for (int j = skparent.childCount - 1; j >= 0; j--)
                        {
                            Transform child = skparent.GetChild(j);
                            child.gameObject.SetActive(false);
                            // Destroy is deferred to the end of the frame, so the child is
                            // detached first, which leaves the node empty at once for later
                            // lookups such as CheckModel.
                            child.SetParent(null);
                            GameObject.Destroy(child.gameObject);
                        }

                        return;
                    }
                    //情况二:什么都不做
                }

                //获取默认的部位模型名称
                string[] defaultResNames = Appearance.GetDefaultModelName(partData.part, isMale);
                // A part with no default model leaves the skeleton unchanged.
                if (defaultResNames == null)
                {
                    return;
                }
                Transform skeletonParent = null;
                for (int i = 0; i < defaultResNames.Length; i++)
                {
                    GameObject child = ReplaceModel(Appearance.GetModelPath(partData.part) + defaultResNames[i], defaultResNames[i]);
                    if (skeletonParent == null)
                    {
                        // The node is taken from the first default model; the loop below
                        // retextures only that node's children.
                        skeletonParent = child.transform.parent;
                    }
                }

                // Every child of that node gets the first texture path, not only the models just
                // added.
                int index = 0;
                while (index < skeletonParent.childCount)
                {
                    //得到加载后的部件
                    partGo = skeletonParent.GetChild(index).gameObject;
                    string[] texturePathes = partData.GetTextureResPath();
                    if (texturePathes != null && texturePathes.Length > 0)
                    {
                        //修改部件上贴图
                        ReplaceTexture(partGo.transform, ResourceManager.Instance.Load<Texture>(texturePathes[0]), hue);
                    }

                    ++index;
                }
                return;
            }
            for (int i = 0; i < resNames.Length; i++)
            {
                bool find = false;
                //查找骨骼下是否存在部位，存在就不再创建。
                Transform skeletonParent = skeleton.transform.FindNextLayerChild(getDummyName(resNames[i]));
                // A child counts as present when its name equals the resource name, which
                // ReplaceModel(string, string) assigns to each part it attaches.
                for (int j = 0; j < skeletonParent.childCount; j++)
                {
                    if (resNames[i] == skeletonParent.GetChild(j).name && !rebuild)
                    {
                        if (!string.IsNullOrEmpty(partData.texture))
                        {
                            partGo = skeletonParent.GetChild(j).gameObject;
                            string[] texturePathes = partData.GetTextureResPath();
                            ReplaceTexture(partGo.transform, ResourceManager.Instance.Load<Texture>(texturePathes[0]), hue);
                        }
                        find = true;
                        //找到并且不需要重建模型，强制退出循环
                        break;
                    }
                }

                // With rebuild true, the existing child is ignored and a new model replaces the
                // one with the matching tag.
                if (find && !rebuild)
                {
                    continue;
                }
                //1.装配在骨架上
                partGo = ReplaceModel(Appearance.GetModelPath(partData.part) + resNames[i], resNames[i]);
                //2.加载贴图
                if (!string.IsNullOrEmpty(partData.texture))
                {
                    // Only the first texture path is used.
                    string[] texturePathes = partData.GetTextureResPath();
                    ReplaceTexture(partGo.transform, ResourceManager.Instance.Load<Texture>(texturePathes[0]), hue);
                }
            }
        }
        /// <summary>
        /// Retextures every child of the part's dummy node in one slot, the main texture when
        /// propertyId is -1. Missing model names fall back to the part's default model to find the
        /// node; a missing texture path falls back to the default texture.
        /// </summary>
        void ReplaceTexture(Appearance partData, float hue, int propertyId = -1)
        {
            Transform trs = null;
            string[] texturePathes = partData.GetTextureResPath();
            string[] resNames = partData.GetModelResName(isMale);
            if (resNames == null || string.IsNullOrEmpty(resNames[0]))
            {
                resNames = Appearance.GetDefaultModelName(partData.part, isMale);
            }
            trs = skeleton.transform.FindNextLayerChild(getDummyName(resNames[0]));
            if (texturePathes == null || string.IsNullOrEmpty(texturePathes[0]))
            {
                texturePathes = Appearance.GetDefaultTexName(partData.part, true);
                // The default name is a bare file name, so the part's texture folder is prepended
                // to it.
                texturePathes[0] = Appearance.GetTexturePath(partData.part) + texturePathes[0];
            }
            //修改部件上贴图
            Texture t = ResourceManager.Instance.Load<Texture>(texturePathes[0]);
            for (int i = 0; i < trs.childCount; i++)
            {
                ReplaceTexture(trs.GetChild(i), t, hue, propertyId);
            }
        }

        /// <summary>替换皮肤上的肤色</summary>
        void ReplaceSkinColor(Appearance partData)
        {
            // Skin is handled like ReplaceModel but always with hue 0 and without reusing an
            // existing child: each model is attached anew.
            GameObject partGo = null;
            string[] resNames = partData.GetModelResName(isMale);
            string[] texturePathes = partData.GetTextureResPath();
            if (resNames == null || resNames.Length <= 0)
            {
                //获取默认的部位模型名称
                string[] defaultResNames = Appearance.GetDefaultModelName(partData.part, isMale);
                Transform skeletonParent = null;
                if (defaultResNames == null)
                {
                    return;
                }

                for (int i = 0; i < defaultResNames.Length; i++)
                {
                    GameObject child = ReplaceModel(Appearance.GetModelPath(partData.part) + defaultResNames[i], defaultResNames[i]);
                    if (skeletonParent == null)
                    {
                        skeletonParent = child.transform.parent;
                    }

                    // Default models are retextured even when partData.texture is empty, as long
                    // as a texture path list exists.
                    if (texturePathes != null)
                    {
                        ReplaceTexture(child.transform, ResourceManager.Instance.Load<Texture>(texturePathes[0]), 0);
                    }
                }
                return;
            }
            for (int i = 0; i < resNames.Length; i++)
            {
                //1.装配在骨架上
                partGo = ReplaceModel(Appearance.GetModelPath(partData.part) + resNames[i], resNames[i]);

                //2.加载贴图
                if (!string.IsNullOrEmpty(partData.texture))
                {
                    // Explicit skin models are retextured only when partData.texture is set.
                    ReplaceTexture(partGo.transform, (Texture)ResourceManager.Instance.Load<Texture>(texturePathes[0]), 0);
                }
            }
        }
        /// <summary>
        /// 骨骼上装配一个部件
        /// </summary>
        /// <param name="resPath">部件名称</param>
        GameObject ReplaceModel(string resPath, string name)
        {

            //拷贝模型资源出来，让骨骼组装
            if (string.IsNullOrEmpty(resPath))
            {
                // An empty path attaches nothing and returns null.
                return null;
            }
            GameObject res = GetModel(resPath);
            //骨骼上查找带有相同tag的部件，替换他们
            string tag = res.tag;
            // Instantiated lazily, so one clone serves every matching old child.
            GameObject part = null;

            // name must be a key of the bone lists, since its last entry gives the dummy node.
            string dummyName = getDummyName(name);
            Transform skeletonParent = skeleton.transform.FindNextLayerChild(dummyName);

            //球衣上衣销毁袖子

            if (tag == "clothup" || tag == "longclothup")
            {
                // For the two jersey tags, the node's first child is removed first, whatever its
                // tag.
                if (skeletonParent.childCount != 0)
                {
                    Transform child = skeletonParent.GetChild(0);
                    if (child != null)
                    {
                        // Detached before the deferred Destroy so that the childCount and GetChild
                        // calls below no longer see it.
                        child.SetParent(null);
                        child.gameObject.SetActive(false);
                        GameObject.Destroy(child.gameObject);
                    }
                }
            }

            // Walks backwards because each detached child shifts the later indices down.
            for (int i = skeletonParent.childCount - 1; i >= 0; i--)
            {
                Transform child = skeletonParent.GetChild(i);
                if (child.CompareTag(tag))
                {
                    // The old child's override block (textures, glow) is copied to the new model;
                    // with several matches each overwrites the last, so the values of the
                    // lowest-indexed match remain.
                    propertyBlock.Clear();
                    //把被替换对象(旧部件)中material property block读取出来，赋值给新部件
                    child.GetComponent<Renderer>().GetPropertyBlock(propertyBlock);

                    child.gameObject.SetActive(false);
                    child.SetParent(null);
                    GameObject.Destroy(child.gameObject);

                    if (part == null)
                    {
                        part = GameObject.Instantiate(res);
                    }
                    part.GetComponent<Renderer>().SetPropertyBlock(propertyBlock);
                }
            }
            // No child carried the tag, so the model is simply added beside the existing ones.
            if (part == null)
            {
                part = GameObject.Instantiate(res);
            }
            part.name = name;
            // worldPositionStays false keeps the prefab's local pose relative to the dummy node.
            part.transform.SetParent(skeletonParent, false);
            // Rebinds the skinned mesh to the skeleton's bones, so it deforms with the skeleton
            // and not with the bone transforms copied from the prefab.
            MatchBones(part);
            return part;
        }

        /// <summary>
        /// Loads each material by path and drops any that fail to load, so the list passed on can
        /// be shorter than matNames.
        /// </summary>
        public static void ReplaceMaterials(Transform transform, string[] matNames)
        {
            if (transform == null || matNames == null || matNames.Length <= 0)
            {
                return;
            }

            List<Material> materialList = new List<Material>();
            for (int i = 0; i < matNames.Length; i++)
            {
                //全部加载完毕
                Material material = ResourceManager.Instance.Load<Material>(matNames[i]);
                if (material == null)
                {
                    continue;
                }

                materialList.Add(material);
            }
            ReplaceMaterials(transform, materialList);
        }

        private static void ReplaceMaterials(Transform transform, List<Material> mats)
        {
            if (transform == null || mats == null || mats.Count <= 0)
            {
                return;
            }
            SkinnedMeshRenderer smr = transform.GetComponent<SkinnedMeshRenderer>();
            if (smr != null)
            {
                //替换自身材质数组
                for (int i = 0; i < smr.materials.Length; i++)
                {
                    // smr.materials returns the renderer's own material instances, whose
                    // properties are overwritten in place; mats needs at least as many entries as
                    // the renderer has materials, or indexing throws.
                    smr.materials[i].CopyPropertiesFromMaterial(mats[i]);
                }
            }
            else
            {
                MeshRenderer mr = transform.GetComponent<MeshRenderer>();
                if (mr == null)
                {
                    return;
                }

                // A MeshRenderer gets the loaded materials assigned as its whole array.
                mr.materials = mats.ToArray();
            }
        }

        /// <summary>
        /// 替换贴图
        /// </summary>
        public static void ReplaceTexture(Transform transform, Texture tex, float hue, int propertyId = -1)
        {
            // A null texture leaves the renderer untouched.
            if (tex == null)
            {
                return;
            }

            if (transform != null)
            {
                // The transform itself must carry the Renderer; its children are not searched.
                Renderer smr = transform.GetComponent<Renderer>();
                // Reads back the existing block so other overrides, such as glow or printed
                // numbers, remain.
                propertyBlock.Clear();
                smr.GetPropertyBlock(propertyBlock);

                // -1 selects _MainTex.
                propertyId = propertyId == -1 ? mainTexId : propertyId;
                propertyBlock.SetTexture(propertyId, tex);
                smr.SetPropertyBlock(propertyBlock);
            }
        }
        /// <summary>
        /// 挂载模型到父节点
        /// </summary>
        /// <param name="parent">父节点</param>
        /// <param name="sourceGo">要挂载的模型</param>
        public void MountModel(Transform parent, GameObject sourceGo)
        {
            if (parent == null || sourceGo == null)
            {
                return;
            }

            // DestroyImmediate removes each child at once, so the node is empty before the new
            // model is parented.
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                //防止父节点没有子节点导致的空对象
                if (parent.GetChild(i) == null)
                {
                    break;
                }
                GameObject.DestroyImmediate(parent.GetChild(i).gameObject);
            }

            //物体挂载到骨骼节点下
            sourceGo.transform.SetParent(parent, false);
            // The local transform is reset so the model sits exactly on the node.
            sourceGo.transform.localPosition = Vector3.zero;
            sourceGo.transform.localScale = Vector3.one;
            sourceGo.transform.localRotation = Quaternion.identity;
        }
        /// <summary>
        /// 骨骼重定向(rootbone方式)
        /// </summary>
        /// <param name="gameObject">需要重新绑定骨骼的部件</param>
        public void MatchBones(GameObject gameObject)
        {
            //获取此时模型上的骨头数据
            SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();

            // Models without a skinned mesh keep their own transforms.
            if (skin == null)
            {
                return;
            }

            string gameObjectName = skin.name;
            List<string> boneNamesList = null;
            // The model must have a bone list under its renderer's name; the list is indexed
            // directly below.
            bonesOfModelDic.TryGetValue(gameObjectName, out boneNamesList);
            bones.Clear();
            // The i-th configured name gives the i-th bone, and each name must exist in
            // skeletonBonesDic. Example: a mesh with 3 bones and the list [A, B, C, Root, Dummy_x]
            // binds A, B and C, then sets rootBone to Root, because Count 5 minus 2 is index 3;
            // index 4 is the dummy node name read by getDummyName.
            for (int i = 0; i < skin.bones.Length; i++)
            {
                string name = boneNamesList[i];
                bones.Add(skeletonBonesDic[name]);
            }

            //计算根骨头下标
            int rootBoneIndex = boneNamesList.Count;
            string rootBoneName = boneNamesList[rootBoneIndex - 2];
            skin.rootBone = skeletonBonesDic[rootBoneName];
            skin.bones = bones.ToArray();
        }

        /// <summary>
        /// Created on first use of the class; the shader named HSV must be resolvable through
        /// Shader.Find.
        /// </summary>
        static Material hsvBlitMat = new Material(Shader.Find("HSV"));
        static int _MainTexId = Shader.PropertyToID("_MainTex");
        static int _Hue = Shader.PropertyToID("_HueSaturationLightness_Hue");
        /// <summary>
        /// Writes a hue-shifted copy of source into rt and returns rt; the caller supplies and owns
        /// rt.
        /// </summary>
        public static RenderTexture GetDyeRT(Texture source, float hue, RenderTexture rt)
        {
            hsvBlitMat.SetFloat(_Hue, hue);
            Graphics.Blit(source, rt, hsvBlitMat);
            // Clears the active target that Blit left set.
            RenderTexture.active = null;
            return rt;
        }

        /// <summary>
        /// 骨骼重定向(保留部分骨头方式)
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="boneList"></param>
        public void MatchBones(GameObject gameObject, List<Transform> boneList)
        {
            // Binds to a caller-supplied bone set instead of the skeleton dictionary, matching
            // bones by name with a linear search, so the cost is the bone count times the list
            // length.
            SkinnedMeshRenderer smr = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (smr == null)
            {
                return;
            }

            List<Transform> boneTransformList = new List<Transform>();
            for (int i = 0; i < smr.bones.Length; i++)
            {
                if (!bonesOfModelDic.ContainsKey(smr.name))
                {
                    continue;
                }

                int index = 0;
                for (index = 0; index < boneList.Count; index++)
                {
                    // A configured name with no match in boneList adds nothing, so the result
                    // holds only the bones found.
                    if (bonesOfModelDic[smr.name][i].Equals(boneList[index].name))
                    {
                        boneTransformList.Add(boneList[index]);
                        break;
                    }
                }
            }

            int rootBoneIndex = bonesOfModelDic[smr.name].Count;
            // Same layout as in MatchBones: the second-last entry is the root bone name; if
            // several boneList entries share it, the last one wins.
            string rootBoneName = bonesOfModelDic[smr.name][rootBoneIndex - 2];
            for (int j = 0; j < boneList.Count; j++)
            {
                if (rootBoneName.Equals(boneList[j].name))
                {
                    smr.rootBone = boneList[j];
                }
            }
            smr.bones = boneTransformList.ToArray();
        }

        /// <summary>通过皮肤部位获取骨骼部位名称</summary>
        string getDummyName(Part part)
        {
            // Costume, JerseyNumber and Count give an empty name; any value outside the listed
            // cases throws.
            string dummyName = string.Empty;
            switch (part)
            {
                case Part.Jersey:
                    dummyName = "Dummy_clothup";
                    break;

                case Part.Shorts:
                    dummyName = "Dummy_clothdown";
                    break;

                case Part.Boots:
                    dummyName = "Dummy_boot";
                    break;

                case Part.Armband:
                    dummyName = "Dummy_captain";
                    break;

                case Part.Costume:
                    break;

                case Part.JerseyNumber:
                    break;

                case Part.SkinColor:
                    dummyName = "Dummy_body";
                    break;

                case Part.HairDecorate:
                    dummyName = "Dummy_hair";
                    break;

                // Eyes, Mouth and FaceTattoo all share the head node.
                case Part.Eyes:
                    dummyName = "Dummy_head";
                    break;

                case Part.EyesDecorate:
                    dummyName = "Dummy_eyeglasses";
                    break;

                case Part.Mouth:
                    dummyName = "Dummy_head";
                    break;

                case Part.Beard:
                    dummyName = "Dummy_beard";
                    break;

                case Part.FaceTattoo:
                    dummyName = "Dummy_head";
                    break;

                case Part.Ball:
                    dummyName = "Dummy_idle_ball";
                    break;

                case Part.Gloves:
                    dummyName = "Dummy_hand";
                    break;
                case Part.Count:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("part", part, null);
            }
            return dummyName;
        }

        public string getDummyName(string name)
        {
            // The last entry of the model's bone list names its dummy node; an unknown name throws
            // KeyNotFoundException.
            int index = bonesOfModelDic[name].Count;
            string s = bonesOfModelDic[name][index - 1];
            return s;
        }

        /// <summary>
        /// 检查部位是否都有对应的模型挂载信息，避免换装出来光秃秃的人
        /// </summary>
        void CheckModel()
        {
            //移除的部位一定要在这里判断
            for (int i = (int)Part.Jersey; i < 17; i++)
            {
                // Ball, Costume, EyesDecorate and Beard are skipped below, so their nodes may stay
                // empty.
                Part partType = (Part)i;

                //后期需要可以自己添加Ball
                if (partType == Part.Ball
                    || partType == Part.Costume
                    || partType == Part.EyesDecorate
                    || partType == Part.Beard)
                {
                    continue;
                }
                string parentName = Appearance.GetParentName(partType);
                if (!string.IsNullOrEmpty(parentName))
                {
                    // Only direct children of the skeleton are searched.
                    Transform parentTrans = skeleton.transform.FindNextLayerChild(parentName);
                    // Only a node with no children gets defaults; a node that already holds any
                    // model is left alone.
                    if (parentTrans != null && parentTrans.childCount == 0)//空的，私服也容易出问题
                    {
                        //加载默认的模型资源给它挂载上去
                        string[] resNames = Appearance.GetDefaultModelName(partType, isMale);
                        if (resNames == null || resNames.Length == 0)
                        {
                            continue;
                        }
                        for (int j = 0; j < resNames.Length; j++)
                        {
                            if (string.IsNullOrEmpty(resNames[j]))
                            {
                                continue;
                            }
                            string path = string.Empty;
                            path = Appearance.GetModelPath(partType) + resNames[j];
                            //中间缺少的皮肤部位，加载默认的挂上去  
                            GameObject res = ResourceManager.Instance.Load<GameObject>(path);
                            if (res == null)
                            {
                                continue;
                            }
                            GameObject instance = GameObject.Instantiate(res);
                            // Uses the asset name, so the instance has no "(Clone)" suffix.
                            instance.name = res.name;
                            // SetParent here keeps the world position, unlike ReplaceModel, which
                            // passes false.
                            instance.transform.SetParent(parentTrans);
                            MatchBones(instance);

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Shows the arm mesh under Dummy_body when the first clothing child is tagged clothup, and
        /// hides it for any other tag, such as longclothup. In either case only the first
        /// arm-tagged child is changed.
        /// </summary>
        void CheckCloth()
        {
            string clothSkeleton = Appearance.GetParentName(Part.Jersey);
            if (!string.IsNullOrEmpty(clothSkeleton))
            {
                Transform parentTrans = skeleton.transform.FindNextLayerChild(clothSkeleton);
                // An empty clothing node leaves the arm as it is.
                if (parentTrans != null && parentTrans.childCount > 0)
                {
                    Transform child = parentTrans.GetChild(0);
                    if (child.CompareTag("clothup"))
                    {
                        Transform bodyTrans = skeleton.transform.FindNextLayerChild("Dummy_body");
                        for (int i = 0; i < bodyTrans.childCount; i++)
                        {
                            Transform go = bodyTrans.GetChild(i);
                            if (go.CompareTag("arm"))
                            {
                                go.gameObject.SetActive(true); break;
                            }
                        }
                    }
                    else
                    {
                        Transform bodyTrans = skeleton.transform.FindNextLayerChild("Dummy_body");
                        for (int i = 0; i < bodyTrans.childCount; i++)
                        {
                            Transform go = bodyTrans.GetChild(i);
                            if (go.CompareTag("arm") && go.gameObject.activeSelf)
                            {
                                go.gameObject.SetActive(false); break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Created once and kept for the life of the program.
        /// </summary>
        private static LuaEnv bonesLuaEnv = null;
        void LoadBonesInfo(string bonesConfigerParam)
        {
            // One Lua state is shared by every character just to read the bone tables from the
            // GameConfigurations text asset.
            if (bonesLuaEnv == null)
            {
                bonesLuaEnv = new LuaEnv();
                // The Lua source is read through Resources from the GameConfigurations text asset,
                // not through ResourceManager.
                string luaScript = Resources.Load<TextAsset>("GameConfigurations").text;
                bonesLuaEnv.DoString(luaScript, "chunk", null);
            }
            LuaEnv luaEnv = bonesLuaEnv;
            // GetGameConfigurations is a delegate type that XLua binds to the global Lua function
            // of the same name.
            GetGameConfigurations getGameConfigurations = luaEnv.Global.Get<GetGameConfigurations>("GetGameConfigurations");
            Dictionary<string, object> gameconfigurationsDictionary = getGameConfigurations();
            // A key missing from the returned dictionary throws KeyNotFoundException here.
            LuaTable boneInfo = (LuaTable)gameconfigurationsDictionary[bonesConfigerParam];
            boneInfo.ForEach<string, LuaTable>((key, value) =>
            {
                List<string> info = new List<string>();
                // Lua arrays are 1-based, so entry i is read at key i + 1.
                for (int i = 0; i < value.Length; i++)
                {
                    string boneName;
                    value.Get<int, string>(i + 1, out boneName);
                    info.Add(boneName);
                }
                // Add throws on a duplicate model name, so each instance loads its bone lists only
                // once.
                bonesOfModelDic.Add(key, info);
            });
        }
    }
}
