/*
 * Looks up the attachmentInfoImage and TitleText children by name in Awake and keeps their Image
 * and Text for this component.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_ShowAttachmentImage : MonoBehaviour {
    private Image attachmentInfoImage;
    private Text titleText;


    private void Awake()
    {
        attachmentInfoImage = gameObject.transform.FindChildRecursive("attachmentInfoImage", false).GetComponent<Image>();
        titleText = gameObject.transform.FindChildRecursive("TitleText", false).GetComponent<Text>();
    }

    public void ShowBubble(uint id, Email email)
    {
        
    }
}
