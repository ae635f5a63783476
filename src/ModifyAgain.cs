/*
 * A rename dialog. Awake finds the controls by child name, fills the title and both button labels
 * with localized strings from TextManager by id, and wires confirm and cancel. Start then installs
 * a validator that limits the new name to 15 UTF-8 bytes. Cancel hides the dialog's own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModifyAgain : MonoBehaviour
{
    Button confirmBtnnewname;
    Button cancelBtnnewname;
    Text modifyAfainNameText;
    Text contentNameText;
    Text newNameTextTitle;
    Text cancelBtnText;
    Text confirmBtnText;

    public InputField inputFieldNameNew;

    /// <summary>
    /// The limit counts UTF-8 bytes, not characters.
    /// </summary>
    int Maxlimt = 15;

    void Awake()
    {
        confirmBtnnewname = transform.FindChildRecursive("confirmBtnnewname").GetComponent<Button>();
        // The cancel button is found under "cancelBtn", not under the field's name.
        cancelBtnnewname = transform.FindChildRecursive("cancelBtn").GetComponent<Button>();
        cancelBtnText = transform.FindChildRecursive("cancelBtnText").GetComponent<Text>();

        // The child name is "confireBtnText", so the hierarchy must use that spelling.
        confirmBtnText = transform.FindChildRecursive("confireBtnText").GetComponent<Text>();
        // The ids "1013", "1102" and "1108" select the cancel label, the confirm label and the
        // new-name title text.
        var cancelStr = (string)Singleton<TextManager>.Instance["1013"];
        cancelBtnText.text = cancelStr.ToString();
        var confirmStr = (string)Singleton<TextManager>.Instance["1102"];
        confirmBtnText.text = confirmStr.ToString();

        modifyAfainNameText = transform.FindChildRecursive("ModifyAfainNameText").GetComponent<Text>();
        contentNameText = transform.FindChildRecursive("ContentNameText").GetComponent<Text>();
        newNameTextTitle = transform.FindChildRecursive("NewNameText").GetComponent<Text>();
        var newName = (string)Singleton<TextManager>.Instance["1108"];
        newNameTextTitle.text = newName.ToString();

        confirmBtnnewname.onClick.RemoveAllListeners();
        confirmBtnnewname.onClick.AddListener(OnConfirmBtnClick);

        cancelBtnnewname.onClick.RemoveAllListeners();
        cancelBtnnewname.onClick.AddListener(OnCancelBtnClick);

        inputFieldNameNew = transform.FindChildRecursive("inputFieldNameNew").GetComponent<InputField>();
    }

    void Start()
    {
        // Start runs after Awake, so inputFieldNameNew is already assigned here.
        inputFieldNameNew.onValidateInput = new InputField.OnValidateInput(_OnValidateInput);
    }

    char _OnValidateInput(string text, int charIndex, char addedChar)
    {
        // A typed character is accepted only if the current text plus that character fits in
        // Maxlimt bytes. ASCII letters take 1 byte each, so 15 fit; most CJK characters take 3
        // bytes, so 5 fit. Returning '\0' makes the InputField drop the character.
        if (System.Text.Encoding.UTF8.GetBytes(text + addedChar).Length > Maxlimt)
            return '\0';
        else
            return addedChar;
    }

    void OnConfirmBtnClick()
    {

    }

    void OnCancelBtnClick()
    {
        gameObject.SetActive(false);
    }
}
