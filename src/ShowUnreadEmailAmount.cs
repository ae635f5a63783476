using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The unread-mail badge on the Email button: its Text shows the count and is hidden when there
/// is none. It registers itself with EmailManager so new mail refreshes it.
/// </summary>
public class ShowUnreadEmailAmount : MonoBehaviour
{
    private Text amountText;

    private void Awake()
    {
        amountText = GetComponentInChildren<Text>(true);
        EmailManager.Instance.showUnreadEmailAmount = this;
    }

    private void OnEnable()
    {
        Show();
    }

    public void Show()
    {
        int count = EmailManager.Instance.GetUnreadEmailCount();
        if (amountText == null)
            amountText = GetComponentInChildren<Text>(true);
        if (amountText == null)
            return;
        amountText.text = count.ToString();
        amountText.gameObject.SetActive(count > 0);
    }
}
