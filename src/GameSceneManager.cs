/*
 * Handles scene-level visuals: it caches the logic scene, scatters pooled flag objects and
 * flash-light particle systems over spectator positions higher than 2, cycles random flash lights
 * on timers, and retextures the big flag and the shared flag material for a stadium. Spectator
 * positions are cached from SpectatorManager and cleared when a scene-switch message names a
 * different scene, so the next placement reads them again. Flags and lights live under one
 * FlagRoot object and are reused across calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Pk2Proto;
using SGF.Unity;

public class GameSceneManager : Singleton<GameSceneManager>, IGameMessageReceiver
{
    public enum SceneName
    {
        None,
        Start,
        Logic,
        GameDesign,
        Art01,
        Art02,
        Art03,
        Art04,
        Art05,
        Art06,
        Art07,
        Art08,
        Art09,
        Art10,
    }

    public List<Scene> GetAllScenes()
    {
        List<Scene> scenes = new List<Scene>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            Scene scene = SceneManager.GetSceneAt(i);
            scenes.Add(scene);
        }
        return scenes;
    }

    /// <summary>
    /// Filled on the first GetLogicScene call and reused afterwards.
    /// </summary>
    Scene? logicScene;
    
    public Scene GetLogicScene()
    {
        if (logicScene != null)
            return logicScene.Value;
        logicScene = SceneManager.GetSceneByName(Constants.LogicSceneName);
        return logicScene.Value;
    }
    
    /// <summary>
    /// Fills the cache from SpectatorManager only when it is empty; callers get the cached list
    /// itself, so positions they remove are gone for later calls until the list empties and is
    /// refilled.
    /// </summary>
    List<Vector3> GetAllDummyPos()
    {
        if (allDummyPos.Count == 0)
        {
            //创作场看台与游戏主场看台的点位配置表必须观察对应饿
            Vector3[] allPos = SpectatorManager.Instance.SpectatorPos;
            this.allDummyPos.AddRange(allPos);
        }
        return allDummyPos;
    }

    List<Vector3> allDummyPos = new List<Vector3>();

    /// <summary>
    /// Grows the light pool to at least count, places as many lights as suitable positions allow,
    /// then starts the flashing cycle.
    /// </summary>
    public void RandomPlaceFlashLight(int count)
    {
        if (flagRoot == null)
        {
            flagRoot = new GameObject("FlagRoot");
        }
        if (flashLights.Count < count)
        {
            int createNum = count - flashLights.Count;
            for (int i = 0; i < createNum; i++)
            {
                GameObject flagPrefab=ResourceManager.Instance.Load<GameObject>("Effects/package/shanguangdeng");
                GameObject flag = GameObject.Instantiate(flagPrefab) as GameObject;
                flag.transform.localScale = Vector3.one * 5.0f;
                flashLights.Add(flag.GetComponent<ParticleSystem>());
                flag.SetActive(false);
                flag.transform.SetParent(flagRoot.transform);
            }
        }

        List<Vector3> allPos = GetAllDummyPos();
        List<Vector3> placePos = new List<Vector3>();
        
        // Each draw removes the position from the shared cache, so the loop ends once count
        // positions are found or the cache runs dry; positions at height 2 or below are dropped.
        while (placePos.Count < count && allPos.Count > 0)
        {
            Vector3 randomPos = allPos.RandomGet();
            allPos.Remove(randomPos);
            if (!placePos.Contains(randomPos) && randomPos.y > 2)
            {
                placePos.Add(randomPos);
            }
        }
        
        // placePos never holds more than count entries and the pool has at least count lights, so
        // the index stays in range.
        for (int i = 0; i < placePos.Count; i++)
        {
            ParticleSystem lightPar = flashLights[i];
            lightPar.transform.position = placePos[i] + Vector3.up * 2;
        }

        OnShowFlashLight();
    }

    /// <summary>
    /// Picks a fifth of the pool at random, rounded down and possibly repeating, plays them, and
    /// stops them one second later. With fewer than five lights none are picked, yet the timer
    /// still runs, so the cycle goes on.
    /// </summary>
    void OnShowFlashLight()
    {
        if (flashLights.Count == 0)
            return;
        int selectNum = flashLights.Count / 5;
        List<ParticleSystem> selectedPar = new List<ParticleSystem>();
        while (selectNum > 0)
        {
            selectedPar.Add(flashLights.RandomGet());
            selectNum--;
        }

        foreach (var par in selectedPar)
        {
            if (par != null)
            {
                par.gameObject.SetActive(true);
                par.Play();
            }
            else Debug.LogError("null");
        }
        Timer.Register(1, () => CloseLight(selectedPar), isLooped: false);
    }

    void CloseLight(List<ParticleSystem> selectedPar)
    {
        foreach (var par in selectedPar)
        {
            if (par != null)
            {
                par.Stop();
            }
            else Debug.LogError("null");
        }
        // Schedules the next show, so OnShowFlashLight and CloseLight keep calling each other.
        Timer.Register(Random.Range(2, 3), () => OnShowFlashLight(), "FlashLight", isLooped: false);
    }

    List<GameObject> flags = new List<GameObject>();
    List<ParticleSystem> flashLights = new List<ParticleSystem>();
    Material bigFlagMaterial;
    GameObject flagRoot;
    static Material flagShareMaterial;

    /// <summary>
    /// Loads the flag prefab, caches the shared and big-flag materials, grows the pool to count,
    /// retextures for the entered stadium and places flags on random positions above height 2.
    /// </summary>
    public void RandomPlaceFlag(int count)
    {
        if (flagRoot == null)
        {
            flagRoot = new GameObject("FlagRoot");
        }
        GameObject flagPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/Flag");

        if (flagShareMaterial == null)
        {
            flagShareMaterial = flagPrefab.transform.FindChildRecursive("flag").GetComponent<Renderer>().sharedMaterial;
        }
        if (bigFlagMaterial == null)
        {
            bigFlagMaterial = GameObject.Find("BigFlag").GetComponent<Renderer>().material;
        }

        if (flags.Count < count)
        {
            int createNum = count - flags.Count;
            for (int i = 0; i < createNum; i++)
            {
                GameObject flag = GameObject.Instantiate(flagPrefab) as GameObject;
                flags.Add(flag);
                flag.SetActive(false);
                flag.transform.SetParent(flagRoot.transform);
            }
        }
        ReplaceTexture(DataCenter.Instance.enterStadiumId);
        List<Vector3> allPos = GetAllDummyPos();
        List<Vector3> placePos = new List<Vector3>();

        while (placePos.Count < count && allPos.Count > 0)
        {
            Vector3 randomPos = allPos.RandomGet();
            allPos.Remove(randomPos);
            if (!placePos.Contains(randomPos) && randomPos.y > 2)
            {
                placePos.Add(randomPos);
            }
        }
        int groupNum = 5;
        List<GameObject> groupFlag = new List<GameObject>();
        // Every fifth flag, and the last one, closes a group and hands the flags collected so far
        // to a coroutine.
        for (int i = 0; i < placePos.Count; i++)
        {
            Vector3 pos = placePos[i];
            flags[i].transform.position = pos;
            flags[i].gameObject.SetActive(false);
            groupFlag.Add(flags[i]);
            if ((i + 1) % groupNum == 0 || i == placePos.Count - 1)
            {
                // The group index is also the delay in seconds: with 12 positions, flags 0 to 4
                // appear at once (i 4 gives 0), 5 to 9 after 1 second and the last two after 2
                // seconds (i 11 gives 2).
                MonoHelper.StartCoroutine(EnableFlag(groupFlag, i / groupNum));
                groupFlag = new List<GameObject>();
            }
        }
    }

    System.Collections.IEnumerator EnableFlag(List<GameObject> group, int delay)
    {
        yield return new WaitForSeconds(delay);
        group.ForEach(g => g.gameObject.SetActive(true));//性能很差
    }
    /// <summary>
    /// On a scene switch the cached positions are dropped if the scene changed, and the last two
    /// characters of the new name are parsed as the stadium id; a name ending in 03 retextures for
    /// stadium 3.
    /// </summary>
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        switch (message.OpCode())
        {
            case (OPCODE_GAME.MsgSwitchScene):
                var opMessage = message as ClientInnerMsg;
                string preSceneName = opMessage.Get<string>("preSceneName");
                string sceneName = opMessage.Get<string>("nowSceneName");
                if (!preSceneName.Equals(sceneName))
                {
                    //场景不一样的时候，需要更换看台上的位置
                    allDummyPos.Clear();
                }

                string idFlag = sceneName.Substring(sceneName.Length - 2, 2);
                int worldId = int.Parse(idFlag);
                ReplaceTexture(worldId);
                break;
        }
    }



    /// <summary>
    /// First throws if no stadium has this id. The shared material is common to every flag
    /// instance, so one SetTexture retextures them all.
    /// </summary>
    public void ReplaceTexture(int stadiumId)
    {
        if (bigFlagMaterial == null)
        {
            bigFlagMaterial = GameObject.Find("BigFlag").GetComponent<Renderer>().material;
        }
        StadiumItem stadium = DataCenter.Instance.AllStadiumsData.Stadiums.First(o => o.Id == stadiumId);
		var newFlagTexture2D = ResourceManager.Instance.Load<Texture>("Flags/" + stadium.FlagTexture);
        bigFlagMaterial.SetTexture("_MainTex", newFlagTexture2D);
        if (flagShareMaterial == null && flags!=null && flags.Count>0)
        {
            flagShareMaterial = flags[0].GetComponentInChildren<Renderer>().sharedMaterial;
        }
        if (flagShareMaterial != null)
        {
            flagShareMaterial.SetTexture("_MainTex", newFlagTexture2D);
        }

    }

    /// <summary>
    /// Moves each root object of the art scene that is not tagged Tags.ArtObj into the logic scene.
    /// </summary>
    public void MoveCurrentArtObjToLoic()
    {
        Scene artScene = SceneManager.GetSceneByName(Constants.ArtSceneName);
        Scene logicScene = GetLogicScene();
        List<GameObject> gameObjects = new List<GameObject>();
        artScene.GetRootGameObjects(gameObjects);
        IEnumerable<GameObject> ArtObjs = gameObjects.Where(r => !r.CompareTag(Tags.ArtObj));
        foreach (var artObj in ArtObjs)
        {
            SceneManager.MoveGameObjectToScene(artObj, logicScene);
        }
    }

}
