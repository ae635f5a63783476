/*
 * Caps an InputField's text by a weighted character count, re-truncating it on each value change
 * and when editing ends, then passing the result to optional subscribers. The cap is BYTE_LIMIT,
 * copied from the field's characterLimit in Awake, and codingType picks the weighting: single-byte
 * or low characters count 1, others count 2. GetCodingResult trims the field text to BYTE_LIMIT+1
 * characters and hands it to one of four counting routines, each keeping characters from the start
 * until the running count would pass the cap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// 描　　述：判断上次进入的时候输入框的内容

/// 编码（从小到大）：
/// ASCII（1，64-126）》Unicode(2) 》GB(3) 》UTF-8(3020-4970)
/// 
/// </summary>
public class CheckCodingFormat : MonoBehaviour
{

    /// <summary>
    /// 限制网络上传说使用正则表达式每次只要输入就需要确认一次字节数
    /// 受限于网络最大字节数字符限制在（32）
    /// </summary>
    public int BYTE_LIMIT = 0;

    /// <summary>
    /// 输入框
    /// </summary>
    InputField inputField;

    /// <summary>
    /// 当前编码
    /// </summary>
    public CodingType codingType = CodingType.UTF8;
    /// <summary>
    /// 回调事件
    /// </summary>
    /// <param name="content"></param>
    public delegate void CallBackInputContent(string content);
    /// <summary>
    /// 值改变
    /// </summary>
    public event CallBackInputContent onChangeValueCallBack;

    /// <summary>
    /// 编辑完成
    /// </summary>
    public event CallBackInputContent onEndEditCallBack;

    void Awake()
    {
        inputField = this.transform.GetComponent<InputField>();
        // The limit is copied once here, so later changes to the field's characterLimit do not
        // reach BYTE_LIMIT.
        BYTE_LIMIT = inputField.characterLimit;
        //注意：按空格是不会被回调的，但是在别的软件或浏览器中输入然后粘贴就会回调。
        inputField.onEndEdit.AddListener(OnEndEdit);
        inputField.onValueChanged.AddListener(OnChangedValue);
    }

    void OnChangedValue(string value)
    {
        // The event argument is discarded; the result is recomputed from inputField.text and
        // written back before subscribers see it.
        value = GetCodingResult(codingType);
        inputField.text = value;

        if (onChangeValueCallBack != null)
        {
            onChangeValueCallBack(value);
        }
    }

    void OnEndEdit(string value)
    {
        // Same as on value change: subscribers get the truncated text, not the raw edit result.
        value = GetCodingResult(codingType);
        inputField.text = value;

        if (onEndEditCallBack != null)
        {
            onEndEditCallBack(value);
        }
    }

    /// <summary>
    /// 得到截取的结果
    /// </summary>
    /// <param name="checkType"></param>
    /// <returns></returns>
    public string GetCodingResult(CodingType checkType)
    {
        string result = string.Empty;

        // A limit of zero or below means no cap, and the text comes back unchanged.
        if (BYTE_LIMIT <= 0)
        {
            return inputField.text;
        }

        // Every character counts at least 1, so at most BYTE_LIMIT characters can survive; the one
        // extra lets the counting loop see the cap being passed. Example: limit 4 with text abcdef
        // gives abcde.
        string temp = inputField.text.Substring(0, inputField.text.Length < (BYTE_LIMIT + 1) ? inputField.text.Length : BYTE_LIMIT + 1);

        switch (checkType)
        {
            case CodingType.UTF8:
                result = CodingByUTF8(temp);
                break;
            case CodingType.ASCII:
                result = CodingByASCII(temp);
                break;
            case CodingType.Unicode:
                result = CodingByUnicode(temp);
                break;
            case CodingType.GB:
                result = CodingByGB(temp);
                break;
            // Any other CodingType leaves result empty, and the callers then write that empty
            // string into the field.
            default:
                break;

        }
        return result;
    }

    /// <summary>
    /// UTF8编码
    /// </summary>
    private string CodingByUTF8(string temp)
    {
        string result = string.Empty;
        int count = 0;
        for (int i = 0; i < temp.Length; i++)
        {
            string current = temp.Substring(i, 1);

            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(current);

            string log = "[" + temp + "]";
            for (int j = 0; j < buffer.Length; j++)
            {
                log = log + System.Convert.ToString(buffer[j], 2) + "  ";
            }

            // Characters of two or more UTF-8 bytes weigh 2 whatever their byte length. Example:
            // limit 5 with ab中文 counts 1, 2, 4, then 6 breaks, keeping ab中.
            int length = System.Text.Encoding.UTF8.GetByteCount(current);
            if (length > 1)
            {
                count += 2;
            }
            else
            {
                count += 1;
            }
            // The loop stops at the first character that passes the cap, so nothing after it is
            // kept even if it would fit.
            if (count <= BYTE_LIMIT)
            {
                result += current;
            }
            else
            {
                break;
            }

        }

        return result;
    }

    /// <summary>
    /// Unicode编码
    /// </summary>
    private string CodingByUnicode(string temp)
    {
        string result = string.Empty;
        int count = 0;
        for (int i = 0; i < temp.Length; i++)
        {
            string current = temp.Substring(i, 1);
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(current);

            // In little-endian UTF-16 the second byte is the high byte of the code unit: zero
            // (below U+0100, such as A) counts 1, anything else (such as 中) counts 2.
            if (buffer.Length == 2)
            {
                int asc = buffer[1];
                if (asc == 0)
                {
                    count += 1;
                }
                else
                {
                    count += 2;//按照中国人习惯，一个中文是两个字符
                }
            }

            if (count <= BYTE_LIMIT)
            {
                result += current;
            }
            else
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// GB编码
    /// </summary>
    private string CodingByGB(string temp)
    {
        string result = string.Empty;
        int count = 0;
        for (int i = 0; i < temp.Length; i++)
        {
            string current = temp.Substring(i, 1);

            // The weight follows the byte length under Encoding.Default: one byte counts 1, more
            // count 2.
            byte[] buffer = System.Text.Encoding.Default.GetBytes(current);

            if (buffer.Length == 1)
            {
                count += 1;
            }
            else
            {
                count += 2;
            }
            if (count <= BYTE_LIMIT)
            {
                result += current;
            }
            else
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// ASCII编码
    /// </summary>
    private string CodingByASCII(string temp)
    {
        byte[] buffer = System.Text.Encoding.ASCII.GetBytes(temp);
        string result = string.Empty;
        int count = 0;

        int i = 0;
        for (i = 0; i < temp.Length; i++)
        {
            // Code points above 127 count 2, and so does a literal question mark.
            if (temp[i] > 127 || temp[i] == '?')
            {
                count += 2;//按照中国人习惯，一个中文是两个字符
            }
            else
            {
                count += 1;
            }

            if (count <= BYTE_LIMIT)
            {
                result += temp.Substring(i, 1);
            }
            else if (count > BYTE_LIMIT)
            {
                break;
            }
        }

        // The loop only breaks once the cap is passed, so a count still within the cap means every
        // trimmed character fits and the whole string is returned.
        if (count <= BYTE_LIMIT)
        {
            result = temp;
        }
        return result;
    }

}
