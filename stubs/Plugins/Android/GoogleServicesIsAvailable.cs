// Stand-in for the game's Java plugin that asks whether Google Play services are on the device: this host has none.
using UnityEngine;

namespace JavaPlugins
{
    public class GoogleServicesIsAvailable
    {
        public void Initail(AndroidJavaObject activity)
        {
            SdkCallbacks.Post(() => GameObject.Find("GoogleServicesIsAvailable").SendMessage("MessageReturn", "fail"));
        }
    }
}
