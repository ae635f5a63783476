/*
 * Shows a short result banner (goal, great save, out or oh no) over the canvas. Only one banner
 * exists at a time in the static GameResult_Text: Show destroys any earlier one, instantiates the
 * prefab under the object named "Canvas", sets the same sprite on its two front renderers, plays
 * an animation by result kind, and schedules its destruction 2.5 seconds later.
 */
using UnityEngine;
public class GoalResultText
{

    public enum GoalResult
    {
        GreatSave,
        Goal,
        Out,
        OhNo
    }

    public static GameObject GameResult_Text;
    public static void Show(GoalResult goalReult)
    {
        // Replacing rather than stacking keeps a fast second result from leaving two overlapping
        // banners.
        if (GameResult_Text != null)
        {
            GameObject.Destroy(GameResult_Text);
        }

        string spriteName = string.Empty;
        switch (goalReult)
        {
            case GoalResult.Goal:
                spriteName = "Text_Goal";
                break;
            case GoalResult.GreatSave:
                spriteName = "Text_Greatsave";
                break;
            case GoalResult.Out:
                spriteName = "Text_Out";
                break;
            case GoalResult.OhNo:
                spriteName = "Text_Ohno";
                break;
            default:
                // Reached only for a value outside the four named results, such as a cast integer;
                // nothing is shown then.
                return;
        }
        GameObject canvas = GameObject.Find("Canvas");
        GameObject tempGameObj = ResourceManager.Instance.Load<GameObject>("UIPrefab/GlobalWidget/GameResult_Text");
        GameResult_Text = GameObject.Instantiate(tempGameObj, canvas.transform);
        GameResult_Text.SetActive(true);

        SpriteRenderer giSpriteRe = GameResult_Text.transform.FindChildRecursive("GameResult_Text_front").GetComponent<SpriteRenderer>();

        giSpriteRe.sprite = ResourceManager.Instance.Load<Sprite>("UI/Match/" + spriteName);

        SpriteRenderer yeWaiTex = GameResult_Text.transform.FindChildRecursive("GameResult_Text_front (1)").GetComponent<SpriteRenderer>();
        yeWaiTex.sprite = ResourceManager.Instance.Load<Sprite>("UI/Match/" + spriteName);
        Animator ani = GameResult_Text.GetComponent<Animator>();
        // Goal and GreatSave share the "Text_Goal" animation; Out and OhNo both play "text_out".
        if (goalReult == GoalResult.Goal || goalReult == GoalResult.GreatSave)
        {
            ani.Play("Text_Goal");
        }
        else
        {
            ani.Play("text_out");
        }
        // The callback nulls the static after destroying it, so a later Show sees no banner left
        // to destroy.
        Timer.Register(2.5f, () =>
        {
            if (GameResult_Text != null)
            {
                GameObject.Destroy(GameResult_Text);
                GameResult_Text = null;
            }
        });


    }
}
