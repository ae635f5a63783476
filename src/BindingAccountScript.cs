/*
 * Sets up a panel with three buttons, Facebook, Google Play and one more, each with a label Text.
 * Awake finds each by child name anywhere under this object and attaches one click handler per
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BindingAccountScript : MonoBehaviour
{
    Button bindFacebookBtn;
    Text bindFacebookBtnText;

    Button bindGooglePlayBtn;
    Text bindGooglePlayBtnText;

    Button otherAmountBtn;
    Text othetAmountBtnText;


    void Awake()
    {
        bindFacebookBtn = transform.FindChildRecursive("bindFacebookBtn").GetComponent<Button>();
        bindFacebookBtnText = transform.FindChildRecursive("bindFacebookBtnText").GetComponent<Text>();

        bindGooglePlayBtn = transform.FindChildRecursive("bindGooglePlayBtn").GetComponent<Button>();
        bindGooglePlayBtnText = transform.FindChildRecursive("bindGooglePlayBtnText").GetComponent<Text>();

        // The lookup name has a trailing space, so the child in the hierarchy must be named with
        // that space too.
        otherAmountBtn = transform.FindChildRecursive("otherAmountBtn ").GetComponent<Button>();
        othetAmountBtnText = transform.FindChildRecursive("othetAmountBtnText").GetComponent<Text>();

        // Clearing listeners added from script before adding leaves exactly one such handler on
        // each button.
        bindFacebookBtn.onClick.RemoveAllListeners();
        bindFacebookBtn.onClick.AddListener(OnBindFacebookClick);

        bindGooglePlayBtn.onClick.RemoveAllListeners();
        bindGooglePlayBtn.onClick.AddListener(OnBindGooglePlayClick);

        otherAmountBtn.onClick.RemoveAllListeners();
        otherAmountBtn.onClick.AddListener(OnTherAmountClick);
    }

    void OnBindFacebookClick()
    {

    }

    void OnBindGooglePlayClick()
    {

    }

    void OnTherAmountClick()
    {
        
    }

}
