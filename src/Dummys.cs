/*
 * Finds and caches Transforms of named anchor nodes placed in the loaded scenes. Initial maps each
 * DummyType to its node name by position, gathers every tagged search root across scenes and
 * pre-caches key anchors, so it must run before any lookup. GetDummyTransform searches a given
 * parent directly or, without one, the search roots in order and caches the first hit.
 * GetDummyByStr resolves text keys, entity types and dotted root.dummy paths onto these lookups,
 * and GetRootObject keeps its own refreshable list of scene root objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Dummy在策划的Dummy父节点名是"Dummy_"+Dummy的名称
/// </summary>
public class Dummys:Singleton<Dummys>
{
    public enum DummyType
    {
        CenterNet,
        GoalLine,
        DummyBall,
        DummyBody,
		DummyBoot,
        DummyGK,
        DummyGKFineshed00,
        DummyGlove,
        DummyGoalArea0,
        DummyGoalArea1,
        DummyHair,
        DummySkelHead,
        DummyNet,
        DummyPlayerIntoFight,
        DummyPlayerIntro1,
        DummyPlayerIntro2,
        DummyPlayerLose,
        DummyPlayerMainMenu,
        DummyPlayerMainMenu1,
        DummyPlayerWin,
        DummyShootGKSide,
        DummyShootL,
        DummyStFinished00,
        DummyTomato,
        DummyDownArrow,
        ChallengePlayer,
        Player1Pos,
        Player2Pos,
        Player3Pos,
        Player4Pos,
        DummyShoot1,
        DummyBall1,
        DummyShootCamera1,
        DummyShootGkSide1,
        DummyShoot2,
        DummyBall2,
        DummyShootCamera2,
        DummyShootGkSide2,
        DummyShoot3,
        DummyBall3,
        DummyShootCamera3,
        DummyShootGkSide3,
        DummyShoot4,
        DummyBall4,
        DummyShootCamera4,
        DummyShootGkSide4,
        DummyShoot5,
        DummyBall5,
        DummyShootCamera5,
        DummyShootGkSide5,
        DummyShoot6,
        DummyBall6,
        DummyShootCamera6,
        DummyShootGkSide6,
        DummyShoot7,
        DummyBall7,
        DummyShootCamera7,
        DummyShootGkSide7,
        DummyShoot8,
        DummyBall8,
        DummyShootCamera8,
        DummyShootGkSide8,
        DummyShoot9,
        DummyBall9,
        DummyShootCamera9,
        DummyShootGkSide9,
        DummyShoot10,
        DummyBall10,
        DummyShootCamera10,
        DummyShootGkSide10,
        DummyGoalNet,
        DummyShootCamera,
        DummyCenter,
        DummyPlayerWallLeft,
        DummyPlayerWallRight,
        DummyGoalAwardRegion,
        DummyKeeperCamera,
        DummyGoal,
        DummyCourt,
        DummyHand,
        DummyBallBottom,
        DummyDrinkHide,
        DummySkelBoot,
        DummyFanLeft,
        DummyFanRight,
        DummyEffectEmitter,
        Bip01LHand,
        Bip01RHand,
        Bip01LFoot,
        Bip01RFoot,
        GoalNetParent,
        DummyHead,
		DummyRToeNub,
        Dummy_GoalFireWork,
        Dummy_Bip01Spine1,
        Dummy_idle_ball,
        SkepHead,
	    DummyLeft,
        DummyRight,
	    DummyLeftIcon,
		DummyRightIcon,
        DunmLotteryColorBar,
        Dummy_OrdinarySparkPos,
        Dummy_GemSparkPos
    }

    //存放所有策划手调Dummys的父节点
    List<GameObject> allNeedSearchParent = null;
    //原始配置table表里面写的Dummy名字可能会带index之内的不合法符号，直接转换枚举会报错,而且策划Dummy父节点名是"Dummy_"+Dummy的名称,所以强制加Dummy节点的父节点名
    Dictionary<DummyType, string> dummyTypeToName = new Dictionary<DummyType, string>();
    /// <summary>
    /// Holds only lookups made without a parent; the first Transform found for a type is kept for
    /// the life of the singleton.
    /// </summary>
    Dictionary<DummyType, Transform> cachedTransform = new Dictionary<DummyType, Transform>();

    /// <summary>
    /// Root objects of all loaded scenes, filled by GetAllRootGameObjects and pruned of destroyed
    /// entries by GetRootObject.
    /// </summary>
    List<GameObject> gameObjects = new List<GameObject>(30);

    public void Initial()
    {
        // Entries are matched to DummyType by position, so this list must keep the enum's
        // declaration order, e.g. index 2, Dummy_ball, becomes DummyBall; names may repeat, such
        // as Bip01 R Hand for both DummyHand and Bip01RHand, because the keys are the enum values.
        List<string> allDummy = new List<string>()
        {
            "CenterNet",
            "GoalLine",
            "Dummy_ball",
            "Dummy_body",
		    "Dummy_boot",
            "Dummy_gk",
            "Dummy_gk_finished00",
            "Dummy_glove",
            "Dummy_goalarea_0",
            "Dummy_goalarea_1",
            "Dummy_hair",
            "DummySkelHead",
            "mesh_net_base11",
            "Dummy_player_into_fight",
            "Dummy_player_intro1",
            "Dummy_player_intro2",
            "Dummy_player_lose",
            "Dummy_player_main_menu",
            "Dummy_player_main_menu_1",
            "Dummy_player_win",
            "Dummy_shoot_gkside",
            "Dummy_shoot_l",
            "Dummy_st_finished00",
            "Dummy_tomato",
            "DummyDownArrow",
            "ChallengePlayer",
            "Player1Pos",
            "Player2Pos",
            "Player3Pos",
            "Player4Pos",
            "DummyShoot1",
            "DummyBall1",
            "DummyShootCamera1",
            "DummyShootGkSide1",
            "DummyShoot2",
            "DummyBall2",
            "DummyShootCamera2",
            "DummyShootGkSide2",
            "DummyShoot3",
            "DummyBall3",
            "DummyShootCamera3",
            "DummyShootGkSide3",
            "DummyShoot4",
            "DummyBall4",
            "DummyShootCamera4",
            "DummyShootGkSide4",
            "DummyShoot5",
            "DummyBall5",
            "DummyShootCamera5",
            "DummyShootGkSide5",
            "DummyShoot6",
            "DummyBall6",
            "DummyShootCamera6",
            "DummyShootGkSide6",
            "DummyShoot7",
            "DummyBall7",
            "DummyShootCamera7",
            "DummyShootGkSide7",
            "DummyShoot8",
            "DummyBall8",
            "DummyShootCamera8",
            "DummyShootGkSide8",
            "DummyShoot9",
            "DummyBall9",
            "DummyShootCamera9",
            "DummyShootGkSide9",
            "DummyShoot10",
            "DummyBall10",
            "DummyShootCamera10",
            "DummyShootGkSide10",
            "goalnet",
            "DummyShootCamera",
            "Dummy_centre",
            "DummyPlayerWallLeft",
            "DummyPlayerWallRight",
            "DummyGoalAwardRegion",
            "DummyKeeperCamera",
            "Goal",
            "Court",
            "Bip01 R Hand",
            "DummyBallBottom",
            "DummyDrinkHide",
            "Bip01 Footsteps",
            "DummyFanLeft",
            "DummyFanRight",
            "effect_emitter",
            "Bip01 L Hand",
            "Bip01 R Hand",
            "Bip01 L Foot",
            "Bip01 R Foot",
			"GoalNetParent",
			"Dummy_head",
			"Bip01 R Toe0Nub",
			"Dummy_GoalFireWork",
            "Bip01 Spine1",
            "Dummy_idle_ball",
            "Bip01 Head",
	        "Dummy_left",
            "Dummy_right",
            "Dummy_LeftIcon",
            "Dummy_RightIcon",
	        "Dummy_LotteryColorBar",
            "Dummy_OrdinarySparkPos",
            "Dummy_GemSparkPos"
        };
        for(int i = 0; i < allDummy.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so Initial can run only once per instance.
            dummyTypeToName.Add((DummyType)i, allDummy[i]);
        }

        // The search roots must exist before the pre-caching calls below, since uncached lookups
        // walk allNeedSearchParent.
        InitialSearchParent();

        //策划在多个场景命名相同的dummys，导致cached会覆盖掉正确的，这里提前缓存
        GetDummyTransform(DummyType.DummyBall1);
        GetDummyTransform(DummyType.DummyBall2);
        GetDummyTransform(DummyType.DummyBall3);
        GetDummyTransform(DummyType.DummyBall4);
        GetDummyTransform(DummyType.DummyBall5);
        GetDummyTransform(DummyType.DummyShoot1);
        GetDummyTransform(DummyType.DummyShoot2);
        GetDummyTransform(DummyType.DummyShoot3);
        GetDummyTransform(DummyType.DummyShoot4);
        GetDummyTransform(DummyType.DummyShoot5);
        GetDummyTransform(DummyType.DummyShootCamera1);
        GetDummyTransform(DummyType.DummyShootCamera2);
        GetDummyTransform(DummyType.DummyShootCamera3);
        GetDummyTransform(DummyType.DummyShootCamera4);
        GetDummyTransform(DummyType.DummyShootCamera5);
        GetDummyTransform(DummyType.DummyKeeperCamera);
        GetDummyTransform(DummyType.DummyGK);
    }

    //查找所有需要搜索的root节点
    void InitialSearchParent()
    {

        // Each loaded scene is made active in turn, so the last scene in the list is left active
        // when the loop ends.
        int sceneNums = SceneManager.sceneCount;
        allNeedSearchParent = new List<GameObject>();
        Scene artScene = default(Scene);
        for (int i = 0; i < sceneNums; i++)
        {
            Scene scene = SceneManager.GetSceneAt(i);
            //还是需要激活，并且active该场景，因为有游戏对象隐藏的情况
            SceneManager.SetActiveScene(scene);
            if (scene.name.Equals(Constants.ArtSceneName))
            {
                artScene = scene;
            }

            //查找策划摆放的场景物体,这些节点需要返回列表，加载伴随策划dummy的对象时，查找直接挂点需要搜索多个不同场景的父节点
            GameObject[] neddSearchDummy = GameObject.FindGameObjectsWithTag(Tags.NeedSearch);

            // FindGameObjectsWithTag returns only active objects, so roots hidden at this point
            // are not collected; the Contains check keeps a root from being added twice when the
            // tag query returns it again on a later pass.
            for(int j = 0; j < neddSearchDummy.Length; j++)
            {
                if (!allNeedSearchParent.Contains(neddSearchDummy[j]))
                {
                    allNeedSearchParent.Add(neddSearchDummy[j]);
                }
            }
        }

        //不知道为什么unity在goto命令运行后，这些场景的对象会被隐藏，此段代码直接将art场景物体激活//
        List<GameObject> goList = artScene.GetRootGameObjects().ToList();
        // These roots are activated after the tag search has already run, so tagged objects under
        // roots that were inactive during the search are not in allNeedSearchParent.
        goList.ForEach((t) =>
        {
            t.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// 查找含有特定tag 的根节点目录,只能通过transform查找，不能通过 "name -tag"的gameObject查找
    /// </summary>
    /// <param name="dummyType"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public Transform GetDummyTransform(DummyType dummyType, Transform parent = null)
    {
        // The cache is consulted only when no parent is passed; a parent always forces a fresh
        // search.
        if (cachedTransform.ContainsKey(dummyType) && parent == null)
        {
            return cachedTransform[dummyType];
        }

       // Indexing throws KeyNotFoundException for a type with no name, including any call before
       // Initial has filled the map.
       var dummyName = dummyTypeToName[dummyType];

        //有父节点直接查找
        if (parent != null)
        {
            // Results found under an explicit parent are returned without caching, so the same
            // dummy name under different parents gives each caller its own node.
            Transform tempCached = parent.FindChildRecursive(dummyName);
            return tempCached;
        }

        // Roots are tried in the order they were collected and the first match wins; a miss is not
        // cached, so it is searched again on the next call and returns null.
        foreach (var p in allNeedSearchParent)
        {
            var tempp = p.transform.FindChildRecursive(dummyName);
            if (tempp != null)
            {
                cachedTransform.Add(dummyType, tempp);
                return tempp;
            }
        }
        return null;


    }

    public Vector3 GetDummyCenterPos(DummyType dummyType, Transform parent)
    {
        var dummyName = dummyTypeToName[dummyType];
        var d = parent.FindChildRecursive(dummyName);
        // Uses the first Renderer under the dummy, including inactive ones, and returns the
        // world-space center of its bounds; the dummy and a Renderer under it must exist or this
        // throws.
        return d.GetComponentInChildren<Renderer>(true).bounds.center;
    }

    public GameObject GetRootObject(string name)
    {
        // Drops entries whose objects were destroyed, since Unity's overloaded equality treats
        // them as null.
        gameObjects.RemoveAll((g) => g == null);
        // SingleOrDefault throws if two roots share the name, so names looked up here must be
        // unique across loaded scenes.
        GameObject target = gameObjects.SingleOrDefault((g) => g.name.Equals(name));

        if (target != null)
        {
            return target;
        }

        // 如果在已经获取的集合中既然无法找到，那么重新刷新一下
        GetAllRootGameObjects();
        // 重新查找一下
        target = gameObjects.SingleOrDefault((g) => g.name.Equals(name));

        return target;
    }

    List<GameObject> GetAllRootGameObjects()
    {
        // Rebuilt from scratch each time by walking every loaded scene, inactive root objects
        // included.
        gameObjects.Clear();

        int count = SceneManager.sceneCount;

        for (int i = 0; i < count; i++)
        {
            var scene = SceneManager.GetSceneAt(i);
            gameObjects.AddRange(scene.GetRootGameObjects());
        }

        return gameObjects;
    }

    public Transform GetDummyByStr(string dummyStr, bool ignoreCase = true)
    {
        Transform result = null;
        // The four keywords match in any letter case because of ToLower, independently of
        // ignoreCase.
        switch (dummyStr.ToLower())
        {
            case "ball":
                result = Ball.GetBall().transform;
                break;
            case "myplayer":
                result = Player.GetMyPlayer().GetModel();
                break;
            case "oppplayer":
                result = Player.GetOppPlayer().GetModel();
                break;
            case "goal":
                result = Goal.GetGoal().transform;
                break;
        }

        if (result != null)
        {
            return result;
        }

        // A dotted key names a root then a dummy, e.g. X.DummyHead: if X parses as an Etype the
        // entity's transform is the root, otherwise the loaded scene root named X, and DummyHead
        // is then searched under it without caching; only the first two segments are read.
        if (dummyStr.Contains("."))
        {
            var str = dummyStr.Split(new char[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
            var rootName = str[0];
            var dummyName = str[1];

            Transform root = null;

            bool isType = true;
            // A successful parse is the test; the value is parsed again below once it is known to
            // be valid.
            try
            {
                Enum.Parse(typeof(Etype), rootName, ignoreCase);
            }
            catch (Exception e)
            {
                isType = false;
            }

            if (isType)
            {
                var eType = (Etype)(Enum.Parse(typeof(Etype), rootName, ignoreCase));
                var entity = EntityManager.Instance.GetEntity(eType);
                if (entity == null)
                {
                    return null;
                }
                root = entity.transform;
            }
            else
            {
                root = Singleton<Dummys>.Instance.GetRootObject(rootName).transform;
            }

            // Enum.Parse throws here if the part after the dot is not a DummyType name.
            var dummyType = (DummyType)Enum.Parse(typeof(DummyType), dummyName, ignoreCase);
            result = GetDummyTransform(dummyType, root);

        }
        else
        {
            // Without a dot the key is tried first as a DummyType, using the cached global search,
            // then as an Etype entity; a string matching neither yields null.
            bool isType = true;
            try
            {
                Enum.Parse(typeof(DummyType), dummyStr, ignoreCase);
            }
            catch (Exception e)
            {
                isType = false;
            }

            if (isType)
            {
                var dummyType = (DummyType)Enum.Parse(typeof(DummyType), dummyStr, ignoreCase);
                result = Singleton<Dummys>.Instance.GetDummyTransform(dummyType);

                return result;
            }

            if (!isType)
            {
                try
                {
                    Enum.Parse(typeof(Etype), dummyStr, ignoreCase);
                    isType = true;
                }
                catch (Exception e)
                {
                    isType = false;
                }
            }

            if (isType)
            {
                var eType = (Etype)(Enum.Parse(typeof(Etype), dummyStr, ignoreCase));
                // When the Etype parses but no such entity exists, control falls through and the
                // method returns null.
                if (EntityManager.Instance.GetEntity(eType) != null)
                {
                    return EntityManager.Instance.GetEntity(eType).transform;
                }
            }
            else
            {
                return null;
            }
        }
        return result;
    }
}
