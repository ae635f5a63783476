/*
 * Static helpers shared across the game: device-token storage in PlayerPrefs, hashing and
 * reversible string encryption, digit counting, Android clipboard access, and blurred camera
 * textures. Textures from GetACameraViewBlurTexture are recorded in a static list so that one
 * later call to ReleaseAllblurTexture can return them all to Unity's temporary pool. Encrypt and
 * Decrypt mirror each other with the same key and Base64 text, and both return their input
 * unchanged on any failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.IO;

public class Tool {

    /// <summary>
    /// Holds every texture handed out by GetACameraViewBlurTexture until ReleaseAllblurTexture
    /// releases and clears them; textures from GetAScreenBlurTexture are not added here.
    /// </summary>
    private static List<RenderTexture> allBlurTexture = new List<RenderTexture>();
    private static string encryptKey = "XXXX";
    public Tool()
    {
    }

    public static uint GetFrameTime()
    {
        return Singleton<FrameManager>.Instance.GetFrameTime();
    }

    public static string GetDeviceID()
    {
        // In the editor and on desktop players the key is prefixed with the data path, which keeps
        // tokens of different data paths apart; an empty string comes back when nothing is stored.
        if (Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
        {
            return PlayerPrefs.GetString(Application.dataPath + "deviceToken", string.Empty);

        }
        else
        {
            return PlayerPrefs.GetString("deviceToken", string.Empty);
        }
    }

    public static void SetDeviceToken(string newToken)
    {
        // This must use the same key rule as GetDeviceID, or the stored token would never be read
        // back.
        if (Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
        {
            PlayerPrefs.SetString(Application.dataPath + "deviceToken", newToken);

        }
        else
        {
            PlayerPrefs.SetString("deviceToken", newToken);
        }
    }

    /// <summary>
    /// 随机生成检验码
    /// </summary>
    /// <param name="codeCount"></param>
    /// <returns></returns>
    static string GenerateCheckCodeNum(int codeCount)
    {
        int rep = 0;

        string str = string.Empty;

        long num2 = PK2.Application.Instance.StartTime.ToBinary();

        // Both operands of the OR truncate to the low 32 bits of the start time, so the seed is
        // those bits.
        System.Random random = new System.Random(unchecked((int)((long)num2 & 0xffffffffL)) | (int)(num2 >> 0));

        for (int i = 0; i < codeCount; i++)
        {
            int num = random.Next();

            // Random.Next is never negative, so num % 10 is 0 to 9 and adding 0x30 gives '0' to
            // '9'; for example, 1234567 gives '7'.
            str += ((char)(0x30 + ((ushort)(num % 10)))).ToString();
        }
        return str;
    }

    /// <summary>
    /// 获取本机的内网IP
    /// </summary>
    /// <returns></returns>
    protected static string GetIP()
    {
        IPHostEntry ipEntry = Dns.Resolve(Dns.GetHostName());

        // Only the first resolved address is returned.
        IPAddress addr = ipEntry.AddressList[0];

        return addr.ToString();

    }

    /// <summary>
    /// SHA-256加密
    /// </summary>
    /// <param name="strIN">加密字符</param>
    /// <returns>返回字符串</returns>
    public static string SHA256Encrypt(string strIN)
    {
        byte[] Result;
        SHA256 Sha256 = new SHA256Managed();
        //加密 
        Result = Sha256.ComputeHash(GetKeyByteArray(strIN));
        //释放资源：
        Sha256.Clear();
        // A SHA-256 digest is 32 bytes, so the Base64 result is always 44 characters ending in one
        // '='.
        return GetStringValue(Result);
    }

    //将Byte转换为String 
    private static string GetStringValue(byte[] Byte)
    {
        string Result = string.Empty;
        //Base64编码，每个字节都保留
        Result = Convert.ToBase64String(Byte);
        return Result;
    }
    //将string类型字段转换为byte[]类型 
    private static byte[] GetKeyByteArray(string strKey)
    {
        UTF8Encoding ENC = new UTF8Encoding();
        int len = strKey.Length;
        byte[] bt = new byte[len];
        bt = ENC.GetBytes(strKey);
        return bt;
    }

    /// <summary>
    /// 获取一个摄像机视野中的模糊背景
    /// </summary>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static RenderTexture GetACameraViewBlurTexture(Camera camera)
    {
        RapidBlurEffect rapidBlurChild = camera.GetComponent<RapidBlurEffect>();
        if (rapidBlurChild == null)
        {
            // An existing component is re-enabled before the grab and disabled afterwards, so the
            // effect does not keep running on that camera.
            rapidBlurChild = camera.gameObject.AddComponent<RapidBlurEffect>();
        }
        else
        {
            rapidBlurChild.enabled = true;
        }
        RenderTexture rt = rapidBlurChild.GetABlureTexture();
        rapidBlurChild.enabled = false;
        // The texture is tracked so that ReleaseAllblurTexture can return it to the temporary
        // pool.
        allBlurTexture.Add(rt);
        return rt;
    }

    /// <summary>
    /// 获取后台的摄像机整个屏幕的模糊背景
    /// </summary>
    public static IEnumerator GetAScreenBlurTexture(Action<RenderTexture> rd)
    {
        Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        if (camera.GetComponent<RapidBlurEffect>() == null)
        {
            camera.gameObject.AddComponent<RapidBlurEffect>();
        }

        RapidBlurEffect rapidBlurEffect = camera.GetComponent<RapidBlurEffect>();

        // The texture reaches the caller only through rd, and it is not recorded in
        // allBlurTexture.
        yield return rapidBlurEffect.GetScreenBlurTex(rd);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public static void ReleaseAllblurTexture()
    {
        foreach (RenderTexture rt in allBlurTexture)
        {
            // Unity's equality also treats destroyed textures as null, so those are skipped.
            if (rt != null)
            {
                RenderTexture.ReleaseTemporary(rt);
            }
        }
        // Clearing the list stops a later call from releasing the same textures again.
        allBlurTexture.Clear();
    }
    /// <summary>
    /// 数字位数获取
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static int GetNumLength(int num)
    {
        // The loop below never runs for zero, so zero is handled here.
        if (num == 0)
            return 1;

        int len = 0;

        // Division truncates toward zero, so negatives also work without counting the sign: -305
        // becomes -30, then -3, then 0, giving 3.
        while (num != 0)
        {
            num = num / 10;
            len++;
        }

        return len;
    }
    
    public static string Encrypt(string str)
    {
        try
        {
            // The same bytes serve as DES key and IV, and DES needs exactly 8 bytes, which at two
            // UTF-16 bytes per character means four characters; any other length throws into the
            // catch.
            byte[] key = Encoding.Unicode.GetBytes(encryptKey);
            byte[] data = Encoding.Unicode.GetBytes(str);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream memStream = new MemoryStream();
            CryptoStream crypStream = new CryptoStream(memStream, des.CreateEncryptor(key, key), CryptoStreamMode.Write);

            crypStream.Write(data, 0, data.Length);
            // FlushFinalBlock pads and writes the last block, and without it the tail of the
            // ciphertext would be missing from memStream.
            crypStream.FlushFinalBlock();
            byte[] enText = memStream.ToArray();
            crypStream.Close();
            memStream.Close();
            return Convert.ToBase64String(enText);
        }
        catch
        {
            return str;
        }
    }

    public static string Decrypt(string str)
    {
        try
        {
            byte[] key = Encoding.Unicode.GetBytes(encryptKey);
            // Input that is not Base64 throws here, so plain text passed to Decrypt comes back as
            // is.
            byte[] data = Convert.FromBase64String(str);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream memStream = new MemoryStream();
            CryptoStream crypStream = new CryptoStream(memStream, des.CreateDecryptor(key, key), CryptoStreamMode.Write);

            crypStream.Write(data, 0, data.Length);
            crypStream.FlushFinalBlock();
            byte[] deText = memStream.ToArray();
            crypStream.Close();
            memStream.Close();
            // The bytes are decoded as UTF-16 to match how Encrypt encoded them.
            return Encoding.Unicode.GetString(deText);
        }
        catch
        {
            return str;
        }
    }

    public static string GetClipboard()
    {
        // This works only on Android: it creates the bundled Java clipboard helper and passes it
        // the current Unity activity as context.
        AndroidJavaObject fgClipboardObj = new AndroidJavaObject("com.evlano.perfectkick2.ClipBoard");
        AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject context = unityActivity.GetStatic<AndroidJavaObject>("currentActivity");
        var str = fgClipboardObj.Call<string>("getTextFromClipboard", context);
        return str;
    }

    public static void SetClipboard(string text)
    {
        AndroidJavaObject fgClipboardObj = new AndroidJavaObject("com.evlano.perfectkick2.ClipBoard");
        AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject context = unityActivity.GetStatic<AndroidJavaObject>("currentActivity");
        // This uses the same Java helper and activity context as GetClipboard.
        fgClipboardObj.Call("copyTextToClipboard", context, text);
    }
}
