using UnityEngine;
using UnityEngine.UI;
using TweenLib;

/// <summary>
/// Component with no members.
/// </summary>
public class GW_PromptBox : MonoBehaviour
{
        
}
