/*
 * Builds and updates the 3D character models for the local player and the opponent, and the ball
 * model, through a single shared instance reached via Instance. MyPlayer and OppPlayer do a full
 * Build on one BuildAvatarCharacter per side and cache its skeleton. Most other methods then send
 * partial appearance arrays to that same build, so one of those two calls must come first. The
 * opponent's last inputs are kept in the opp* fields so later head resets, round setups and ball
 * swaps can rebuild without the original proto data. The ball is swapped between players'
 * equipment per round, and both players can be made see-through by swapping their materials and
 * later restoring them.
 */
using System;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;

public class EntityGenerator
{
    #region Building

    /// <summary>
    /// Created lazily on the first full MyPlayer build and reused afterwards. Every MyPlayerChanged
    /// overload calls Build on it without a null check, so MyPlayer has to have run first.
    /// </summary>
    private BuildAvatarCharacter _myBuild;
    /// <summary>
    /// Holds the model made by BuildBall(uint). The next call to that overload destroys it before
    /// building a new one. MyPlayerShowFlowLight also checks it before animating the ball.
    /// </summary>
    private GameObject ball;
    private GameObject _myPlayer;
    private GameObject toDestroyBall;
    /// <summary>
    /// Set to the gender given in the last MyPlayer call. MyPlayerRebuild reuses it, and so do the
    /// default glove lookups. The partial rebuilds in MyPlayerChanged read the gender from
    /// DataCenter instead.
    /// </summary>
    private bool myMale;
    /// <summary>
    /// Keys are the GameObject instance id, a colon and the renderer tag. Values are copies of the
    /// original materials, saved by Transparentize(GameObject, float) and removed by Opaque.
    /// </summary>
    private readonly Dictionary<string, Material> replacedMatDic = new Dictionary<string, Material>();

    /// <summary>
    /// This field and the other opp* fields hold the last inputs given to the private OppPlayer
    /// overload. OppPlayerHeadReset, MyShootRound and BuildOppBall reuse them.
    /// </summary>
    private List<EquipingData> oppEquipingDatas;
    private UsingBaseAppearance oppBaseAppearance;
    private EquipedCostume oppEquipedCostume;

    private List<JerseyRecord> oppEquipedJerseys;

    private bool oppMale;

    /// <summary>
    /// Created lazily by OppPlayer or GuideOppPlayer. Both of them, and every later opponent
    /// change, build onto this one instance.
    /// </summary>
    private BuildAvatarCharacter _oppBuild;
    private GameObject _oppPlayer;

    /// <summary>
    /// Private, so the only instance is the one Instance creates.
    /// </summary>
    private EntityGenerator()
    {
        
    }


    /// <summary>
    /// Fills a blank default look where each slot holds an Appearance carrying only its part. In
    /// both loops slot i gets part (Part)i, so slots 0–4 and 7–10 match their enum values. Slot 12
    /// gets Beard. Slots 5, 6, 11 and 13–16 are left as they were.
    /// </summary>
    private void GetDefaultAppearance(Appearance[] facades)
    {
        for (int i = 0; i < 5; i++)
        {
            facades[i] = new Appearance
            {
                part = (Part)i
            };
        }

        for (int i = 7; i < 11; i++)
        {
            facades[i] = new Appearance
            {
                part = (Part)i
            };
        }

        facades[12] = new Appearance
        {
            part = Part.Beard
        };
    }

    /// <summary>
    /// Stores the gender on every call, but does a full rebuild only when no model exists yet or
    /// reload is true. Otherwise it returns the cached skeleton after re-tagging it and reprinting
    /// the numbers.
    /// </summary>
    public GameObject MyPlayer(bool male, bool reload = false, bool showGloves = false)
    {
        myMale = male;

        if (_myPlayer == null || reload)
        {
            // Seventeen slots, the same size used by every other full appearance array here.
            // EquipManager fills both the appearances and their hues.
            float[] hues = new float[17];
            Appearance[] appearances = new Appearance[17];

            EquipManager.Instance.GetMyPlayerAppearances(appearances, hues);

            if (AppearanceHelper.IsAllNull(appearances)) GetDefaultAppearance(appearances);
            // With gloves hidden, the Gloves entry is removed before the build. It is put back
            // after the build as a default bare-hand mesh.
            if (!showGloves) AppearanceHelper.Delete(appearances, o => o.part == Part.Gloves);

            if (_myBuild == null)
                _myBuild = new BuildAvatarCharacter("CharacterCustomization/Player/player", "Bip01", "bonesConfiger");
            // The full build passes true as the last argument. The partial updates in
            // MyPlayerChanged pass false.
            _myBuild.Build(appearances, hues, male, true);
            _myPlayer = _myBuild.skeleton;

            if (!showGloves)
            {
                // The replacement glove uses the first default glove model name for the gender and
                // takes the SkinColor texture, so the hand matches the body.
                var skinApp =
                    AppearanceHelper.Find(appearances, o => o.part == Part.SkinColor);
                var gloveStr = Appearance.GetDefaultModelName(Part.Gloves, myMale);
                var gloveApp = new Appearance {part = Part.Gloves, model = gloveStr[0], texture = skinApp.texture};
                _myBuild.ReplacePart(gloveApp, 0, false);
            }
        }
        // The tag and the printed numbers are applied on every call, including when the cached
        // model is returned unchanged.
        _myPlayer.tag = Tags.PlayerModel;
        MyPlayerPrintNumber();
        return _myPlayer;
    }
    /// <summary>
    /// Prints both numbers in the order jersey then shorts. A missing jersey or shorts record
    /// prints 0 for that slot.
    /// </summary>
    private void MyPlayerPrintNumber()
    {
        var jerseyRecord = EquipManager.Instance.GetJerseyRecord(EquipManager.Instance.GetUsingJerseyId(Part.Jersey));
        var shortsRecord = EquipManager.Instance.GetJerseyRecord(EquipManager.Instance.GetUsingJerseyId(Part.Shorts));

        _myBuild.PrintNumber(new[] { jerseyRecord != null ? jerseyRecord.NumberId : 0,
            shortsRecord != null ? shortsRecord.NumberId : 0 });
    }

    /// <summary>
    /// Reprints only one garment. The number goes in that garment's slot of the two-element array,
    /// with 0 in the other slot. It is also passed separately together with the part.
    /// </summary>
    private void MyPlayerPrintNumber(Part part)
    {
        if (part == Part.Jersey)
        {
            var jerseyRecord = EquipManager.Instance.GetJerseyRecord(EquipManager.Instance.GetUsingJerseyId(Part.Jersey));
            _myBuild.PrintNumber(new uint[] { jerseyRecord != null ? jerseyRecord.NumberId : 0,0 }, jerseyRecord != null ? jerseyRecord.NumberId : 0,Part.Jersey);
        }
        else
        {
            var shortsRecord = EquipManager.Instance.GetJerseyRecord(EquipManager.Instance.GetUsingJerseyId(Part.Shorts));
            _myBuild.PrintNumber(new uint[] { 0, shortsRecord != null ? shortsRecord.NumberId : 0 }, shortsRecord != null ? shortsRecord.NumberId : 0,Part.Shorts);
        }
    }

    /// <summary>
    /// Replaces the tracked ball. The old one is deactivated first because Unity's Destroy only
    /// takes effect at the end of the frame, and without that step it would still render until
    /// then.
    /// </summary>
    public GameObject BuildBall(uint id)
    {
        if (ball != null)
        {
            ball.gameObject.SetActive(false);
            GameObject.Destroy(ball);
            ball = null;
        }
        Appearance appearance = null;
        // A nonzero id is resolved through its equipment to an appearance. An id of 0 uses the
        // fixed ball00 appearance.
        if (id != 0)
        {
            Equipment equipment = EquipManager.Instance.GetEquipment(id);
            appearance = EquipManager.Instance.GetAppearance(equipment.appearanceId);
        }
        else//新手的篮球
        {
            appearance = new Appearance() { part = Part.Ball, model = "ball00", texture = "ball00" };
        }

        // The new model is stored in ball so that the next call to this overload can destroy it.
        ball = BuildBall(appearance);
        return ball;
    }

    /// <summary>
    /// Loads and instantiates a ball model. A null appearance uses the default ball model and
    /// default textures with no material override. A non-null one supplies its own model, texture
    /// and material paths. This overload never reads or sets the ball field, so the caller owns the
    /// object it returns.
    /// </summary>
    public GameObject BuildBall(Appearance appearance)
    {
        string modelPath = string.Empty;
        string[] texPaths;
        string[] materialPaths = null ;

        if (appearance == null)
        {
            modelPath = Appearance.GetModelPath(Part.Ball);
            modelPath += Appearance.GetDefaultModelName(Part.Ball, false)[0];

            var texNames = Appearance.GetDefaultTexName(Part.Ball, false);
            // Each default texture name has the Ball texture directory prepended in place, turning
            // the names into load paths.
            for (int i = 0; i < texNames.Length; ++i)
            {
                texNames[i] = Appearance.GetTexturePath(Part.Ball) + texNames[i];
            }
            texPaths = texNames;
        }
        else
        {
            modelPath = Appearance.GetModelPath(Part.Ball) + appearance.GetModelResName(true)[0];
            texPaths = appearance.GetTextureResPath();
            materialPaths = appearance.GetMaterialPath();
        }

        var prefab = ResourceManager.Instance.Load<GameObject>(modelPath);
        GameObject model = MonoBehaviour.Instantiate(prefab) as GameObject;

        // Materials are swapped before the texture is applied. Only texPaths[0] is loaded; any
        // further texture paths are ignored.
        if (materialPaths != null && materialPaths.Length > 0)
        {
            BuildAvatarCharacter.ReplaceMaterials(model.transform,materialPaths);
        }

        if (texPaths != null && texPaths.Length > 0)
        {
            var tex = ResourceManager.Instance.Load<Texture>(texPaths[0]);
            BuildAvatarCharacter.ReplaceTexture(model.transform, tex, 0f, -1);
        }

        model.name = "ball";
        return model;
    }

    private bool CheckEquipCompleteness(List<EquipingData> equipingDatas)
    {
        return true;
    }

    /// <summary>
    /// Parents the shared Ball under the player's Dummy_idle_ball node. For an opponent it first
    /// swaps in the opponent's ball model. The ball's layer, its world position and the player are
    /// saved so ResetBallToPlayerDummy can undo the change. The two calls are meant to be paired.
    /// </summary>
    public void SetBallToPlayerDummy(Player player)
    {
        resetBallPlayer = player;
        if (player.IsOppPlayer())
        {
            BuildOppBall();
        }
        var _dummy = player.GetModel().transform.FindChildRecursive("Dummy_idle_ball", false);

        var modelGo = Ball.GetBall().GetModel().gameObject;
        lastBallLayer = modelGo.gameObject.layer;
        // While parented, the ball model is moved to the Model layer. The previous layer is
        // restored on reset.
        modelGo.layer = LayerMask.NameToLayer("Model");
        lastBallPos = Ball.GetBall().transform.position;
        // SetParent with worldPositionStays false, followed by a zero localPosition, places the
        // ball exactly on the dummy node.
        Ball.GetBall().transform.SetParent(_dummy, false);
        Ball.GetBall().transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// This field and the next two are written by SetBallToPlayerDummy and read back by
    /// ResetBallToPlayerDummy.
    /// </summary>
    private Vector3 lastBallPos;
    private int lastBallLayer;
    private Player resetBallPlayer;

    /// <summary>
    /// Restores the saved layer, detaches the ball and puts it back at its saved world position. If
    /// the ball had been given to the opponent, it switches back to the local player's ball model.
    /// resetBallPlayer is cleared at the end, so each reset needs a new SetBallToPlayerDummy call
    /// before it.
    /// </summary>
    public void ResetBallToPlayerDummy()
    {
        var modelGo = Ball.GetBall().GetModel().gameObject;
        modelGo.layer = lastBallLayer;
        Ball.GetBall().transform.parent = null;
        Ball.GetBall().transform.position = lastBallPos;
        if (resetBallPlayer.IsOppPlayer())
        {
            BuildMyBall();
        }
        resetBallPlayer = null;
    }

    /// <summary>
    /// Converts the opponent's proto data into the working types and delegates to the private
    /// overload. It then captures the opponent's head image. With null data nothing is rebuilt, and
    /// the current _oppPlayer is returned as is, which may be null.
    /// </summary>
    public GameObject OppPlayer(EquipedAppearanceData equipedAppearanceData, bool showGloves = false)
    {
        if (equipedAppearanceData == null) return _oppPlayer;

        // The same list object is reused: it is cleared and refilled on each call rather than
        // reallocated.
        if (oppEquipingDatas == null) oppEquipingDatas = new List<EquipingData>();
        oppEquipingDatas.Clear();
        if (equipedAppearanceData.EquipDatas != null)
        {
            for (int i = 0; i < equipedAppearanceData.EquipDatas.Count; i++)
            {
                oppEquipingDatas.Add(new EquipingData
                {
                    id = equipedAppearanceData.EquipDatas[i].Id,
                    rank = equipedAppearanceData.EquipDatas[i].Rank,
                    dyeHue = equipedAppearanceData.EquipDatas[i].DyeHue,
                });
            }
        }

        var usingBaseAppearance = new UsingBaseAppearance();
        usingBaseAppearance.copyFromProto(equipedAppearanceData.BaseAppearanceDatas);

        if (oppEquipedJerseys == null) oppEquipedJerseys = new List<JerseyRecord>();
        oppEquipedJerseys.Clear();
        for (int i = 0; i < equipedAppearanceData.JerseyRecords.Count; ++i)
        {
            oppEquipedJerseys.Add(equipedAppearanceData.JerseyRecords[i]);
        }

        // When the proto doesn't carry exactly two jersey records, RandomJersey fills the list.
        // Copies of every resulting entry are then appended to
        // equipedAppearanceData.JerseyRecords, which writes the random numbers back into the
        // caller's data.
        if (oppEquipedJerseys.Count != 2)
        {
            EquipManager.Instance.RandomJersey(oppEquipedJerseys);
            //random newBie jerseyA and jerseyB number (to JerseyRecord)
            for (int i = 0; i < oppEquipedJerseys.Count; ++i)
            {
                equipedAppearanceData.JerseyRecords.Add(new JerseyRecord(oppEquipedJerseys[i]));
            }
        }

        // Gloves default to hidden unless showGloves is set.
        var gameObject = OppPlayer(equipedAppearanceData.EquipedCostume, oppEquipingDatas, usingBaseAppearance,
            oppEquipedJerseys, equipedAppearanceData.Male, showGloves);

        HeadSculpture.Instance.CaptureOppPlayerHead(equipedAppearanceData);

        return gameObject;
    }

    /// <summary>
    /// Fills in any missing opponent inputs and caches them in the opp* fields. It then does a full
    /// build and prints the two numbers. The print step reads oppEquipedJerseys[0] and [1], so the
    /// jersey list must hold at least two entries by that point.
    /// </summary>
    private GameObject OppPlayer(EquipedCostume equipedCostume, List<EquipingData> equipingDatas,
        UsingBaseAppearance baseAppearance, List<JerseyRecord> jerseys, bool male, bool showGloves = false)
    {
        // Null lists are replaced with empty ones. The capacity of 4 does not change the count,
        // which is still 0.
        if (equipingDatas == null) equipingDatas = new List<EquipingData>(4);
        if (jerseys == null) jerseys = new List<JerseyRecord>();
        if (jerseys.Count != 2)
        {
            EquipManager.Instance.RandomJersey(jerseys);
        }
        if (!CheckEquipCompleteness(equipingDatas))
        {
            EquipManager.Instance.GetRandomEquips(equipingDatas);
        }
        if (baseAppearance == null)
        {
            baseAppearance = EquipManager.Instance.GetRandomBaseAppearance(male);
        }

        if (oppEquipedJerseys == null) oppEquipedJerseys = new List<JerseyRecord>();
        // The fields now point at the very list objects passed in. When called from the public
        // overload, these are already the same lists.
        oppEquipedJerseys = jerseys;
        oppEquipingDatas = equipingDatas;
        oppBaseAppearance = baseAppearance;
        oppEquipedCostume = equipedCostume;
        // oppMale must be set here, before ReplaceGloves further down reads it to choose the
        // default glove model.
        oppMale = male;
        float[] hues = new float[17];
        Appearance[] appearances = EquipManager.Instance.GetPlayerAppearances(hues, equipedCostume, equipingDatas, baseAppearance,
            jerseys, male);

        if (_oppBuild == null)
            _oppBuild = new BuildAvatarCharacter(@"CharacterCustomization/Player/player", "Bip01", "bonesConfiger");
        _oppBuild.Build(appearances, hues, male, true);
        if (!showGloves)
        {
            ReplaceGloves(appearances);
        }

        _oppPlayer = _oppBuild.skeleton;
        // Numbers are printed in the same order as MyPlayerPrintNumber, jersey first and shorts
        // second. A null record prints 0.
        _oppBuild.PrintNumber(new uint[]
        {
            (uint) (oppEquipedJerseys[0] == null ? 0 : oppEquipedJerseys[0].NumberId),
            (uint) (oppEquipedJerseys[1] == null ? 0 : oppEquipedJerseys[1].NumberId)
        });

        return _oppBuild.skeleton;
    }

    /// <summary>
    /// Puts a default bare-hand glove mesh, textured with the skin appearance, onto the opponent
    /// build. It does nothing for a null or empty array. The gender comes from oppMale, not from
    /// the array.
    /// </summary>
    private void ReplaceGloves(Appearance[] appearances)
    {
        if (appearances != null && appearances.Length > 0)
        {
            var skinApp =
                AppearanceHelper.Find(appearances, o => o.part == Part.SkinColor);
            var gloveStr = Appearance.GetDefaultModelName(Part.Gloves, oppMale);
            var gloveApp = new Appearance {part = Part.Gloves, model = gloveStr[0], texture = skinApp.texture};
            _oppBuild.ReplacePart(gloveApp, 0, false);
        }
    }

    /// <summary>
    /// Builds a fixed eight-slot female look for a guide opponent, with null hues and gloves always
    /// replaced by bare hands. It leaves the opp* cache fields untouched, so ReplaceGloves picks
    /// the glove model using whatever oppMale was last set to.
    /// </summary>
    public GameObject GuideOppPlayer()
    {
        var appearances = new Appearance[8];
        appearances[0] = new Appearance { part = Part.Jersey, model = "mesh_clothupfemale", texture = "cloth03" };
        appearances[1] = new Appearance { part = Part.Shorts, model = "mesh_clothdownfemale", texture = "cloth03" };
        appearances[2] = new Appearance { part = Part.Boots, model = "mesh_bootfemale", texture = "boot02" };
        appearances[4] = new Appearance { part = Part.HairDecorate, model = "mesh_hair37", texture = "hair02" };
        appearances[3] = new Appearance
        {
            part = Part.SkinColor,
            model = "mesh_bodyfemale_neck;mesh_bodyfemale_arm;mesh_bodyfemale_leg;mesh_headfemale",
            texture = "skin00"
        };
        appearances[5] = new Appearance { part = Part.Eyes, texture = "eye25" };
        appearances[6] = new Appearance { part = Part.Mouth, texture = "mouth12" };
        appearances[7] = new Appearance { part = Part.FaceTattoo, texture = "facemisc04" };

        if (_oppBuild == null)
            _oppBuild = new BuildAvatarCharacter(@"CharacterCustomization/Player/player", "Bip01", "bonesConfiger");
        _oppBuild.Build(appearances, null, false, true);
        ReplaceGloves(appearances);
        _oppPlayer = _oppBuild.skeleton;
        return _oppBuild.skeleton;
    }
    #endregion

    /// <summary>
    /// The instance is created on first access and then kept in _instance.
    /// </summary>
    public static EntityGenerator Instance
    {
        get
        {
            if (_instance == null)
                _instance = new EntityGenerator();
            return _instance;
        }
    }

    /// <summary>
    /// A full reload using the gender from the last MyPlayer call.
    /// </summary>
    public void MyPlayerRebuild(bool showGloves = false)
    {
        MyPlayer(myMale, true, showGloves);
    }

    /// <summary>
    /// Previews one item on the local player. The item is resolved from equipment to appearance.
    /// When costumeMaskEquip is true and the equipped costume covers the same part, the costume's
    /// appearance is shown instead, so the costume hides the item.
    /// </summary>
    public void MyPlayerChangedEquip(uint id,float hue, bool costumeMaskEquip = true)
    {
        var equipment = EquipManager.Instance.GetEquipment(id);
        var appearance = EquipManager.Instance.GetAppearance(equipment.appearanceId);
        if (costumeMaskEquip)
        {
            var costumeAppearance = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(appearance.part);
            if (costumeAppearance != null)
            {
                appearance = costumeAppearance;
            }
        }

        MyPlayerChanged(appearance, hue);
    }

    /// <summary>
    /// Same flow as MyPlayerChangedEquip, but the appearance comes from jersey base data rather
    /// than from equipment.
    /// </summary>
    public void MyPlayerJerseyPreview(uint id,float hue, bool costumeMaskEquip = true)
    {
        var jerseyRecord = EquipManager.Instance.GetJerseyBaseData(id);
        var appearance = EquipManager.Instance.GetAppearance(jerseyRecord.AppearanceId);
        if (costumeMaskEquip)
        {
            var costumeAppearance = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(appearance.part);
            if (costumeAppearance != null)
            {
                appearance = costumeAppearance;
            }
        }

        MyPlayerChanged(appearance, hue);
    }

    /// <summary>
    /// Rebuilds a single slot with a single hue. For a jersey or shorts, only that garment's number
    /// is reprinted, using the one-part overload.
    /// </summary>
    private void MyPlayerChanged(Appearance appearance, float hue)
    {
        if (appearance != null)
            _myBuild.Build(new[] {appearance}, new[] {hue}, Singleton<DataCenter>.Instance.male, false);
        _myPlayer = _myBuild.skeleton;

        if (appearance.part == Part.Jersey || appearance.part == Part.Shorts)
        {
            MyPlayerPrintNumber(appearance.part);
        }
    }

    /// <summary>
    /// Applies a base appearance such as a face part. An equipped costume covering that part always
    /// takes precedence.
    /// </summary>
    public void MyPlayerChangedBaseAppearance(uint id)
    {
        var baseApp = EquipManager.Instance.GetBaseAppearance(id);
        var appearance = EquipManager.Instance.GetAppearance(baseApp.AppearanceId);

        var costumeAppearance = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(appearance.part);
        if (costumeAppearance != null)
        {
            appearance = costumeAppearance;
        }

        MyPlayerChanged(appearance, 0);
    }

    /// <summary>
    /// Applies the base appearance without costume masking, with one exception: an EyesDecorate
    /// change is skipped entirely while the costume supplies a HairDecorate appearance.
    /// </summary>
    public void MyPlayerChangedBaseAppearanceNoCostume(uint id)
    {
        var baseApp = EquipManager.Instance.GetBaseAppearance(id);
        var appearance = EquipManager.Instance.GetAppearance(baseApp.AppearanceId);

        if (appearance.part == Part.EyesDecorate)
        {
            var cosmuteHairDecor = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(Part.HairDecorate);
            if (cosmuteHairDecor != null)
                return;
        }

        MyPlayerChanged(appearance, 0);
    }

    /// <summary>
    /// Shows bare hands by way of the default glove mesh.
    /// </summary>
    public void UnequipGloves()
    {
        SetDefaultHander(true);
    }

    /// <summary>
    /// Re-applies the currently equipped gloves with hue 0 and costume masking on.
    /// </summary>
    public void EquipGloves()
    {
        var eq = EquipManager.Instance.GetEquipmentWithPart(Part.Gloves);
        MyPlayerChangedEquip(eq.id,0);
    }

    /// <summary>
    /// Slots that the costume does not set stay null. The partial build is given null hues.
    /// </summary>
    public void MyPlayerPreviewCostume(uint costumeId, bool showAll = false)
    {
        Appearance[] appearances = new Appearance[17];

        EquipManager.Instance.GetCostumeAppearances(costumeId, appearances);

        MyPlayerChanged(appearances, null);
    }

    /// <summary>
    /// Starts from the current full look and replaces the first slot whose part matches the costume
    /// piece. If no slot matches, the current look is rebuilt unchanged.
    /// </summary>
    public void MyPlayerPreviewCostumePart(uint partId)
    {
        Appearance[] appearances = new Appearance[17];
        float[] hues = new float[17];
        EquipManager.Instance.GetMyPlayerAppearances(appearances, hues);

        var newApp = EquipManager.Instance.GetCostumePartAppearance(partId);
        for (int i = 0; i < appearances.Length; ++i)
        {
            if (appearances[i] != null
                && appearances[i].part == newApp.part)
            {
                appearances[i] = newApp;
                break;
            }
        }

        MyPlayerChanged(appearances, null);
    }

    /// <summary>
    /// A partial build from an array. If any non-null slot is a jersey or shorts, both numbers are
    /// reprinted once and the loop stops.
    /// </summary>
    public void MyPlayerChanged(Appearance[] appearances,float[] hues)
    {
        _myBuild.Build(appearances, hues, Singleton<DataCenter>.Instance.male, false);
        _myPlayer = _myBuild.skeleton;

        for (int i = 0; i < appearances.Length; ++i)
        {
            if (appearances[i] == null)
            {
                continue;
            }

            if (appearances[i].part == Part.Jersey || appearances[i].part == Part.Shorts)
            {
                MyPlayerPrintNumber();
                break;
            }
        }
    }
    /// <summary>
    /// A partial build using oppMale. Unlike the local-player version, it does not reprint numbers.
    /// </summary>
    public void OppPlayerChanged(Appearance[] appearances,float[] hues)
    {
        _oppBuild.Build(appearances, hues, oppMale, false);
        _oppPlayer = _oppBuild.skeleton;
    }

    /// <summary>
    /// Resolves the id to equipment and then to an appearance, and rebuilds only that one slot.
    /// </summary>
    public void OppPlayerGlovesOrBallChanged(uint id)
    {
        _oppBuild.Build(new[] { EquipManager.Instance.GetAppearance(EquipManager.Instance.GetEquipment(id).appearanceId) }, null, oppMale, false);
        _oppPlayer = _oppBuild.skeleton;
    }

    /// <summary>
    /// 重置我的人物脸上的眼睛、嘴巴等东西
    /// </summary>
    public void MyPlayerHeadReset()
    {
        MyPlayerEyesReset();
        MyPlayerMouthReset();
        MyPlayerTattooReset();
    }

    /// <summary>
    /// Only EYES is handled. Any other string does nothing.
    /// </summary>
    public void MyPlayerHeadReset(string part)
    {
        switch (part)
        {
            case "EYES": MyPlayerEyesReset(); break;
        }
    }

    /// <summary>
    /// Eyes from an equipped costume take priority. Otherwise the base eyes in use are applied
    /// through MyPlayerChangedBaseAppearance, which checks the costume again.
    /// </summary>
    private void MyPlayerEyesReset()
    {
        var costumeProtoEyes = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(Part.Eyes);
        if (costumeProtoEyes != null)
        {
            MyPlayerChanged(costumeProtoEyes, 0);
        }
        else
        {
            Instance.MyPlayerChangedBaseAppearance(EquipManager.Instance.GetUsingBaseAppearance(Part.Eyes));
        }
    }

    /// <summary>
    /// The same priority as for the eyes: costume mouth first, otherwise the base mouth in use.
    /// </summary>
    private void MyPlayerMouthReset()
    {
        var costumeProtoMouth = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(Part.Mouth);
        if (costumeProtoMouth != null)
        {
            MyPlayerChanged(costumeProtoMouth, 0);
        }
        else
        {
            Instance.MyPlayerChangedBaseAppearance(EquipManager.Instance.GetUsingBaseAppearance(Part.Mouth));
        }
    }

    /// <summary>
    /// The same priority again: costume face tattoo first, otherwise the base tattoo in use.
    /// </summary>
    private void MyPlayerTattooReset()
    {
        var costumeProtoTatoo = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(Part.FaceTattoo);
        if (costumeProtoTatoo != null)
        {
            MyPlayerChanged(costumeProtoTatoo, 0);
        }
        else
        {
            Instance.MyPlayerChangedBaseAppearance(EquipManager.Instance.GetUsingBaseAppearance(Part.FaceTattoo));
        }
    }

    /// <summary>
    /// 重置对手脸上的眼睛、嘴巴等东西
    /// </summary>
    public void OppPlayerHeadReset()
    {
        // A full rebuild from the cached opp* inputs with gloves hidden. The head image is not
        // recaptured here.
        OppPlayer(oppEquipedCostume, oppEquipingDatas, oppBaseAppearance, oppEquipedJerseys, oppMale, false);
    }

    public void OppPlayerHeadReset(string part)
    {
        float[] hues = new float[17];
        // Recomputes the opponent's appearances from the cache only to read one texture. The model
        // itself is not rebuilt.
        var appearances = EquipManager.Instance.GetPlayerAppearances(hues, oppEquipedCostume, oppEquipingDatas,
            oppBaseAppearance, oppEquipedJerseys, oppMale);

        switch (part)
        {
            case "EYES":
                // Slot 9 is read as the eye appearance, and only its first texture path is loaded.
                OppPlayerChangeHeadTexture(HeadPart.Eye, ResourceManager.Instance.Load<Texture>(appearances[9].GetTextureResPath()[0]));
                break;
        }
    }

    public void MyPlayerChangeTexture(string part, Texture texture)
    {
        switch (part)
        {
            case "EYES":
                MyPlayerChangeHeadTexture(HeadPart.Eye, texture);
                break;
        }
    }

    /// <summary>
    /// EYES maps to the eye texture and HEAD to the skin texture. Any other string does nothing.
    /// </summary>
    public void OppPlayerChangeTexture(string part, Texture texture)
    {
        switch (part)
        {
            case "EYES":
                OppPlayerChangeHeadTexture(HeadPart.Eye, texture);
                break;
            case "HEAD":
                OppPlayerChangeHeadTexture(HeadPart.Skin, texture);
                break;
        }
    }

    /// <summary>
    /// Replaces the whole part's texture through the build, rather than through a head property
    /// block.
    /// </summary>
    private void MyPlayerChangeTexture(Part part, Texture texture)
    {
        _myBuild.ReplacePartTexture(part, texture);
    }

    private void OppPlayerChangeTexture(Part part, Texture texture)
    {
        _oppBuild.ReplacePartTexture(part, texture);
    }

    /// <summary>
    /// Overrides one head texture on the first renderer found under Dummy_head, using a
    /// MaterialPropertyBlock so the material asset itself is left unchanged. The block is read,
    /// changed and written back, which keeps any other overrides already set. A HeadPart not listed
    /// in the switch throws.
    /// </summary>
    private void OppPlayerChangeHeadTexture(HeadPart part, Texture texture)
    {
        var matBlock = new MaterialPropertyBlock();
        Transform _dummy = _oppPlayer.transform.FindChildRecursive("Dummy_head", false);
        var r = _dummy.GetComponentInChildren<Renderer>();

        r.GetPropertyBlock(matBlock);
        switch (part)
        {
            case HeadPart.Skin:
                matBlock.SetTexture("_MainTex", texture);
                break;
            case HeadPart.Eye:
                matBlock.SetTexture("_EyesTex", texture);
                break;
            case HeadPart.Mouth:
                matBlock.SetTexture("_MouthTex", texture);
                break;
            case HeadPart.Tattoo:
                matBlock.SetTexture("_TattooTex", texture);
                break;
            default:
                throw new ArgumentOutOfRangeException("part", part, null);
        }

        r.SetPropertyBlock(matBlock);
    }

    /// <summary>
    /// The local-player twin of OppPlayerChangeHeadTexture, working on _myPlayer.
    /// </summary>
    private void MyPlayerChangeHeadTexture(HeadPart part, Texture texture)
    {
        var matBlock = new MaterialPropertyBlock();
        Transform _dummy = _myPlayer.transform.FindChildRecursive("Dummy_head", false);
        var r = _dummy.GetComponentInChildren<Renderer>();

        r.GetPropertyBlock(matBlock);
        switch (part)
        {
            case HeadPart.Skin:
                matBlock.SetTexture("_MainTex", texture);
                break;
            case HeadPart.Eye:
                matBlock.SetTexture("_EyesTex", texture);
                break;
            case HeadPart.Mouth:
                matBlock.SetTexture("_MouthTex", texture);
                break;
            case HeadPart.Tattoo:
                matBlock.SetTexture("_TattooTex", texture);
                break;
            default:
                throw new ArgumentOutOfRangeException("part", part, null);
        }
        r.SetPropertyBlock(matBlock);
    }

    //调整我的或者对战玩家的手 table -> applaud or handshake
    public void SetDefaultHander(bool isMyPlayer)
    {
        // Gives the chosen player bare hands. It uses the first default glove model name for that
        // player's gender, and the texture name comes from the _MainTex property block on the
        // first child of the skin part's parent. Nothing changes if there is no default name or
        // the parent isn't found.
        if (isMyPlayer)
        {
            var str = Appearance.GetDefaultModelName(Part.Gloves, myMale);
            if (str != null && str.Length > 0)
            {
                var parentName = Appearance.GetParentName(Part.SkinColor);
                var _parent = _myPlayer.transform.FindNextLayerChild(parentName);
                if (_parent != null)
                {
                    var app = new Appearance();
                    app.part = Part.Gloves;
                    app.model = str[0];

                    var mb = new MaterialPropertyBlock();
                    var r = _parent.GetChild(0).GetComponent<Renderer>();
                    r.GetPropertyBlock(mb);
                    app.texture = mb.GetTexture("_MainTex").name;

                    _myBuild.ReplacePart(app, 0, false);
                }
            }
        }
        else
        {
            var str = Appearance.GetDefaultModelName(Part.Gloves, oppMale);
            if (str != null && str.Length > 0)
            {
                var parentName = Appearance.GetParentName(Part.SkinColor);
                var _parent = _oppPlayer.transform.FindNextLayerChild(parentName);
                if (_parent != null)
                {
                    var app = new Appearance();
                    app.part = Part.Gloves;
                    app.model = str[0];

                    var mb = new MaterialPropertyBlock();
                    var r = _parent.GetChild(0).GetComponent<Renderer>();
                    r.GetPropertyBlock(mb);
                    app.texture = mb.GetTexture("_MainTex").name;

                    _oppBuild.ReplacePart(app, 0, false);
                }
            }
        }
    }

    /// <summary>
    /// Sets up a round where the local player shoots. The local player gets bare hands. The
    /// opponent gets gloves in this order of priority: costume gloves, then equipped gloves with a
    /// nonzero id, then a fixed beginner glove, then the default gloves id. The local player's ball
    /// is then put in play.
    /// </summary>
    public void MyShootRound()
    {
        SetDefaultHander(true);

        if (oppEquipedCostume != null && EquipManager.Instance.CostumeCombinedPart(oppEquipedCostume, Part.Gloves))
        {
            OppPlayerChanged(new[] { EquipManager.Instance.CostumeCombinedPartAppearance(oppEquipedCostume, Part.Gloves) }, null);
        }
        else
        {
            if (oppEquipingDatas != null
                && EquipingDataHelper.GetEquipingData(oppEquipingDatas, Part.Gloves).id != 0)
            {
                OppPlayerGlovesOrBallChanged(EquipingDataHelper.GetEquipingData(oppEquipingDatas, Part.Gloves).id);
            }
            else
            {
                if (Singleton<Game>.Instance.IsBeginner)
                    OppPlayerChanged(new[] { new Appearance { part = Part.Gloves, model = "mesh_glovenormal", texture = "glove_normal" } }, null);
                else
                    OppPlayerGlovesOrBallChanged(EquipManager.Instance.GetDefaultGlovesId());
            }
        }
        BuildMyBall();
    }
    /// <summary>
    /// The costume ball takes priority over the ball equipped by part. Both cases replace the
    /// shared Ball's model.
    /// </summary>
    private void BuildMyBall()
    {
        var ballAppearance = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(Part.Ball);
        if (ballAppearance != null)
        {
            Ball.GetBall().ChangeModel(BuildBall(ballAppearance), true);
        }
        else
        {
            Ball.GetBall()
                .ChangeModel(
                    BuildBall(
                        EquipManager.Instance.GetEquipmentWithPart(Part.Ball).id), true);
        }
    }

    /// <summary>
    /// The mirror of MyShootRound. The opponent gets bare hands. The local player's gloves come
    /// from the costume first, then the fixed beginner glove, then the equipped gloves. The
    /// opponent's ball is then put in play.
    /// </summary>
    public void MyKeepRound()
    {
        SetDefaultHander(false);

        var appearance = EquipManager.Instance.GetEquipedCostumeCombinedAppearance(Part.Gloves);
        if (appearance != null)//myplayer has equiped costume
        {
            MyPlayerChanged(new[] { appearance }, null);
        }
        else
        {
            if (Singleton<Game>.Instance.IsBeginner)
                MyPlayerChanged(new[] { new Appearance { part = Part.Gloves, model = "mesh_glovenormal", texture = "glove_normal" } }, null);
            else
            {
                var id = EquipManager.Instance.GetEquipmentWithPart(Part.Gloves).id;
                MyPlayerChangedEquip(id, 0);
            }
        }
        BuildOppBall();
    }

    /// <summary>
    /// The opponent's costume ball comes first, then the equipped ball if its id is nonzero, and
    /// otherwise the default ball id.
    /// </summary>
    private void BuildOppBall()
    {
        if (oppEquipedCostume != null && EquipManager.Instance.CostumeCombinedPart(oppEquipedCostume, Part.Ball))
        {
            Ball.GetBall().ChangeModel(BuildBall(EquipManager.Instance.CostumeCombinedPartAppearance(oppEquipedCostume, Part.Ball)), true);
        }
        else
        {
            if (oppBaseAppearance != null
                && EquipingDataHelper.GetEquipingData(oppEquipingDatas, Part.Ball).id != 0)
            {
                Ball.GetBall().ChangeModel(BuildBall(EquipingDataHelper.GetEquipingData(oppEquipingDatas, Part.Ball).id), true);
            }
            else
            {
                Ball.GetBall().ChangeModel(BuildBall(EquipManager.Instance.GetDefaultBallId()), true);
            }
        }
    }

    /// <summary>
    /// These static materials load in the type initializer, so ResourceManager has to be usable
    /// before EntityGenerator is first touched.
    /// </summary>
    private static readonly Material transparentMat = ResourceManager.Instance.Load<Material>("CharacterCustomization/Player/Materials/mat_transparent");
    private static readonly Material transparentHeadMat = ResourceManager.Instance.Load<Material>("CharacterCustomization/Player/Materials/mat_headtransparent");

    /// <summary>
    /// These flags record whether each player currently wears transparent materials, so repeated
    /// requests are ignored.
    /// </summary>
    private bool isMyTransparent = false;
    private bool isOppTransparent = false;

    /// <summary>
    /// A value within 0.001 of 1 restores the opaque materials, and any other value switches to
    /// transparent ones. Each change happens only once per state. For example, 0.5 on an opaque
    /// player makes it transparent. A following call with 0.3 returns early and does not change the
    /// level.
    /// </summary>
    public void Transparentize(bool isMy, float transparent = 1)
    {
        var go = isMy ? _myPlayer : _oppPlayer;

        if (Mathf.Abs(transparent - 1) < 0.001)
        {
            if ((isMy && isMyTransparent) || (isOppTransparent && !isMy))
                Opaque(go);
            else
                return;
            if (isMy)
                isMyTransparent = false;
            else
                isOppTransparent = false;
        }
        else
        {
            if ((isMy && !isMyTransparent) || (!isOppTransparent && !isMy))
                Transparentize(go, transparent);
            else
                return;
            if (isMy)
                isMyTransparent = true;
            else
                isOppTransparent = true;
        }
    }

    /// <summary>
    /// Each renderer tag of go gets one entry in replacedMatDic, which holds a copy of that renderer's
    /// original material so Opaque can put it back. Renderers that share a tag share that single
    /// entry, and the entry is filled by the first renderer found with the tag. Renderers that are
    /// inactive at this point get no entry.
    /// </summary>
    private void Transparentize(GameObject go, float transparent)

    {
        foreach (var renderer in go.GetComponentsInChildren<Renderer>())
        {
            if (!renderer.gameObject.activeSelf) continue;
            Material mat;
            var tag = renderer.gameObject.tag;
            var key = go.GetInstanceID() + ":" + tag;
            if (replacedMatDic.TryGetValue(key, out mat))
            {
                renderer.material = mat;
            }
            else
            {
                Material transMat = null;
                if (tag.Equals("head"))
                {
                    // Head renderers get the head material, and the main, eye, mouth and tattoo
                    // textures are copied over so the face stays drawn. Other renderers only carry
                    // over their main texture.
                    transMat = new Material(transparentHeadMat);
                    transMat.mainTexture = renderer.material.mainTexture;
                    transMat.SetTexture("_EyesTex", renderer.material.GetTexture("_EyesTex"));
                    transMat.SetTexture("_MouthTex", renderer.material.GetTexture("_MouthTex"));
                    transMat.SetTexture("_TattooTex", renderer.material.GetTexture("_TattooTex"));
                }
                else
                {
                    transMat = new Material(transparentMat);
                    transMat.mainTexture = renderer.material.mainTexture;
                }
                transMat.SetFloat("_Transparent", transparent);

                // In Unity, reading renderer.material gives that renderer its own material
                // instance. A copy of it is stored so Opaque can restore it.
                var originMat = new Material(renderer.material);
                replacedMatDic.Add(key, originMat);

                renderer.material = transMat;
            }
        }
    }

    /// <summary>
    /// Restores each active renderer from replacedMatDic by tag and throws if a tag has no entry. A
    /// renderer that was inactive during Transparentize but is active now will make this throw. The
    /// dictionary is shared by both players, and only the entries of go are removed at the end.
    /// </summary>
    private void Opaque(GameObject go)
    {
        // Keys are collected during the loop and removed afterwards because renderers sharing a
        // tag share one key. Removing a key inside the loop would make the next renderer with that
        // tag throw.
        var usedKeys = new List<string>();
        foreach (var renderer in go.GetComponentsInChildren<Renderer>())
        {
            if (!renderer.gameObject.activeSelf) continue;
            Material mat;
            var tag = renderer.tag;
            var key = go.GetInstanceID() + ":" + tag;
            if (replacedMatDic.TryGetValue(key, out mat))
            {
                renderer.material = mat;
                usedKeys.Add(key);
            }
            else
            {
                throw new Exception("not found homologous material");
            }
        }
        // Only the stored materials of go are removed; the other player's entries are kept.
        foreach (var usedKey in usedKeys)
            replacedMatDic.Remove(usedKey);
    }

    /// <summary>
    /// Forwards the glow settings only after the local build exists.
    /// </summary>
    public void MyPlayerSetGlow(Color ramColor, float ramPower, float ramInstensity, float outLineSize)
    {
        if (_myBuild != null)
        {
            _myBuild.SetGlow(ramColor, ramPower, ramInstensity, outLineSize);
        }
    }

    /// <summary>
    /// Shader property ids are looked up once and reused on every tick.
    /// </summary>
    private static int ScanLineTexPropertyId = Shader.PropertyToID("_ScanLineTex");
    private static int ScanLineOffsetPropertyId = Shader.PropertyToID("_ScanLineOffset");
    /// <summary>
    /// Runs a 2-second flow-light effect for gloves, boots or the ball. Each tick adds f × 0.01 to
    /// the offset and sends offset + 0.6. For example, if the f values add up to 2, the last value
    /// sent is 0.62. Other parts do nothing.
    /// </summary>
    public void MyPlayerShowFlowLight(Part part)
    {
        if (_myBuild == null)
        {
            return;
        }
        float offset = 0;
        if (part == Part.Gloves || part == Part.Boots)
        {
            Timer.Register(2f, () => { _myBuild.CloseFlowLight(); }, null,
                f =>
                {
                    offset += f * 1.0f * 0.01f;
                    _myBuild.ShowFlowLight(offset + 0.6f, part);
                }, false, false, null);
        }
        else if (part == Part.Ball)
        {
            // The guard checks the tracked ball field, but the renderers that get animated come
            // from the shared Ball's model.
            if (ball == null)
                return;

            Timer.Register(2f, () =>
            {
                var renderers = Ball.GetBall().GetModel().GetComponentsInChildren<Renderer>();
                MaterialPropertyBlock mpb = new MaterialPropertyBlock();

                for (int i = 0; i < renderers.Length; i++)
                {
                    Renderer r = renderers[i];
                    // The block is reused across renderers, so it is cleared before each
                    // renderer's own block is read.
                    mpb.Clear();
                    r.GetPropertyBlock(mpb);
                    // When the timer finishes, the scan line texture is set to black on every ball
                    // renderer.
                    mpb.SetTexture(ScanLineTexPropertyId,Texture2D.blackTexture);
                    r.SetPropertyBlock(mpb);
                }
            }, null,
                f =>
                {
                    offset += f * 1.0f * 0.01f;
                    // The FlowLight texture is loaded again on each tick before being set on every
                    // ball renderer.
                    Texture tex = ResourceManager.Instance.Load<Texture>("FlowLight");
                    var renderers = Ball.GetBall().GetModel().GetComponentsInChildren<Renderer>();
                    MaterialPropertyBlock mpb = new MaterialPropertyBlock();

                    for (int i = 0; i < renderers.Length; i++)
                    {
                        Renderer r = renderers[i];
                        mpb.Clear();
                        r.GetPropertyBlock(mpb);
                        mpb.SetFloat(ScanLineOffsetPropertyId, offset + 0.6f);
                        mpb.SetTexture(ScanLineTexPropertyId, tex);
                        r.SetPropertyBlock(mpb);
                    }
                }, false, false, null);
        }
    }
    
    /// <summary>
    /// The backing field for Instance, set on first access.
    /// </summary>
    private static EntityGenerator _instance;
}
