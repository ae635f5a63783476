/*
 * Registers itself with SpectatorManager, then places a dummy root prefab under its own transform,
 * chosen by the art scene: Art01 and Art02 share root 1 and every other scene uses root 2. Load
 * then asks the manager to collect spectator types and passes Clear as the callback, which
 * destroys this object's children.
 */
using UnityEngine;

/// <summary>
/// 观众加载入口类
/// </summary>
public class SpectatorLoader : MonoBehaviour
{
    private string currentSceneName = string.Empty;

    private void Awake()
    {
        SpectatorManager.Instance.SetSpectatorLoader(this);
        currentSceneName = Constants.ArtSceneName;
        if (currentSceneName == "Art01" || currentSceneName == "Art02")
        {
            SwitchDummy1();
        }
        else
        {
            SwitchDummy2();
        }
        Load();
    }
    public void ReLoadDummy()
    {
        currentSceneName = Constants.ArtSceneName;
        if (currentSceneName == "Art01" || currentSceneName == "Art02")
        {
            SwitchDummy1();
        }
        else
        {
            SwitchDummy2();
        }
        Load();
    }
    /// <summary>
    /// The sceneName argument is not read. A reload happens only when Constants.ArtSceneName
    /// differs from the remembered scene and the change is not between Art01 and Art02, which use
    /// the same dummy. For example, Art01 to Art03 reloads, while Art01 to Art02 does nothing and
    /// the stored name stays Art01.
    /// </summary>
    public void ChangeScene(string sceneName)
    {
        if (Constants.ArtSceneName != currentSceneName)
        {
            if(!(Constants.ArtSceneName == "Art01" && currentSceneName == "Art02"))
            {
                if (!(Constants.ArtSceneName == "Art02" && currentSceneName == "Art01"))
                {
                    currentSceneName = Constants.ArtSceneName;
                    if (currentSceneName == "Art01" || currentSceneName == "Art02")
                    {
                        SwitchDummy1();
                    }
                    else
                    {
                        SwitchDummy2();
                    }
                    Load();
                }
            }
        }
    }

    private void Clear()
    {
        // Walks the children from last to first. Destroy removes each object at the end of the
        // frame, not immediately.
        for (int i = transform.childCount - 1; i >= 0; --i)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 暴露给外部的加载函数
    /// </summary>
    public void Load()
    {
        SpectatorManager.Instance.CollectAllSpectatorTypes(Clear);
    }

    /// <summary>
    /// 切换观众动态基础盘和场景资源保持一致
    /// </summary>
    private void SwitchDummy1()
    {
        GameObject dummyPrefab = ResourceManager.Instance.Load<GameObject>("SpectatorCustomization/spectatorDummyRoot1");
        Instantiate(dummyPrefab, transform, false);
    }
  
    private void SwitchDummy2()
    {
        GameObject dummyPrefab = ResourceManager.Instance.Load<GameObject>("SpectatorCustomization/spectatorDummyRoot2");
        Instantiate(dummyPrefab, transform, false);
    }
}
