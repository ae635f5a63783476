/*
 * Holds the game's global settings as static members: const flags, directory and extension names
 * fixed at compile time, plus mutable statics for scaling, scene and camera names, logging,
 * collider name strings, application paths and server connection values. No instance is needed;
 * every member is read through the class name.
 */
using UnityEngine;

//全局常量
public class Constants {
    public const int CountDownSingalTime = 5;                   //倒计时剩余几秒开始显示数字
    public const int MaxNameLength = 10;
    public const bool UpdateMode = true;                       //在无Unity调试环境下，是否启动更新模式
    public const bool LuaByteMode = false;                      //Lua字节码模式-默认关闭 
    public const bool LuaBundleMode = false;                    //Lua代码AssetBundle模式

    public const bool LocalUpdateTest = false;                  //本地更新测试

    public const string LuaTempDir = "Lua/";
    public const string ExtName = ".unity3d";                   //素材扩展名
    public const string AssetDir = "StreamingAssets";           //素材目录 
    public const string WebUrl = "http://localhost:8080/";      //测试更新地址

    static public float CONTENT_SCALE = 2f;                    //关卡内坐标单位是米, 渲染时的坐标单位是厘米.
    static public float COORDINATE_SCALE = 100f;              //一倍长度的米对应于大小是1的 GameObject

    /// <summary>
    /// Multiplying seconds by this gives milliseconds, e.g. 2.5 s times 1000 gives 2500 ms.
    /// </summary>
    static public float SecondToMs = 1000;
    static public string ArtSceneName = "Art01";
    static public string LogicSceneName = "Logic";
    static public string ShooterCameraName = "ShootCamera";

    static public bool LocalTest = false;
    static public bool TestNetPlay = false;

    /// <summary>
    /// Reference screen size of 960 by 640, a 3:2 ratio.
    /// </summary>
    static public float RefResolutionWidth = 960;
    static public float RefResolutinHeight = 640;

    static public string BallModelName = "ball";

    static public LogLevel LogLevel = LogLevel.None;
    public static bool DebugMode = false;
    public static string ColHandName = "Col_Hand";
    public static string Col_RupperArmName = "Col_RupperArm";
    public static string Col_LUperArmName = "Col_LUperArm";
    public static string Col_RForearmName = "Col_RForearm";
    public static string Col_LForearmName = "Col_LForearm";
    public static string Col_BodyName = "Col_Body";
    public static string Col_RThighName = "Col_RThigh";
    public static string Col_LThighName = "Col_LThigh";
    public static string Col_RCalfName = "Col_RCalf";
    public static string Col_LCalfName = "Col_LCalf";
    public static string Col_RFootName = "Col_RFoot";
    public static string Col_LFootName = "Col_LFoot";
    public static bool UseAIMoveMode = true;

    //路径
    public static string FrameworkRoot {
        // Rebuilt on each access from dataPath and AppName, so it follows any runtime change to
        // AppName.
        get {
            return Application.dataPath + "/" + AppName;
        }
    }

    //application
    public static string AppName = Application.productName;
    /// <summary>
    /// Computed once during static initialization; this works because AppName is declared above it,
    /// and later changes to AppName do not update this prefix.
    /// </summary>
    public static string AppPrefix = AppName + "_";
    //服务器
    public static string UserId = string.Empty;
    /// <summary>
    /// These connection values start as an empty string and 0 until code assigns them.
    /// </summary>
    public static int SocketPort = 0;
    public static string SocketAddress = string.Empty;
}
