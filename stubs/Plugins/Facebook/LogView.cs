// Stand-in for the Facebook SDK example scene's log screen (Facebook.Unity.Example.LogView): lines go to the console.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public class LogView
    {
        public static void AddLog(string log)
        {
            Debug.Log(log);
        }
    }
}
