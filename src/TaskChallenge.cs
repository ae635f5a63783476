/*
 * Shows a one-shot task tip banner. On Start it fills its text with the current task name and
 * reparents itself as the last child of the scene's Canvas. It then slides from local Y 598 down
 * to 462 over one second, waits 0.8 seconds, slides back up and destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class TaskChallenge : MonoBehaviour
{
    private Text text;
    
    void Start ()
    {
        text = transform.FindChildRecursive("TipText").GetComponent<Text>();
        text.text = string.Format(TextManager.Instance["TXT_00995"], TextManager.Instance[Singleton<DataCenter>.Instance.taskName]);
        Transform canvas = GameObject.Find("Canvas").transform;
        transform.SetParent(canvas);
        transform.SetAsLastSibling();
        transform.localPosition = new Vector3(0, 598, 0);
        transform.localScale = Vector3.one;
        transform.DOLocalMoveY(462, 1).OnComplete(() =>
        {
            Timer.Register(0.8f, () =>
            {
                transform.DOLocalMoveY(598, 1).OnComplete(() =>
                {
                    Destroy(gameObject);
                });
            });
        });
    }
}
