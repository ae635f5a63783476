/*
 * Shows a full-screen waiting overlay. Show loads the prefab, parents it under the first canvas
 * found, stretches it over that parent and records a wait id. Start then fills in the hint text
 * and moves the overlay to the end of its siblings. Each frame, Update spins the loading circle
 * and destroys the overlay once its accumulated time passes ten seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class BlockWindow : MonoBehaviour
{
    private Text hintText;
    private Transform loadingCirlce;
    public static BlockWindow Instacne;

    public string WaitId;

    float waitTime = 0;


    private void Awake()
    {
        // Awake runs during Instantiate, so Instacne already points at the new overlay when Show
        // assigns WaitId.
        Instacne = this;
    }

    void Start()
    {

        hintText = transform.Find("HintText").GetComponent<Text>();
        hintText.text = Singleton<TextManager>.Instance["TXT_00525"];
        loadingCirlce = transform.Find("LoadingCircle");
        // As the last child, the overlay draws on top of the canvas's other children.
        transform.SetAsLastSibling();

    }

    private void Update()
    {
        waitTime += Time.deltaTime;
        if (waitTime > 10)
        {
            Close();
        }
        if (loadingCirlce != null)
            loadingCirlce.transform.Rotate(Vector3.forward, -10);
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    public static void Show(string waitmessageid)
    {
        GameObject prefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/GlobalWidget/BlockWindow");

        Canvas canvas = GameObject.FindObjectOfType<Canvas>();
        GameObject window = GameObject.Instantiate<GameObject>(prefab, canvas.transform);
        RectTransform rect = window.GetComponent<RectTransform>();
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.pivot = new Vector2(0.5f, 0.5f);
        rect.offsetMin = new Vector2(0, 0);
        rect.offsetMax = new Vector2(0, 0);
        rect.localScale = Vector3.one;

        BlockWindow tmp = window.GetComponent<BlockWindow>();
        tmp.WaitId = waitmessageid;
    }
}
