/*
 * Manages the Unity UI under the scene object named "Canvas" as three layers: a view root holding
 * the current full-screen view, a global widget root for overlays, and a window root holding popup
 * windows grouped by view. Initial must run before anything else, because it finds the canvas,
 * builds the three roots and creates the CurrentVcs list that the other methods read. SwitchView
 * replaces the current view and can hand it to ObjectPool, OpenView hides it on viewStack, and
 * GoBack pops it again. Windows open and close through a shared list, with one modal block kept
 * under the newest blocking window. Messages and the fixed and render ticks are passed from here
 * to the current view's components, the widgets and the open windows.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;
using Pk2Proto;
using SGF.Unity;
using UnityEngine;

//界面管理类
public class ViewManager : Singleton<ViewManager>, IFixedUpdate, IRenderUpdate
{
    /// <summary>
    /// View ids whose objects SwitchView gives back to ObjectPool instead of destroying them; the
    /// list stays empty until NeedCacheView is set to true.
    /// </summary>
    private List<string> needCachedViews = new List<string>();
    private string _currentViewPath;
    /// <summary>
    /// Static so MainCanvas can expose it; it is assigned only in Initial.
    /// </summary>
    private static Transform canvas;
    private const string WinRootName = "WinRoot";

    private bool needCacheView = false;

    public static Transform MainCanvas
    {
        get { return canvas; }
    }

    public bool NeedCacheView
    {
        get
        {
            return needCacheView;
        }
        set
        {
            // Setting true clears the list and refills it with four fixed ids; setting false
            // leaves the list as it is, so ids already listed are still pooled.
            if (value)
            {
                needCachedViews.Clear();
                needCachedViews.Add("Equipment/PlayerShowView");
                needCachedViews.Add("GameCore/RoundPreviewView");
                needCachedViews.Add("GameCore/RoundResultView");
                needCachedViews.Add("GameCore/GameView6");
            }
            else
            {
                
            }

            needCacheView = value;
        }
    }
    /// <summary>
    /// Pairs a view id with its deactivated object while OpenView keeps it on viewStack, until
    /// GoBack reactivates it or ClearViewStack destroys it.
    /// </summary>
    private class ViewInfo
    {
        public string ViewId { get; set; }
        public GameObject ViewObj { get; set; }
    }
    /// <summary>
    /// Folder for the generic AddVCInCurrentView overload, which loads the prefab named after the
    /// component type.
    /// </summary>
    private const string vcBasePath = "UIPrefab/ViewComponet";

    /// <summary>
    /// Components of the current view plus any added with AddVCInCurrentView; they get messages and
    /// update ticks. It is null until Initial runs.
    /// </summary>
    public List<ViewComponetBase> CurrentVcs { get; set; }

    /// <summary>
    /// Each root is built only when its field is still null, so a second call does not duplicate
    /// them, but it finds the canvas again and replaces CurrentVcs with a new empty list.
    /// </summary>
    public void Initial()
    {
        canvas = GameObject.Find("Canvas").transform;
        CurrentVcs = new List<ViewComponetBase>();
        if (viewRoot == null)
        {
            //ViewRoot
            var objViewRootTemplete =
                ResourceManager.Instance.Load<GameObject>("UIPrefab/Views/ViewRoot");
            var objViewRoot = Object.Instantiate(objViewRootTemplete);
            objViewRoot.name = "ViewRoot";
            viewRoot = objViewRoot.GetComponent<RectTransform>();
            viewRoot.transform.SetParent(canvas);
            // Anchors 0..1 with zero offsets stretch the root over the whole canvas; scale and
            // position are reset because SetParent keeps the world transform by default.
            viewRoot.anchorMin = new Vector2(0, 0);
            viewRoot.anchorMax = new Vector2(1, 1);
            viewRoot.pivot = new Vector2(0.5f, 0.5f);
            viewRoot.offsetMin = new Vector2(0, 0);
            viewRoot.offsetMax = new Vector2(0, 0);
            viewRoot.localScale = Vector3.one;
            viewRoot.localPosition = Vector3.zero;
            // Roots are raised one after another, so after Initial the order from the back is
            // views, global widgets, windows.
            viewRoot.SetAsLastSibling();
        }

        if (globalWidgetsRoot == null)
        {
            var objGlobalWidgetRootTemplete =
                ResourceManager.Instance.Load<GameObject>("UIPrefab/GlobalWidget/GlobalWidgetRoot");
            var objGWR = Object.Instantiate(objGlobalWidgetRootTemplete);
            objGWR.name = "GlobalWidgetRoot";
            globalWidgetsRoot = objGWR.GetComponent<RectTransform>();
            globalWidgetsRoot.transform.SetParent(canvas);
            globalWidgetsRoot.anchorMin = new Vector2(0, 0);
            globalWidgetsRoot.anchorMax = new Vector2(1, 1);
            globalWidgetsRoot.pivot = new Vector2(0.5f, 0.5f);
            globalWidgetsRoot.offsetMin = new Vector2(0, 0);
            globalWidgetsRoot.offsetMax = new Vector2(0, 0);
            globalWidgetsRoot.localScale = Vector3.one;
            globalWidgetsRoot.localPosition = Vector3.zero;
            globalWidgetsRoot.SetAsLastSibling();
        }

        // Built last so the window root starts in front of the other two roots; OpenWindow raises
        // it again on each call.
        if (windowRoot == null)
        {
            var objWindowRootTemplete =
                ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/WinRoot");
            var objWinRoot = Object.Instantiate(objWindowRootTemplete);
            objWinRoot.name = WinRootName;
            windowRoot = objWinRoot.GetComponent<RectTransform>();
            windowRoot.transform.SetParent(canvas);
            windowRoot.anchorMin = new Vector2(0, 0);
            windowRoot.anchorMax = new Vector2(1, 1);
            windowRoot.pivot = new Vector2(0.5f, 0.5f);
            windowRoot.offsetMin = new Vector2(0, 0);
            windowRoot.offsetMax = new Vector2(0, 0);
            windowRoot.localScale = Vector3.one;
            windowRoot.localPosition = Vector3.zero;
            windowRoot.SetAsLastSibling();
        }
    }

    private const string globalwidgetPath = "UIPrefab/GlobalWidget/";
    private RectTransform globalWidgetsRoot;

    /// <summary>
    /// Id of the last widget shown; CloseWidget empties it whichever id it closes.
    /// </summary>
    public string CurrentWidgetID;

    /// <summary>
    /// For each widget id, every component in its instantiated prefab. A widget is instantiated
    /// once and afterwards only switched on and off through Actived.
    /// </summary>
    private Dictionary<string, List<ViewComponetBase>> widgets = new Dictionary<string, List<ViewComponetBase>>();

    //测试入口
    public void LoadWidget(string id)
    {
        // The net effect is that the widget is instantiated and initialized once, then left
        // inactive with CurrentWidgetID empty.
        ShowWidget(id);
        CloseWidget(id);
    }

    /// <summary>
    /// Climbs from the first component of the widget to the ancestor whose parent has the global
    /// root's name, which is the widget's top object. Returns null for an unknown id. The id's list
    /// must hold at least one component, and that component must sit under the global root.
    /// </summary>
    public Transform GetWidget(string id)
    {
        if (widgets.ContainsKey(id))
        {
            var temp = widgets[id][0].transform;
            while (!temp.parent.name.Equals(globalWidgetsRoot.name))
            {
                temp = temp.parent;
            }

            return temp;
        }

        return null;
    }

    public void ShowWidget(string id)
    {
        CurrentWidgetID = id;
        // Raises the widget layer so widgets draw in front of views and windows.
        globalWidgetsRoot.SetAsLastSibling();
        if (widgets.ContainsKey(id))
        {
            // Known id: the components are reactivated, the widget's top object (found by parent
            // reference this time) goes to the front, and each component gets OnResumeFromPool
            // instead of a second Intial.
            widgets[id].ForEach(g => { g.Actived = true; });
            var tempRoot = widgets[id][0].transform;
            while (tempRoot.parent != globalWidgetsRoot)
            {
                tempRoot = tempRoot.parent;
            }

            tempRoot.SetAsLastSibling();
            foreach (var item in widgets[id])
            {
                item.OnResumeFromPool();
            }
        }
        else
        {
            // New id: the prefab path is globalwidgetPath plus the id, so "Shop" would load
            // "UIPrefab/GlobalWidget/Shop".
            var widgetPrefab = ResourceManager.Instance.Load<GameObject>(globalwidgetPath + id);
            var currentWidget = GameObject.Instantiate(widgetPrefab);
            // Passing true also collects components on inactive children, so all of them get
            // Intial and later messages.
            var vcs = currentWidget.GetComponentsInChildren<ViewComponetBase>(true);
            var rect = currentWidget.GetComponent<RectTransform>();
            rect.transform.SetParent(globalWidgetsRoot);
            rect.transform.localPosition = Vector3.zero;
            rect.anchorMin = new Vector2(0, 0);
            rect.anchorMax = new Vector2(1, 1);
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.offsetMin = new Vector2(0, 0);
            rect.offsetMax = new Vector2(0, 0);
            rect.localScale = Vector3.one;
            
            for (int i = 0; i < vcs.Length; i++)
            {
                vcs[i].Intial();
            }

            var list = new List<ViewComponetBase>();
            list.AddRange(vcs);
            // Registering the id sends every later ShowWidget for it down the cached branch above.
            widgets.Add(id, list);
            currentWidget.transform.SetAsLastSibling();
        }

        // Both branches end here, so every component of the widget is active when the method
        // returns.
        var widget = widgets[id];
        for (int i = 0; i < widget.Count; i++)
        {
            widget[i].Actived = true;
        }
    }

    /// <summary>
    /// Only sets Actived to false; the objects and the dictionary entry stay, so the next
    /// ShowWidget reuses them.
    /// </summary>
    public void CloseWidget(string id)
    {
        if (widgets.ContainsKey(id))
        {
            var widget = widgets[id];
            for (var i = 0; i < widget.Count; i++)
            {
                widget[i].Actived = false;
            }
        }

        CurrentWidgetID = string.Empty;
    }

    /// <summary>
    /// Without a parent the new object goes under the current view (first child of viewRoot) and is
    /// stretched over it; with a parent only scale and local position are reset. Every component in
    /// the new hierarchy is appended to CurrentVcs and initialized with paras. It returns the first
    /// active T found in that hierarchy, or null when there is none.
    /// </summary>
    public T AddVCInCurrentView<T>(string parefabPath, Transform parent = null, params object[] paras)
        where T : ViewComponetBase
    {
        var newVCTemplete = ResourceManager.Instance.Load<GameObject>(parefabPath);
        var newVc2 = GameObject.Instantiate(newVCTemplete);
        if (parent == null)
        {
            // A view must already be loaded, because GetChild(0) throws when viewRoot has no
            // children.
            newVc2.transform.SetParent(viewRoot.transform.GetChild(0));
            var rect1 = newVc2.GetComponent<RectTransform>();
            rect1.anchorMin = new Vector2(0, 0);
            rect1.anchorMax = new Vector2(1, 1);
            rect1.pivot = new Vector2(0.5f, 0.5f);
            rect1.offsetMin = new Vector2(0, 0);
            rect1.offsetMax = new Vector2(0, 0);
            rect1.localScale = Vector3.one;
            newVc2.SetActive(true);
            rect1.position = new Vector3(0, 0, 0);
            // Setting localPosition after position is what finally places it at the parent's
            // origin.
            rect1.localPosition = Vector3.zero;
        }
        else
        {
            newVc2.transform.SetParent(parent);
            var rectTransform = newVc2.GetComponent<RectTransform>();
            rectTransform.localScale = Vector3.one;
            rectTransform.localPosition = Vector3.zero;
        }

        var vcs2 = newVc2.GetComponentsInChildren<ViewComponetBase>(true).ToList();
        CurrentVcs.AddRange(vcs2.ToArray());
        for (int i = 0; i < vcs2.Count; i++)
        {
            vcs2[i].Intial(paras);
        }

        return newVc2.GetComponentInChildren<T>();
    }

    /// <summary>
    /// Same steps as the overload above, but the prefab is loaded straight from Resources at
    /// vcBasePath combined with the type name, so the prefab has to be named exactly like the
    /// class. For example, DispatchMsg calls it with T = VC_Login and paras = { true }, which loads
    /// VC_Login from that folder and passes true to every Intial.
    /// </summary>
    public T AddVCInCurrentView<T>(Transform parent = null, params object[] paras) where T : ViewComponetBase
    {
        var newVCTemplete =
            Resources.Load<GameObject>(Path.Combine(vcBasePath, typeof(T).Name));
        var newVc2 = GameObject.Instantiate(newVCTemplete);
        if (parent == null)
        {
            newVc2.transform.SetParent(viewRoot.transform.GetChild(0));
            var rect1 = newVc2.GetComponent<RectTransform>();
            rect1.anchorMin = new Vector2(0, 0);
            rect1.anchorMax = new Vector2(1, 1);
            rect1.pivot = new Vector2(0.5f, 0.5f);
            rect1.offsetMin = new Vector2(0, 0);
            rect1.offsetMax = new Vector2(0, 0);
            rect1.localScale = Vector3.one;
            newVc2.SetActive(true);
            rect1.position = new Vector3(0, 0, 0);
            rect1.localPosition = Vector3.zero;
        }
        else
        {
            newVc2.transform.SetParent(parent);
            var rectTransform = newVc2.GetComponent<RectTransform>();
            rectTransform.localScale = Vector3.one;
            rectTransform.localPosition = Vector3.zero;
        }

        var vcs2 = newVc2.GetComponentsInChildren<ViewComponetBase>(true).ToList();
        CurrentVcs.AddRange(vcs2.ToArray());
        for (int i = 0; i < vcs2.Count; i++)
        {
            vcs2[i].Intial(paras);
        }

        return newVc2.GetComponentInChildren<T>();
    }

    public int windowsCount
    {
        get { return windows.Count; }
    }

    /// <summary>
    /// Looks only at the windows list, so a window hidden by OpenView is not reported as open until
    /// GoBack restores its view.
    /// </summary>
    public bool IsWindowOpen(string winid)
    {
        return windows.Any(w => w.WindowId == winid);
    }

    /// <summary>
    /// Only unregisters the component: no OnLeave is called and the object is not destroyed.
    /// </summary>
    public void CurrentVcsRemove(ViewComponetBase viewComponet)
    {
        CurrentVcs.Remove(viewComponet);
    }

    /// <summary>
    /// OnLeave runs before the component is unregistered, and Object.Destroy takes effect at the
    /// end of the frame.
    /// </summary>
    public void DestroyViewComponet(ViewComponetBase viewComponet)
    {
        viewComponet.OnLeave();
        CurrentVcs.Remove(viewComponet);
        Object.Destroy(viewComponet.gameObject);
    }

    /// <summary>
    /// The same three steps delayed by one frame; it does something only when run as a coroutine.
    /// </summary>
    IEnumerator DeleteOnNextFrame(ViewComponetBase viewComponet)
    {
        yield return null;
        viewComponet.OnLeave();
        CurrentVcs.Remove(viewComponet);
        Object.Destroy(viewComponet.gameObject);
    }

    /// <summary>
    /// Matches the exact runtime type, so subclasses of T are left alone. The matches are copied
    /// with ToList first, because DestroyViewComponet removes items from CurrentVcs while the loop
    /// runs.
    /// </summary>
    public void DestroyViewComponet<T>(System.Predicate<ViewComponetBase> needDelted = null) where T : ViewComponetBase
    {
        if (needDelted == null)
        {
            var needDeletedVcs = CurrentVcs.Where(v => v.GetType() == typeof(T)).ToList();
            for (int i = 0; i < needDeletedVcs.Count(); i++)
            {
                DestroyViewComponet(needDeletedVcs[i]);
            }
        }
        else
        {
            var needDeletedVcs = CurrentVcs.Where(v => v.GetType() == typeof(T) && needDelted(v)).ToList();
            for (int i = 0; i < needDeletedVcs.Count(); i++)
            {
                DestroyViewComponet(needDeletedVcs[i]);
            }
        }
    }

    /// <summary>
    /// View id relative to UIPrefab/Views, such as "Main/MainView".
    /// </summary>
    public string CurrentViewID { get; set; }

    /// <summary>
    /// For "Main/MainView" this gives "MainView", the name used both for the view object and for
    /// its window container under windowRoot.
    /// </summary>
    public string CurrentViewName
    {
        get { return Path.GetFileName(CurrentViewID); }
    }

    public string PreViewId
    {
        get { return preViewid; }
    }

    /// <summary>
    /// For "GameCore/GameView6" this gives "UIPrefab/Views/GameCore/GameView6", which is also the
    /// key for the view in ObjectPool.
    /// </summary>
    private string ViewIdToViewPrefabPath(string viewId)
    {
        return "UIPrefab/Views/" + viewId;
    }

    private string preViewid;
    private RectTransform viewRoot;
    private RectTransform windowRoot;
    /// <summary>
    /// Views hidden by OpenView, newest on top; GoBack pops them and ClearViewStack destroys them.
    /// </summary>
    private Stack<ViewInfo> viewStack = new Stack<ViewInfo>();

    /// <summary>
    /// Replaces the current view without stacking it, so GoBack cannot return to it.
    /// </summary>
    public void SwitchView(string viewId, params object[] paras)
    {
        // Going to the main view destroys every stacked view, so GoBack has nothing to return to
        // afterwards.
        if (viewId == "Main/MainView")
        {
            ClearViewStack();
        }

        CloseAllWindow();

        // The old view is destroyed, after OnLeave on its components, only when it has registered
        // components and its id is not in needCachedViews. Otherwise, if a view exists, its
        // components get OnReleaseToPool and the object is pushed to the pool under its prefab
        // path.
        if (CurrentVcs.Count > 0 && !needCachedViews.Contains(CurrentViewID))
        {
            if (CurrentVcs != null && CurrentVcs.Count > 0)
            {
                for (var i = 0; i < CurrentVcs.Count; ++i)
                {
                    CurrentVcs[i].OnLeave();
                }
            }

            var go = viewRoot.GetChild(0).transform;
            Object.Destroy(go.gameObject);
        }
        else
        {
            if (viewRoot.childCount > 0)
            {
                var go = viewRoot.GetChild(0).gameObject;
                // CurrentVcs可能为空
                if (CurrentVcs != null && CurrentVcs.Count > 0)
                {
                    for (var i = 0; i < CurrentVcs.Count; ++i)
                    {
                        CurrentVcs[i].OnReleaseToPool();
                    }
                }

                Singleton<ObjectPool>.Instance.Push(ViewIdToViewPrefabPath(CurrentViewID), go);
            }
        }

        CurrentVcs.Clear();
        // Only SwitchView updates preViewid; OpenView and GoBack leave it unchanged.
        preViewid = CurrentViewID;
        CurrentViewID = viewId;
        bool isCached;
        // isCached tells whether the object came from the pool; it decides below between Intial
        // and OnResumeFromPool.
        var go_ = LoadIntoCanvas(viewId, out isCached);
        go_.transform.SetAsFirstSibling();
        var vcs = go_.GetComponentsInChildren<ViewComponetBase>(true);
        CurrentVcs.AddRange(vcs);

        var tempList = new List<ViewComponetBase>();
        var initList = new List<ViewComponetBase>();
        //分流
        for (var i = 0; i < vcs.Length; ++i)
        {
            // Guide components are kept only for a beginner whose guide is not over, when the
            // component needs init and local testing is off; other components are kept when
            // NeedInitial is set. For example, with IsBeginner false every guide component is
            // dropped.
            if (vcs[i] != null)
            {
                // IsSubclassOf is strict, so a component whose type is exactly
                // ViewComponetGuideBase takes the non-guide branch.
                if (vcs[i].GetType().IsSubclassOf(typeof(ViewComponetGuideBase)))
                {
                    var temp = vcs[i] as ViewComponetGuideBase;
                    if (Singleton<Game>.Instance.IsBeginner && !temp.GuideOver && temp.NeedInitial && !Constants.LocalTest)
                    {
                        initList.Add(vcs[i]);
                    }
                    else
                    {
                        tempList.Add(temp);
                    }
                }
                else
                {
                    if (vcs[i].NeedInitial)
                    {
                        initList.Add(vcs[i]);
                    }
                    else
                    {
                        tempList.Add(vcs[i]);
                    }
                }
            }
        }

        // Components that are dropped are unregistered first and then their whole GameObjects are
        // destroyed, taking along any other components on those objects.
        if (tempList.Count > 0)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                CurrentVcs.Remove(tempList[i]);
            }

            for (int i = 0; i < tempList.Count; i++)
            {
                Object.Destroy(tempList[i].gameObject);
            }
        }

        for (int i = 0; i < initList.Count; i++)
        {
            // A fresh object gets Intial(paras), while one reused from the pool gets
            // OnResumeFromPool(paras).
            if (!isCached)
            {
                initList[i].Intial(paras);
            }
            else
            {
                initList[i].OnResumeFromPool(paras);
            }
        }

        // Sent after the new view is ready; OpenView and GoBack do not send it.
        var v = new ClientInnerMsg(OPCODE_GAME.MsgViewSwitched);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(v);
    }

    public List<Transform> GetAllView()
    {
        return viewRoot.GetChilds();
    }

    /// <summary>
    /// Child 0 is the current view because each loaded or restored view is made the first sibling;
    /// it throws when no view is loaded.
    /// </summary>
    public Transform GetCurrentView
    {
        get { return viewRoot.GetChild(0); }
    }

    /// <summary>
    /// Hides the current view on viewStack instead of destroying it, so GoBack can restore it with
    /// its state.
    /// </summary>
    public void OpenView(string viewId, params object[] paras)
    {
        if (viewId == "Main/MainView")
        {
            ClearViewStack();
        }

        // The current view's windows are hidden with their container, and the list is cleared
        // without OnClose, so those windows survive until GoBack shows them again.
        var oldView = windowRoot.Find(CurrentViewName);
        if (oldView != null)
        {
            oldView.gameObject.SetActive(false);
        }

        windows.Clear();

        if (viewRoot.childCount > 0)
        {
            var go = viewRoot.GetChild(0).gameObject;
            go.SetActive(false);
            viewStack.Push(new ViewInfo()
            {
                ViewId = CurrentViewID,
                ViewObj = go
            });
        }

        CurrentVcs.Clear();
        // CurrentViewID changes here but preViewid does not.
        CurrentViewID = viewId;
        bool isCached;
        var go_ = LoadIntoCanvas(viewId, out isCached);
        go_.transform.SetAsFirstSibling();
        var vcs = go_.GetComponentsInChildren<ViewComponetBase>(true);
        CurrentVcs.AddRange(vcs);

        var tempList = new List<ViewComponetBase>();
        var initList = new List<ViewComponetBase>();
        //分流

        for (var i = 0; i < vcs.Length; ++i)
        {
            if (vcs[i] != null)
            {
                if (vcs[i].GetType().IsSubclassOf(typeof(ViewComponetGuideBase)))
                {
                    var temp = vcs[i] as ViewComponetGuideBase;
                    if (Singleton<Game>.Instance.IsBeginner && !temp.GuideOver && temp.NeedInitial && !Constants.LocalTest)
                    {
                        initList.Add(vcs[i]);
                    }
                    else
                    {
                        tempList.Add(temp);
                    }
                }
                else
                {
                    if (vcs[i].NeedInitial)
                    {
                        initList.Add(vcs[i]);
                    }
                    else
                    {
                        tempList.Add(vcs[i]);
                    }
                }
            }
        }

        if (tempList.Count > 0)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                CurrentVcs.Remove(tempList[i]);
            }

            for (int i = 0; i < tempList.Count; i++)
            {
                Object.Destroy(tempList[i].gameObject);
            }
        }

        for (int i = 0; i < initList.Count; i++)
        {
            if (!isCached)
            {
                initList[i].Intial(paras);
            }
            else
            {
                // Unlike SwitchView, pooled components resume here without paras.
                initList[i].OnResumeFromPool();
            }
        }
    }

    /// <summary>
    /// Does nothing when no view was stacked by OpenView.
    /// </summary>
    public void GoBack(params object[] paras)
    {
        if (viewStack.Count <= 0)
        {
            return;
        }

        CloseAllWindow();
        // CurrentVcs可能为空
        if (CurrentVcs != null && CurrentVcs.Count > 0)
        {
            for (var i = 0; i < CurrentVcs.Count; ++i)
            {
                CurrentVcs[i].OnLeave();
            }
        }

        // The view being left is destroyed, not pooled, even if its id is in needCachedViews.
        var go = viewRoot.GetChild(0).transform;
        Object.Destroy(go.gameObject);
        var viewInfo = viewStack.Pop();
        viewInfo.ViewObj.SetActive(true);
        viewInfo.ViewObj.transform.SetAsFirstSibling();
        CurrentVcs.Clear();
        // CurrentVcs is rebuilt from every component left in the restored view, inactive ones
        // included; the components dropped when it was opened were already destroyed.
        var vcs = viewInfo.ViewObj.GetComponentsInChildren<ViewComponetBase>(true);
        CurrentVcs.AddRange(vcs);
        foreach (var vc in CurrentVcs)
        {
            vc.OnBack(paras);
        }

        CurrentViewID = viewInfo.ViewId;
        // Shows the restored view's window container again and takes all windows under it,
        // inactive ones included, as the open windows.
        var newView = windowRoot.Find(CurrentViewName);
        if (newView != null)
        {
            newView.gameObject.SetActive(true);
            windows = newView.GetComponentsInChildren<UIWindowBase>(true).ToList();
        }
    }

    /// <summary>
    /// Destroys every stacked view object and empties the stack.
    /// </summary>
    private void ClearViewStack()
    {
        foreach (var viewInfo in viewStack)
        {
            Object.Destroy(viewInfo.ViewObj);
        }

        viewStack.Clear();
    }

    private UIWindowBlock _windowEmptyBlock;

    /// <summary>
    /// Created on first use from its prefab; RefreshBlock reparents it under whichever window
    /// container needs it.
    /// </summary>
    private UIWindowBlock uiWindowBlock
    {
        get
        {
            if (_windowEmptyBlock == null)
            {
                var temp = Object.Instantiate(ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/UIWindowEmptyBlock"));
                _windowEmptyBlock = temp.GetComponent<UIWindowBlock>();
            }

            return _windowEmptyBlock;
        }
    }

    /// <summary>
    /// Windows live in a container named after the current view under windowRoot. The container is
    /// created from the ViewRoot prefab when missing. Returns null when the prefab cannot be loaded
    /// or has no UIWindowBase; in both cases the windows list is not changed.
    /// </summary>
    public UIWindowBase OpenWindow(string windowId, bool closeOther = true, params object[] paras)
    {
        windowRoot.SetAsLastSibling();
        // Only one instance per id: an open window with the same id is closed before the new one
        // is made.
        if (windows.Any(w => w.WindowId == windowId))
        {
            CloseWindow(windowId);
        }

        var windowRootParent = windowRoot.Find(CurrentViewName);
        if (windowRootParent == null)
        {
            var go = ResourceManager.Instance.Load<GameObject>("UIPrefab/Views/ViewRoot");
            var ds = GameObject.Instantiate(go, windowRoot);
            ds.name = CurrentViewName;
            var rect1 = ds.GetComponent<RectTransform>();
            rect1.anchorMin = new Vector2(0, 0);
            rect1.anchorMax = new Vector2(1, 1);
            rect1.pivot = new Vector2(0.5f, 0.5f);
            rect1.offsetMin = new Vector2(0, 0);
            rect1.offsetMax = new Vector2(0, 0);
            rect1.localScale = Vector3.one;
            rect1.localPosition = Vector3.zero;
            windowRootParent = ds.transform;
        }

        if (!windowRootParent.gameObject.activeSelf)
        {
            windowRootParent.gameObject.SetActive(true);
        }

        var windowPath = "UIPrefab/Window/" + windowId;
        var windowPrefab = ResourceManager.Instance.Load<GameObject>(windowPath);
        if (windowPrefab == null)
        {
            return null;
        }

        var win = Object.Instantiate(windowPrefab, windowRootParent);
        win.gameObject.SetActive(true);
        var window = win.GetComponent<UIWindowBase>();
        if (window == null)
        {
            return null;
        }

        window.WinParent = windowRootParent.GetComponent<RectTransform>();
        window.WindowId = windowId;
        if (closeOther)
        {
            // CloseWindow removes the entry from windows, which shifts the next entry into slot i,
            // so --i makes the loop check that slot again.
            for (int i = 0; i < windows.Count; ++i)
            {
                var tempWindow = windows[i];
                if (tempWindow.WindowId != windowId)
                {
                    CloseWindow(tempWindow.WindowId);
                    --i;
                }
            }
        }

        windows.Add(window);
        // The block is refreshed only when the new window asks for one; OnOpen runs last, after
        // the window is registered.
        if (window.EnabledBlock)
        {
            RefreshBlock();
        }

        window.OnOpen(paras);
        return window;
    }

    public void CloseAllWindow()
    {
        // Ids are copied first because each CloseWindow call removes an entry from windows.
        var winIds = windows.Select(w => w.WindowId).ToList();
        for (var i = 0; i < winIds.Count; i++)
        {
            var windowId = winIds[i];
            CloseWindow(windowId);
        }
    }

    private List<UIWindowBase> windows = new List<UIWindowBase>();

    /// <summary>
    /// Picks the window with the highest sibling index; because of &gt;= a later entry wins a tie.
    /// Returns null when no window is open.
    /// </summary>
    private UIWindowBase GetTopWindow()
    {
        var siblingIndex = 0;
        UIWindowBase topWindow = null;
        for (int i = 0; i < windows.Count; i++)
        {
            var tn = windows[i].transform.GetSiblingIndex();
            if (tn >= siblingIndex)
            {
                siblingIndex = tn;
                topWindow = windows[i];
            }
        }

        return topWindow;
    }

    private void CloseTopWindow()
    {
        if (windows.Count > 0)
        {
            var w = GetTopWindow();
            // A window that does not allow EscKeyBack stays open, so Escape then does nothing.
            if (w.EscKeyBack)
            {
                CloseWindow(w.WindowId);
            }
        }
    }

    /// <summary>
    /// Closes the newest entry in the list whatever its EscKeyBack flag or sibling order.
    /// </summary>
    public void CloseTopWindowForce()
    {
        if (windows.Count > 0)
        {
            var w = windows.Last();
            CloseWindow(w.WindowId);
        }
    }

    /// <summary>
    /// Scans from newest to oldest. The first window with EnabledBlock gets the block put into its
    /// own slot under the same parent and is itself moved one slot up, so the block covers
    /// everything behind it: a window at index 3 leaves the block at 3 and the window at 4. The
    /// background is blur, a texture with colour, or plain colour. With no blocking window the
    /// block is closed.
    /// </summary>
    private void RefreshBlock()
    {
        for (var i = windowsCount - 1; i >= 0; i--)
        {
            var win = windows[i];
            if (win.EnabledBlock)
            {
                uiWindowBlock.SetClickAction(win.ClickAction);
                var cur = win.transform.GetSiblingIndex();
                uiWindowBlock.transform.SetParent(win.transform.parent, false);

                uiWindowBlock.transform.SetSiblingIndex(cur);
                win.transform.SetSiblingIndex(cur + 1);

                if (win.BlurBg)
                {
                    uiWindowBlock.OpenBlur(win.BgColor);
                }
                else if (win.BgTexture != null)
                {
                    uiWindowBlock.Open(win.BgColor, win.BgTexture);
                }
                else
                {
                    uiWindowBlock.Open(win.BgColor);
                }

                return;
            }
        }

        uiWindowBlock.Close();
    }

    public void CloseWindow(string windowId)
    {
        // Destroyed windows compare equal to null in Unity, so they are cleared out before the
        // lookup.
        windows.RemoveAll((w) => { return w == null; });

        // SingleOrDefault throws if two entries share an id; OpenWindow avoids that by closing any
        // window with the same id first.
        var window = windows.SingleOrDefault(w => w.WindowId == windowId);
        if (window == null)
        {
            return;
        }

        // OnClose runs and the window leaves the list before its components get OnLeave and are
        // unregistered.
        window.OnClose();
        windows.Remove(window);
        var go = window.gameObject;
        var vcs = window.gameObject.GetComponentsInChildren<ViewComponetBase>();
        for (int i = 0; i < vcs.Length; i++)
        {
            vcs[i].OnLeave();
            CurrentVcs.Remove(vcs[i]);
        }

        while (go.transform.parent.name != window.WinParent.name)
        {
            go = go.transform.parent.gameObject;
        }

        // Without an animation the block is refreshed first; since this window is no longer in the
        // list, the block moves to the next blocking window or closes.
        if (window.NeedAnimation())
        {
            PlayWindowZoomIn(window);
        }
        else
        {
            RefreshBlock();
            Object.Destroy(window.gameObject);
        }
    }

    /// <summary>
    /// Adds an Animator with the WindowController asset when the window has none, plays
    /// WindowZoomIn from its start and destroys the window once ZoomInLength has passed.
    /// </summary>
    void PlayWindowZoomIn(UIWindowBase window)
    {
        Animator anim = window.GetComponent<Animator>();
        if (anim == null)
        {
            anim = window.gameObject.AddComponent<Animator>();
            anim.runtimeAnimatorController = ResourceManager.Instance.Load<RuntimeAnimatorController>("WindowController");
        }

        anim.Play("WindowZoomIn", 0, 0);

        MonoHelper.StartCoroutine(DestroyWindow(UIWindowBase.ZoomInLength, window.gameObject));
    }

    /// <summary>
    /// Opens the Mask window, without closing others, for the length of the animation; afterwards
    /// it refreshes the block, closes Mask and destroys the window object.
    /// </summary>
    private IEnumerator DestroyWindow(float time, GameObject go)
    {
        OpenWindow("Mask", false);
        yield return new WaitForSeconds(time);
        RefreshBlock();
        CloseWindow("Mask");
        Object.Destroy(go);
    }

    /// <summary>
    /// Reports whether ObjectPool holds an object for the view's prefab path.
    /// </summary>
    public bool HaveCacheView(string viewid)
    {
        return Singleton<ObjectPool>.Instance.HaveCache(ViewIdToViewPrefabPath(viewid));
    }

    GameObject LoadIntoCanvas(string viewId, out bool isCached)
    {
        string prefabPath = ViewIdToViewPrefabPath(viewId);
        // Checked before Pop, so the flag shows whether the object came from the pool or was newly
        // made.
        isCached = Singleton<ObjectPool>.Instance.HaveCache(prefabPath);

        var goViewCloned = Singleton<ObjectPool>.Instance.Pop(ViewIdToViewPrefabPath(viewId));
        goViewCloned.transform.SetParent(viewRoot);
        // The object is named after the last part of the id, such as "MainView" for
        // "Main/MainView".
        goViewCloned.name = Path.GetFileName(viewId);
        RectTransform rect1 = goViewCloned.GetComponent<RectTransform>();
        rect1.anchorMin = new Vector2(0, 0);
        rect1.anchorMax = new Vector2(1, 1);
        rect1.pivot = new Vector2(0.5f, 0.5f);
        rect1.offsetMin = new Vector2(0, 0);
        rect1.offsetMax = new Vector2(0, 0);
        rect1.localScale = Vector3.one;
        goViewCloned.SetActive(true);
        rect1.position = new Vector3(0, 0, 0);
        rect1.localPosition = Vector3.zero;
        // The new view becomes the first child of viewRoot, which is what GetCurrentView and
        // AddVCInCurrentView rely on.
        goViewCloned.transform.SetAsFirstSibling();
        return goViewCloned;
    }

    /// <summary>
    /// Handles a few opcodes itself, then forwards the message to each registered component, to
    /// every widget component whether active or not, and to each open window.
    /// </summary>
    public void DispatchMsg(IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgGameServerConnectSucess:
                Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
                // After reconnecting inside a game the main view is loaded with "Disconnect" as
                // its parameter; any VC_Login is then swapped for a new one started with true.
                if (CurrentViewID != "Main/MainView" && Singleton<Game>.Instance.AleradyEnterGame)
                {
                    SwitchView("Main/MainView", "Disconnect");
                }
                DestroyViewComponet<VC_Login>();
                AddVCInCurrentView<VC_Login>(null, true);
                break;
            case OPCODE_GAME.MsgDisconnected:
                var toDestroys = new List<Transform>();
                // On disconnect every canvas child except the three roots is destroyed; the
                // children are collected first and destroyed afterwards.
                for (int i = 0, size = canvas.childCount; i < size; ++i)
                {
                    if (canvas.GetChild(i) == viewRoot.transform
                        || canvas.GetChild(i) == windowRoot.transform
                        || canvas.GetChild(i) == globalWidgetsRoot.transform)
                    {
                        continue;
                    }

                    toDestroys.Add(canvas.GetChild(i));
                }

                toDestroys.ForEach(s => { Object.Destroy(s.gameObject); });
                Singleton<ProfilerManager>.Instance.HaveGetMyProfile = false;
                break;
            case OPCODE_GAME.OpOppDisconnected:
                if (CurrentViewID != "Main/MainView" && Singleton<Game>.Instance.AleradyEnterGame)
                {
                    SwitchView("Main/MainView", "OpOppDisconnected");
                }

                break;
            case OPCODE_GAME.MsgConnectShutdown:
                break;
        }

        if (CurrentVcs != null)
        {
            // A copy of the list is walked, so a handler can add or remove components without
            // breaking the loop.
            CurrentVcs.ToList().ForEach(v => { v.ReciveMessage(message); });
        }

        foreach (var wg in widgets.Values)
        {
            foreach (var wgt in wg)
            {
                wgt.ReciveMessage(message);
            }
        }

        for (int i = 0; i < windows.Count; i++)
        {
            windows[i].ReciveMessage(message);
        }
    }

    /// <summary>
    /// View components are ticked unconditionally, widget components only while Actived, and each
    /// open window after them.
    /// </summary>
    public void OnFixedUpdate()
    {
        if (CurrentVcs != null)
        {
            for (int i = 0; i < CurrentVcs.Count; ++i)
            {
                CurrentVcs[i].OnFixedUpdate();
            }
        }

        foreach (var wg in widgets.Values)
        {
            for (int i = 0; i < wg.Count; ++i)
            {
                var widget = wg[i];
                if (widget.Actived)
                {
                    widget.OnFixedUpdate();
                }
            }
        }

        for (int i = 0; i < windows.Count; ++i)
        {
            windows[i].OnFixedUpdate();
        }
    }

    /// <summary>
    /// View components are ticked only once initial and RenderUpdateToggle are both set; Escape is
    /// handled after all ticks.
    /// </summary>
    public void OnRenderUpdate()
    {
        if (CurrentVcs != null)
        {
            for (var i = 0; i < CurrentVcs.Count; ++i)
            {
                if (CurrentVcs[i].initial)
                {
                    if (CurrentVcs[i].RenderUpdateToggle)
                    {
                        CurrentVcs[i].OnRenderUpdate();
                    }
                }
            }
        }

        foreach (var wg in widgets.Values)
        {
            foreach (var wgt in wg)
            {
                if (wgt.Actived)
                {
                    wgt.OnRenderUpdate();
                }
            }
        }

        for (int i = 0; i < windows.Count; ++i)
        {
            windows[i].OnRenderUpdate();
        }

        HandleReturnKey();
    }

    void HandleReturnKey()
    {
        //当监听Android的返回键操作
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // With any window open, Escape only tries to close the top window and never changes
            // the view.
            if (windows.Count != 0)
            {
                CloseTopWindow();
            }
            else
            {
                // Every component of the current view must allow EscKeyBack; an empty list counts
                // as allowing it.
                var isEscKey = true;
                foreach (var vc in CurrentVcs)
                {
                    isEscKey = isEscKey && vc.EscKeyBack;
                }

                if (!isEscKey)
                {
                    return;
                }

                if (CurrentViewID == "Main/MainView")
                {
                    // Beginners get nothing on the main view; others get a ConfirmBox whose
                    // parameters are texts from TextManager and OnExit as the callback.
                    if (!Singleton<Game>.Instance.IsBeginner)
                    {
                        OpenWindow("ConfirmBox", false, (string)Singleton<TextManager>.Instance["TXT_00649"], string.Empty, true, (string)Singleton<TextManager>.Instance["TXT_00116"],
                            (string)Singleton<TextManager>.Instance["TXT_00357"], new System.Action<bool>(OnExit));
                    }
                }
                else if (CurrentViewID == "Equipment/PlayerShowView"
                         || CurrentViewID == "Store/NewStoreView"
                         || CurrentViewID == "Skill/SkillView"
                         || CurrentViewID == "Club/ClubView"
                         || CurrentViewID == "Club/JoinClubView"
                         || CurrentViewID == "Club/CreatClubView"
                         || CurrentViewID == "Equipment/PlayerInfoView" 
                         || CurrentViewID == "Email/EmailView" 
                         || CurrentViewID == "GameCore/ResultView"
                         || CurrentViewID == "GameCore/MatchView"
                         || CurrentViewID == "League/RankingView" 
                         || CurrentViewID == "League/RankingView1" 
                         || CurrentViewID == "GameCore/StadiumsView")
                {
                    // These views go back to the main view on Escape.
                    SwitchView("Main/MainView");
                }
                else if (CurrentViewID == "GameCore/MatchView")
                {
                    SwitchView("GameCore/StadiumsView");
                }
                else if (CurrentViewID == "League/WeekLeagueResultView4")
                {
                    // The league result view goes back to RankingView1 on Escape.
                    SwitchView("League/RankingView1");
                }
            }
        }
    }

    /// <summary>
    /// Callback for the exit confirm box; the application quits only when the answer is true.
    /// </summary>
    void OnExit(bool exit)
    {
        if (exit)
        {
            Application.Quit();
        }
    }
}
