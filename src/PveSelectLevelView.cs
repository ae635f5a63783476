/*
 * Builds the PVE level-selection screen once. After PveManager reports its configs loaded, Init
 * creates one panel prefab instance per level config under the scroll view's Content. It also
 * wires the back button to switch to the main view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PveSelectLevelView : MonoBehaviour
{
    private ScrollRect scrollRect;
    private Transform content;
    private List<PveLevelPanel> PveLevelPanels;
    private bool inited = false;

    private void Init()
    {
        if (inited)
        {
            return;
        }

        // If configs aren't loaded yet, inited stays false, so a later call can retry the build.
        if (!PveManager.ConfigInited)
        {
            return;
        }

        // The capacity equals the config count, because the loop below adds exactly one panel per
        // config.
        PveLevelPanels = new List<PveLevelPanel>(Singleton<PveManager>.Instance.PveLevelConfigs.Count);

        scrollRect = transform.FindChildRecursive("Scroll View").GetComponent<ScrollRect>();
        content = scrollRect.transform.FindChildRecursive("Content");
        
        var panelPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/Views/PVE/PveSelectLevelView_");

        for (int i = 0; i < Singleton<PveManager>.Instance.PveLevelConfigs.Count; i++)
        {
            GameObject panelObj = GameObject.Instantiate(panelPrefab, content);
            PveLevelPanel levelPanel =  panelObj.GetComponent<PveLevelPanel>();
            PveLevelPanels.Add(levelPanel);
        }
            

        inited = true;


       var  BackButton =  transform.FindChildRecursive("BackButton").GetComponent<Button>();
        // The listener is added only once, because the inited guard keeps Init from running again.
        BackButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        });
    }


    public void Show(uint levelId)
    {
        

        
    }
    
    
}
