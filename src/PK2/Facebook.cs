/*
 * Declares the Facebook view class with a static Status string that starts empty.
 */
using Facebook.Unity;
using UnityEngine;

using UnityEngine.SceneManagement;
using Google.Protobuf;

namespace PK2
{
    [DefaultView("Facebook")]
    partial class Facebook : ViewComponetBase, IGameMessageReceiver
    {
        public static string Status = string.Empty;
    }
}
