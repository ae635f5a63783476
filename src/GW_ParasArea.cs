/*
 * Builds an in-game parameter editor from the items GameConfigurations returns, grouped by section
 * name: each section gets a jump button and a collapsible block of key/value rows inside a scroll
 * view. Row edits are written straight back through SetMyConfig, SaveFun persists them, and
 * Refresh reloads the inputs from stored values. A search box hides rows whose key does not
 * contain the typed text, case-insensitively. Every creation, filter or re-enable queues
 * RebuildLayout so the scroll content is measured again on the next frame. While the widget is
 * enabled the application state is Pause.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class GW_ParasArea : WidgetBase
{
    private Dictionary<string, object> parameter;
    ScrollRect parasAreaScrollView;

    Dictionary<string, Text> nameToHeader = new Dictionary<string, Text>();
    Dictionary<string, GameObject> nameToElement = new Dictionary<string, GameObject>();
    Dictionary<string, InputField> keyToValue = new Dictionary<string, InputField>();
    Dictionary<string, RectTransform> nameToConfigItemRect = new Dictionary<string, RectTransform>();

    Transform elementParent;
    Text elementName;
    InputField elementValue;
    InputField searchValue;
    Button saveBtn;
    Button backBtn;
    Button searchButton;
    GameObject element;


    List<ConfigItem> configs;
    List<IGrouping<string, ConfigItem>> groupItems;

    public override void Intial(params object[] paras)
    {
        // Returns at once when initial is already set, so rows and button listeners are not added
        // a second time.
        if (initial) return;
        base.Intial();


        parasAreaScrollView = transform.FindChildRecursive("parasAreaScrollView").GetComponent<ScrollRect>();
        searchValue = transform.FindChildRecursive("Search").GetComponent<InputField>();
        saveBtn = transform.FindChildRecursive("SaveButton").GetComponent<Button>();
        backBtn = transform.FindChildRecursive("BackButton").GetComponent<Button>();
        searchButton = transform.FindChildRecursive("SearchButton").GetComponent<Button>();

        parameter = GameConfigurations.Instance.GetMyParameters();

        saveBtn.onClick.AddListener(SaveFun);
        backBtn.onClick.AddListener(BackFun);

        configs = GameConfigurations.Instance.GetAllItems();
        // GroupBy yields each section name once, so the Add calls keyed by section in
        // FillGropuValue see no duplicate keys.
        groupItems = configs.GroupBy(c => c.SectionName).ToList();
        FillGropuValue();

        SearchFun();
    }

    void FillGropuValue()
    {
        RectTransform content = parasAreaScrollView.content;
        Transform btnParent = transform.FindChildRecursive("GroupHeaders");

        Camera uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);

        foreach (var item in groupItems)
        {
            // Items with an empty section name get no header and no rows.
            if (string.IsNullOrEmpty(item.Key)) continue;
            var configHeaderButton = Instantiate(ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_Button"));
            configHeaderButton.transform.SetParent(btnParent);
            configHeaderButton.transform.localScale = Vector3.one;
            configHeaderButton.transform.ResetZ();
            configHeaderButton.gameObject.SetActive(true);
            configHeaderButton.GetComponentInChildren<Text>().text = item.Key;

            var headerBarInstance = Instantiate(ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_ConfigGroup"));
            headerBarInstance.transform.SetParent(content);
            headerBarInstance.transform.localScale = Vector3.one;
            headerBarInstance.transform.ResetZ();
            headerBarInstance.gameObject.SetActive(true);

            Text header = headerBarInstance.transform.Find("Header").GetComponent<Text>();
            header.text = item.Key;
            Transform panel = headerBarInstance.transform.FindChildRecursive("Panel");

            if (!nameToHeader.ContainsKey(item.Key))
            {
                nameToHeader.Add(item.Key, header);
            }
            // This Add cannot meet a duplicate because group keys are distinct.
            nameToConfigItemRect.Add(item.Key, headerBarInstance.GetComponent<RectTransform>());

            configHeaderButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                // The section is read from the button's label at click time, so the handler relies
                // on that label still matching a key in nameToHeader.
                string sectionName = configHeaderButton.GetComponentInChildren<Text>().text;
                Vector2 pos = RectTransformUtility.WorldToScreenPoint(uiCamera, nameToHeader[sectionName].transform.position);
                Vector2 localPos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(content, pos, uiCamera, out localPos);

                float viewHeight = parasAreaScrollView.viewport.rect.height;
                float contentHeight = content.rect.height;
                // Turns the header's local y into a fraction of the scrollable range. For example,
                // with content height 2000, viewport 500 and localPos.y of -750, i is -0.5 and the
                // normalized position becomes 0.5.
                float i = localPos.y / (contentHeight - viewHeight);

                parasAreaScrollView.verticalNormalizedPosition = 1 + i;
            });

            foreach (var subItem in item)
            {
                if (!subItem.IsValidKey) continue;
                // nameToElement spans all sections, so a key repeated in any section is logged and
                // only its first row is built.
                if (nameToElement.ContainsKey(subItem.Key))
                {
                    Debug.LogError("配置文件里包含了两个：" + subItem.Key);
                    continue;
                }

                var element = Instantiate(ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_Element"));
                element.transform.SetParent(panel);
                element.transform.localScale = Vector3.one;
                element.transform.ResetZ();
                element.name = subItem.Key;

                // These fields are shared and overwritten on each loop pass.
                elementName = element.GetComponentInChildren<Text>();
                elementValue = element.GetComponentInChildren<InputField>();

                elementName.text = subItem.Key;
                // The text is set before the listener below is attached, so filling the row does
                // not call SetMyConfig.
                elementValue.text = subItem.Value.ToString();

                nameToElement.Add(subItem.Key, element);
                keyToValue.Add(subItem.Key, elementValue);


                elementValue.onValueChanged.AddListener(s =>
                {
                    // Looks the row's controls up again from the captured element, because by now
                    // the shared fields point at the last row built.
                    elementName = element.GetComponentInChildren<Text>();
                    elementValue = element.GetComponentInChildren<InputField>();

                    // The row's label text serves as the config key.
                    GameConfigurations.Instance.SetMyConfig(elementName.text, elementValue.text);
                });
            }
        }
        Refresh();
        StartCoroutine(RebuildLayout());
    }

    public void Refresh()
    {
        foreach (var item in keyToValue)
        {
            string str = GameConfigurations.Instance.GetMyConfig<string>(item.Key);
            if (str == null) continue;
            // Setting text fires the row's onValueChanged listener, which writes the same value
            // back through SetMyConfig; keys with no stored string keep their current text.
            item.Value.text = str;
        }
    }
    void BackFun()
    {
        Actived = false;
        // Hides the widget before player abilities are recalculated from the current parameters.
        Player.GetMyPlayer().RecalEnhancedAbiliteis();
    }
    void SaveFun()
    {
        GameConfigurations.Instance.SaveMyConfig();
        MessageBox.ShowAlertBox("Save Sucess","Hint");
    }

    public void OnEnable()
    {
        Refresh();
        // Each enable also reloads the inputs from stored config.
        PK2.Application.Instance.ApplicationState = PK2.ApplicationState.Pause;

        StartCoroutine(RebuildLayout());
    }
    public void OnDisable()
    {
        PK2.Application.Instance.ApplicationState = PK2.ApplicationState.Running;
    }

    IEnumerator RebuildLayout()
    {
        // Waits one frame so newly created or toggled rows are in place before the layout is
        // rebuilt.
        yield return null;
        LayoutRebuilder.ForceRebuildLayoutImmediate(parasAreaScrollView.content);
        foreach (var item in nameToConfigItemRect)
        {
            // Each section block is rebuilt on its own after the whole content.
            LayoutRebuilder.ForceRebuildLayoutImmediate(item.Value);
        }
    }

    /// <summary>
    /// Each call attaches one more listener to the search field.
    /// </summary>
    public void SearchFun()
    {
        searchValue.onValueChanged.AddListener(s =>
        {
            if (string.IsNullOrEmpty(searchValue.text))
            {
                foreach (var item in nameToElement)
                {
                    item.Value.SetActive(true);
                }
                StartCoroutine(RebuildLayout());
                return;
            }
            foreach (var item in nameToElement)
            {
                // Matching is a lowercase substring test on the key, so "spe" shows a row named
                // "MaxSpeed".
                if (item.Key.ToLower().Contains(searchValue.text.ToLower()))
                {
                    item.Value.SetActive(true);
                }
                else
                {
                    item.Value.SetActive(false);
                }
            }
            StartCoroutine(RebuildLayout());
        });
    }

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();

        // C closes the widget only while neither the search box nor any row input has focus, so
        // typing a "c" into a field does not close it.
        if (Input.GetKeyDown(KeyCode.C) && !searchValue.isFocused && !keyToValue.Values.Any(v => v.isFocused))
        {
            BackFun();
        }
    }

}
