/*
 * Keeps an InputField's text within its characterLimit measured in Encoding.Default bytes,
 * checking every frame and cutting the last character while the byte count is over.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;


public class InputTextLimit : MonoBehaviour {
    private InputField inputField;

    void Start()
    {
        inputField = base.GetComponent<InputField>();
    }

    void Update()
    {
        if (inputField != null)
        {
            byte[] encodingBytes = Encoding.Default.GetBytes(inputField.text);

            if (inputField.characterLimit >= encodingBytes.Length)
            {
                return;
            }
            else
            {
                string oldText = inputField.text;
                // Only one character is dropped per frame, so text several bytes over the limit
                // shrinks across several frames.
                string newText = oldText.Substring(0, oldText.Length - 1);
                inputField.text= newText;
            }
        }
    }
}
