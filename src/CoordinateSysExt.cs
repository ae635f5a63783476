/*
 * Extension helpers for a Unity project, built around a custom coordinate frame that
 * `ToUnityVector3`/`ToMyVector3` and `ToUnityRotation`/`ToMyRotation` convert to and from Unity's
 * frame; the Transform get/set helpers route world position and rotation through those
 * conversions. Other helpers search a Transform hierarchy, either depth-first or breadth-first,
 * and play DOTween scale animations for showing, hiding and destroying objects. The rest parse and
 * pad strings, and render numbers as bit or digit strings through `FloatToBinary` and the nested
 * `BinaryFormatter`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using DG.Tweening;

public static class CoordinateSysExt
{

    /// <summary>
    /// Maps custom (x, y, z) to Unity (-y/s, z/s, x/s), where s is COORDINATE_SCALE; `ToMyVector3`
    /// reverses it exactly, so a round trip returns the input.
    /// </summary>
    public static Vector3 ToUnityVector3(this Vector3 v)
    {
        return new Vector3(-v.y / Constants.COORDINATE_SCALE, v.z / Constants.COORDINATE_SCALE, v.x / Constants.COORDINATE_SCALE);
    }

    /// <summary>
    /// Reorders the quaternion's vector part with the same axis map as positions, with no scaling;
    /// w is kept, so the rotation angle does not change.
    /// </summary>
    public static Quaternion ToUnityRotation(this Quaternion q)
    {
        return new Quaternion(-q.y, q.z, q.x, q.w);
    }


    /// <summary>
    /// Inverse of `ToUnityRotation`: Unity (x, y, z, w) becomes (z, -x, y, w), so applying one
    /// after the other gives back the original quaternion.
    /// </summary>
    public static Quaternion ToMyRotation(this Quaternion unityQ)
    {
        return new Quaternion(unityQ.z, -unityQ.x, unityQ.y, unityQ.w);
    }

    /// <summary>
    /// Inverse of `ToUnityVector3`: Unity (x, y, z) becomes (z·s, -x·s, y·s), so custom (1, 2, 3)
    /// goes to (-2/s, 3/s, 1/s) and back to (1, 2, 3).
    /// </summary>
    public static Vector3 ToMyVector3(this Vector3 v)
    {
        return new Vector3(v.z * Constants.COORDINATE_SCALE, -v.x * Constants.COORDINATE_SCALE, v.y * Constants.COORDINATE_SCALE);
    }

    /// <summary>
    /// Reads the world position, not localPosition, and returns it in the custom frame.
    /// </summary>
    public static Vector3 GetPosition(this Transform t)
    {
        return t.position.ToMyVector3();
    }

    public static void SetPosition(this Transform t, Vector3 pos)
    {
        t.position = pos.ToUnityVector3();
    }

    public static Quaternion GetRotation(this Transform t)
    {
        return t.rotation.ToMyRotation();
    }

    public static void SetRotation(this Transform t, Quaternion q)
    {
        t.transform.rotation = q.ToUnityRotation();
    }

    /// <summary>
    /// Returns a changed copy; the Vector3 argument is a struct and is left as it was.
    /// </summary>
    public static Vector3 ResetZ(this Vector3 v)
    {
        return new Vector3(v.x, v.y, 0f);
    }

    public static Vector3 ResetX(this Vector3 v)
    {
        return new Vector3(0f, v.y, v.z);
    }

    public static Vector3 ResetY(this Vector3 v)
    {
        return new Vector3(v.x, 0f, v.z);
    }

    /// <summary>
    /// Looks only at direct children, by exact, case-sensitive name, and returns the first match in
    /// sibling order. It returns null for a null parent, for no children, or when no child matches.
    /// </summary>
    public static Transform FindNextLayerChild(this Transform parent, string childName)
    {
        if (parent == null)
            return null;

        if (parent.childCount < 1)
        {
            return null;
        }

        for (int childIndex = 0; childIndex < parent.childCount; childIndex++)
        {
            Transform child = parent.GetChild(childIndex);
            if (child.name == childName)
            {
                return child;
            }
        }

        return null;
    }

    /// <summary>
    /// Builds the sprite from the whole texture with the pivot at its centre (0.5, 0.5).
    /// </summary>
    public static Sprite ConvertToSprite(this Texture2D texture)
    {
        if (texture == null)
            return null;
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Finds a child by name and returns it.
    /// </summary>

    public static Transform FindChildRecursive(this Transform parent, string childName, bool ignoreCase = false)
    {
        // The parent itself is tested first, so the search can return the transform it started
        // from. With ignoreCase, both names are compared after ToLower.
        if ((!ignoreCase && parent.name == childName) || (ignoreCase && parent.name.ToLower() == childName.ToLower()))
            return parent;

        if (parent.transform.childCount < 1) // 没有子物体了
            return null;
        Transform result = null;
        // Depth-first, pre-order: the first child's whole subtree is searched before the next
        // sibling, and the first hit ends the loop.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            var childTrans = parent.transform.GetChild(i);
            result = childTrans.FindChildRecursive(childName, ignoreCase);
            if (result != null)
                break;
        }
        return result;
    }

    /// <summary>
    /// Finds a child matching the predicate and returns it.
    /// </summary>

    public static Transform FindChildRecursive(this Transform parent, Predicate<Transform> predicate)
    {
        // Same depth-first walk as the name overload; the predicate is also tested on the starting
        // transform.
        if (predicate(parent))
            return parent;

        if (parent.transform.childCount < 1) // 没有子物体了
            return null;
        Transform result = null;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            var childTrans = parent.transform.GetChild(i);
            result = childTrans.FindChildRecursive(predicate);
            if (result != null)
                break;
        }
        return result;
    }

    /// <summary>
    /// Eg. 在需要缩小的Gameobject节点添加
    /// </summary>
    public static void ShrinkDestroy(this GameObject go, float time = 0.2f)
    {
        // Setting onComplete replaces any callback already on this tween. The object is destroyed
        // only after the scale reaches zero.
        go.transform.DOScale(Vector3.zero, time).onComplete = () =>
        {
            GameObject.Destroy(go);
        };
    }

    public static void ShrinkDisable(this GameObject go, float time = 0.1f)
    {
        // The object ends at scale 0.3 and inactive. Its scale is not restored here.
        go.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), time).onComplete = () =>
        {
            go.gameObject.SetActive(false);
        };
    }

    /// <summary>
    /// Eg. 在需要放大的Gameobject节点添加
    /// </summary>
    public static void ZoomInShow(this GameObject go, float time = 0.2f)
    {
        // Starts from a fixed scale of 0.5 before activating, so the grow-in looks the same
        // whatever scale an earlier shrink left behind.
        go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        go.gameObject.SetActive(true);
        go.transform.DOScale(Vector3.one, time);


    }

    /// <summary>
    /// 做弹动效果
    /// </summary>
    public static void DoPunch(this GameObject go, float AniTime = 0.2f)
    {
        go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        go.gameObject.SetActive(true);
        // Overshoots to 1.2, and the completion callback then settles the scale at 1 in half the
        // time. For example, AniTime 0.2 gives 0.2 s up and 0.1 s back.
        Tweener t = go.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), AniTime);
        t.onComplete = () =>
        {
            t = go.transform.DOScale(Vector3.one, AniTime / 2);

        };

    }

    public static List<Transform> GetChilds(this Transform t, Predicate<Transform> predicate = null)
    {
        // Returns null, not an empty list, when t has no children, even if t itself would pass the
        // predicate.
        if (t.childCount == 0)
            return null;
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(t);
        List<Transform> result = new List<Transform>();
        while (queue.Count > 0)
        {
            Transform tmp = queue.Dequeue();
            // Breadth-first, so results come level by level, starting with t itself when it
            // passes. A null predicate takes every node in the subtree.
            if (predicate == null || (predicate != null && predicate(tmp)))
            {
                result.Add(tmp);
            }
            // 添加子物体到队列中
            for (int i = 0; i < tmp.childCount; i++)
            {
                queue.Enqueue(tmp.GetChild(i));
            }

        }

        return result;

    }

    /// <summary>
    /// Breadth-first, unlike the depth-first FindChildRecursive, so it returns the shallowest
    /// match, and t itself can match. It returns null when t has no children or the predicate is
    /// null.
    /// </summary>
    public static Transform GetChild(this Transform t, Predicate<Transform> predicate)
    {
        if (t.childCount == 0)
            return null;

        if (predicate == null)
            return null;

        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(t);

        while (queue.Count > 0)
        {
            Transform tmp = queue.Dequeue();
            if (predicate(tmp)) // 找到目标物体
            {
                return tmp;
            }
            // 添加子物体到队列中
            for (int i = 0; i < tmp.childCount; i++)
            {
                queue.Enqueue(tmp.GetChild(i));
            }

        }

        return null;
    }


    public static T RandomGet<T>(this List<T> list)
    {
        if (list == null || list.Count == 0)
            return default(T);

        // The int overload of Random.Range excludes its upper bound, so the index is always
        // between 0 and Count-1.
        int index = UnityEngine.Random.Range(0, list.Count);
        return list[index];

    }

    public static Vector3? ToVector3(this string vecStr, string spliter = ",")
    {
        if (string.IsNullOrEmpty(vecStr))
            return null;


        // Empty parts are dropped, so "1,,2,3" still gives three parts, and "1,2" or "1,2,3,4"
        // gives null.
        var strArr = vecStr.Split(new string[] { spliter }, StringSplitOptions.RemoveEmptyEntries);
        if (strArr.Length != 3)
            return null;

        Vector3 vec3 = Vector3.zero;
        for (int i = 0; i < 3; i++)
        {
            float outFloat = 0;
            // float.TryParse uses the current culture, and one unparsable part makes the whole
            // result null. For example, "1,2,3" gives (1, 2, 3).
            if (float.TryParse(strArr[i], out outFloat))
                vec3[i] = outFloat;
            else
                return null;
        }
        return vec3;
    }



    public static string[] ForceStrVaild(this string[] strs, int strArrayLength)
    {
        if (strs == null)
        {
            // A null input becomes an array of strArrayLength empty strings.
            string[] newStrs = new string[strArrayLength];
            for (int i = 0; i < newStrs.Length; i++)
            {
                newStrs[i] = string.Empty;
            }
            return newStrs;

        }
        else
        {
            // When the length already matches, the same array instance is returned, not a copy.
            if (strs.Length == strArrayLength)
                return strs;
            else if (strs.Length < strArrayLength)
            {
                // A shorter input is padded with string.Empty at the end. For example, ["a"] with
                // length 3 gives ["a", "", ""].
                string[] newStrs = new string[strArrayLength];
                for (int i = 0; i < newStrs.Length; i++)
                {
                    newStrs[i] = string.Empty;
                }

                for (int i = 0; i < strs.Length; i++)
                {
                    newStrs[i] = strs[i];
                }
                return newStrs;
            }
            else  // 批量配置没有新增的字段
            {
                // A longer input is copied in full, not cut to strArrayLength.
                string[] newStrs = new string[strs.Length];
                for (int i = 0; i < newStrs.Length; i++)
                {
                    newStrs[i] = strs[i];
                }
                return newStrs;
            }
        }
    }

    


    public static string FloatToBinary(this float f)
    {


        StringBuilder sb = new StringBuilder();
        // Bytes are read in array order, and each bit is inserted at the front. On a little-endian
        // platform this yields the most significant bit first.
        byte[] bs = BitConverter.GetBytes(f);
        foreach (byte b in bs)
        {
            for (int i = 0; i < 8; i++)
            {
                sb.Insert(0, (b >> i & 1) == 1 ? "1" : "0");

            }
        }
        var strBin = sb.ToString();
        // Splits the 32 bits into sign, 8 exponent bits and 23 mantissa bits. For example, 1.0f
        // gives "0 01111111 00000000000000000000000".
        string str = strBin.Substring(0, 1) + " " + strBin.Substring(1, 8) + " " + strBin.Substring(9);
        return str;
    }



    /// <summary>
    /// Custom formatter for String.Format that prints integral and floating-point values byte by
    /// byte in base 2, 8 or 16.
    /// </summary>
    public class BinaryFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {

            // Offers itself only when asked for ICustomFormatter, which is how String.Format finds
            // Format below.
            if (formatType == typeof(ICustomFormatter))
                return this;
            else
                return null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            int toBase = 0;

            string baseStr = String.Empty;
            if (!String.IsNullOrEmpty(format))
                baseStr = format.Length > 1 ? format.Substring(0, 1) : format;

            byte[] bytes;
            if (arg is sbyte)
            {
                // Goes through the two's-complement hex text, so an sbyte of -1 becomes the byte
                // 255.
                string temp = ((sbyte)arg).ToString("X2");
                bytes = new byte[] { Byte.Parse(temp, System.Globalization.NumberStyles.HexNumber) };
            }
            else if (arg is byte)
            {
                bytes = new byte[] { (byte)arg };
            }
            else if (arg is short)
            {
                bytes = BitConverter.GetBytes((Int16)arg);
            }
            else if (arg is int)
            {
                bytes = BitConverter.GetBytes((Int32)arg);
            }

            else if (arg is long)
            {
                bytes = BitConverter.GetBytes((Int64)arg);
            }
            else if (arg is ushort)
            {
                bytes = BitConverter.GetBytes((UInt16)arg);
            }
            else if (arg is uint)
            {
                bytes = BitConverter.GetBytes((UInt32)arg);
            }
            else if (arg is ulong)
            {
                bytes = BitConverter.GetBytes((UInt64)arg);
            }

            else if (arg is float)
            {
                bytes = BitConverter.GetBytes((float)arg);
            }
            else if (arg is double)
            {
                bytes = BitConverter.GetBytes((double)arg);
            }
            else
            {
                try
                {
                    // Types not listed above fall back to their own formatting, and a
                    // FormatException from it is rethrown with the format string in its message.
                    return HandleOtherFormats(format, arg);

                }
                catch (FormatException e)
                {
                    throw new FormatException(String.Format("The format of '{0}' is invalid.", format), e);
                }
            }

            // Case-insensitive: B is binary, O is octal and H is hex. Any other letter, or a null
            // or empty format, falls back to the value's normal formatting.
            switch (baseStr.ToUpper())
            {
                case "B":
                    toBase = 2;
                    break;
                case "O":
                    toBase = 8;
                    break;
                case "H":
                    toBase = 16;
                    break;
                default:
                    try
                    {
                        return HandleOtherFormats(format, arg);
                    }
                    catch (FormatException e)
                    {
                        throw new FormatException(String.Format("The format of '{0}' is invalid.", format), e);
                    }
            }

            string output = string.Empty;
            // Walks from the highest byte index down, so on a little-endian platform the most
            // significant byte is printed first. For example, (short)5 with "B" gives "00000000
            // 00000101".
            for (int ctr = bytes.GetUpperBound(0); ctr >= bytes.GetLowerBound(0); ctr--)
            {
                string byteStr = Convert.ToString(bytes[ctr], toBase);

                // Each byte is zero-padded to a fixed width: 8 binary digits, 4 octal digits or 2
                // hex digits.
                if (toBase == 2)
                    byteStr = new String('0', 8 - byteStr.Length) + byteStr;
                else if (toBase == 8)
                    byteStr = new String('0', 4 - byteStr.Length) + byteStr;
                else
                    byteStr = new String('0', 2 - byteStr.Length) + byteStr;

                output += byteStr + " ";
            }
            // Trim removes the space left after the last byte.
            return output.Trim();
        }

        private string HandleOtherFormats(string format, object arg) {
            // A null argument formats as an empty string.
            if (arg is IFormattable)
                return ((IFormattable)arg).ToString(format, System.Globalization.CultureInfo.CurrentCulture);
            else if (arg != null)
                return arg.ToString();
            else
                return String.Empty;

        }

    }


    /// <summary>
    /// 遗留问题
    /// </summary>
    public static Transform ResetZ(this Transform t)
    {
        // Unlike the Vector3 overloads, these change the transform's localPosition in place and
        // return it, so calls can be chained.
        t.transform.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, 0);
        return t;
    }

    public static Transform ResetY(this Transform t)
    {
        t.transform.localPosition = new Vector3(t.localPosition.x, 0, t.localPosition.z);
        return t;
    }

    public static Transform ResetX(this Transform t)
    {
        t.transform.localPosition = new Vector3(0, t.localPosition.y, t.localPosition.z);
        return t;
    }
}
