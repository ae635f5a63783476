/*
 * An empty MonoBehaviour that defines no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class GW_PromptBox : MonoBehaviour
{
        
}
