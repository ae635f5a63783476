/*
 * A confirmation panel for replacing the head image. Awake finds its button and two Texts by child
 * name. Confirming only hides this panel's own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplaceHeadeCPM : MonoBehaviour
{
    Text replaceHeadeConfirmTitleText;
    Text replaceHeadeConfirmBtnText;
    Button replaceHeadeConfirmBtn;

    void Awake()
    {
        replaceHeadeConfirmBtn = transform.FindChildRecursive("replaceHeadeConfirmBtn").GetComponent<Button>();
        replaceHeadeConfirmBtnText = transform.FindChildRecursive("replaceHeadeConfirmBtnText").GetComponent<Text>();
        replaceHeadeConfirmTitleText = transform.FindChildRecursive("replaceHeadeConfirmTitleText").GetComponent<Text>();
        // Clearing script listeners first leaves one click handler on the confirm button.
        replaceHeadeConfirmBtn.onClick.RemoveAllListeners();
        replaceHeadeConfirmBtn.onClick.AddListener(OnReplaceHeadConfirmClick);
    }

    void OnReplaceHeadConfirmClick()
    {
        gameObject.SetActive(false);
    }
}
