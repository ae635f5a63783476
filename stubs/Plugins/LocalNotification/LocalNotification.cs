// Stand-in for the Android local notifications plugin (LocalNotification): there is no system tray, so nothing is shown.
using System;
using UnityEngine;

public class LocalNotification
{
    public static void SendNotification(int id, TimeSpan delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, string soundName, string channel)
    {
    }

    public static void CancelNotification(int id)
    {
    }
}
