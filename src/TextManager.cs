/*
 * Loads localized text from the first table of the "DataDesign/MTF" spreadsheet and serves it by
 * ID. Initial picks a language from the system language, lets a saved "LangType" preference
 * override it, and fills hintTexts from that language's column. The indexer runs Initial on first
 * use and returns an empty MtfText for unknown IDs. SetLangType switches the language, reloads the
 * texts, saves the choice and sends the language name to the server. MtfText holds a row's
 * '|'-separated variants and converts to a string or an array.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextManager : Singleton<TextManager> {
    #region Singleton methods

    private static TextManager instance;

    #endregion

    private bool initialed = false;
    private const string excelName = "DataDesign/MTF";
    public Dictionary<string, MtfText> hintTexts = new Dictionary<string, MtfText>();

    /// <summary>
    /// This is the position in langTypes and indices, not a raw spreadsheet column, and the key
    /// looked up in unity2ServerLang.
    /// </summary>
    private int index = 0;


    private struct Unity2ServerLang
    {
        public int index;
        public string lang;

        public Unity2ServerLang(int i,string l)
        {
            this.index = i;
            this.lang = l;
        }
    }

    /// <summary>
    /// Maps a language index to the name sent to the server in ChangeLangeuageMsg.
    /// </summary>
    private static readonly Unity2ServerLang[] unity2ServerLang = new Unity2ServerLang[] 
    { 
    new Unity2ServerLang(0,"english"),
    new Unity2ServerLang(1,"zhs"),
    new Unity2ServerLang(2,"Portuguese"),
    new Unity2ServerLang(3,"Spain"),
    new Unity2ServerLang(4,"french"),
    new Unity2ServerLang(5,"Germany"),
    new Unity2ServerLang(6,"Italy"),
    new Unity2ServerLang(7,"Russia"),
    new Unity2ServerLang(8,"Turkey"),
    new Unity2ServerLang(9,"poland"),
    new Unity2ServerLang(10,"Japan"),
    new Unity2ServerLang(11,"Korean"),
    new Unity2ServerLang(12,"zht"),
    new Unity2ServerLang(13,"Netherlands"),
    new Unity2ServerLang(14,"Vietnam"),
    new Unity2ServerLang(15,"Thailand"),
    new Unity2ServerLang(16,"Indonesia"), 
    };

    /// <summary>
    /// Searches linearly and returns "english" when no entry has the index.
    /// </summary>
    static string LangStr(int index)
    {
        foreach (Unity2ServerLang lang in unity2ServerLang)
        {
            if (lang.index == index)
                return lang.lang;
        }

        return "english";
    }

    public string GetLangStr()
    {
        return LangStr(index);
    }

    public void Initial()
    {
        if (initialed)
            return;
        // System languages not listed keep the current index, which is 0 on a first run.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English: index = 0; break;//英语
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified: index = 1; break;//中文
            case SystemLanguage.Portuguese: index = 2; break;//葡萄牙
            case SystemLanguage.Spanish: index = 3; break;//西班牙
            case SystemLanguage.French: index = 4; break;//法语
            case SystemLanguage.German: index = 5; break;//德语
            case SystemLanguage.Italian: index = 6; break;//意大利
            case SystemLanguage.Russian: index = 7; break;//俄罗斯
            case SystemLanguage.Turkish: index = 8; break;//土耳其语
            case SystemLanguage.Polish: index = 9; break;//波兰
            case SystemLanguage.Japanese: index = 10; break;//日本
            case SystemLanguage.Korean: index = 11; break;//韩国
            case SystemLanguage.ChineseTraditional: index = 12; break;//繁体中文
            case SystemLanguage.Dutch: index = 13; break;//荷兰
            case SystemLanguage.Vietnamese: index = 14; break;//越南语
            case SystemLanguage.Thai: index = 15; break;//泰国
            case SystemLanguage.Indonesian: index = 16; break;//印度尼西亚语
        }
        // A saved preference takes priority over the detected language.
        index = PlayerPrefs.GetInt("LangType",index);
        LoadHintTexts(index);
        initialed = true;
    }

    private List<string> langTypes = new List<string>();
    public List<string> GetLangTypes()
    {
        return langTypes;
    }
    /// <summary>
    /// The match is exact against lowercased header names, so type must be lowercase. langTypes
    /// stays empty until the first LoadHintTexts, so calling this before Initial throws.
    /// </summary>
    public void SetLangType(string type)
    {
        int result = langTypes.FindIndex(s => s.Equals(type));
        if (result == -1)
        {
            throw new System.Exception("not exists this language type");
        }
        else
        {
            currentLangType = result;

            Pk2Proto.ChangeLangeuageMsg msg = new Pk2Proto.ChangeLangeuageMsg();
            msg.Language = LangStr(this.index);
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }
    }
    /// <summary>
    /// The setter reloads every text for the new index before saving it to PlayerPrefs.
    /// </summary>
    public int currentLangType
    {
        get
        {
            return index;
        }
        private set
        {
            index = value;
            LoadHintTexts(index);
            PlayerPrefs.SetInt("LangType", index);
        }
    }

    private List<int> indices = new List<int>();
    private bool langTypesLoaded = false;
    /// <summary>
    /// Reads the header row once. Id, length limit, type, comment and blank columns are skipped.
    /// Every other column's position goes into indices and its name into langTypes at the same
    /// position. For a header of id, length limit, english, zhs, this gives indices [2, 3] and
    /// langTypes ["english", "zhs"].
    /// </summary>
    private void LoadLangTypes(System.Data.DataTable textTable)
    {
        if (langTypesLoaded)
            return;

        langTypesLoaded = true;

        int columnCount = textTable.Columns.Count;
        System.Data.DataRow langRow = textTable.Rows[0];
        int langCount = 0;

        for (int i = 0; i < columnCount; ++i)
        {
            string lang = langRow[i].ToString().ToLower();
            if(lang.Equals("id") || lang.Equals("length limit") || lang.Equals("type") || lang.Equals("context and comments") || string.IsNullOrEmpty(lang))
            {
                continue;
            }
            langCount++;
            indices.Add(i);
            langTypes.Add(lang);
        }
    }

    /// <summary>
    /// Re-reads the whole spreadsheet on every call. Row 0 is the header, column 0 holds the ID and
    /// column 1 the length limit. An empty limit becomes 0, and a non-numeric one makes int.Parse
    /// throw.
    /// </summary>
    private void LoadHintTexts(int index)
    {
        System.Data.DataSet ds;
        ds = ReadExcel.GameReadExcel(excelName);
        System.Data.DataTable texttable = ds.Tables[0];
        LoadLangTypes(texttable);
        hintTexts.Clear();
        int count = texttable.Rows.Count;
        for (int i = 1; i < count; ++i)
        {
            System.Data.DataRow drText = texttable.Rows[i];
            string id = drText[0].ToString().Trim();
            string lengthString = drText[1].ToString().Trim();
            var maxLength = string.IsNullOrEmpty(lengthString) ? 0 : int.Parse(lengthString);
            string[] texts = null;
            string emojiString = drText[indices[index]].ToString().Trim();
            // For any language other than the first, an empty cell falls back to the first
            // language column.
            if (index != 0 && string.IsNullOrEmpty(emojiString))
            {
                emojiString = drText[indices[0]].ToString().Trim();
            }
            if (string.IsNullOrEmpty(emojiString))
            {
                texts = new string[] { string.Empty };
            }
            else
            {
                // Splits into variants and drops empty pieces. "Hi|Hello" gives ["Hi", "Hello"],
                // while "||" gives an empty array, which the conversions treat as no text.
                texts = emojiString.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
            MtfText hintText = new MtfText(id, texts, maxLength, TextType.None);
            // When an ID appears in more than one row, the later row wins.
            if (hintTexts.ContainsKey(id))
            {
                hintTexts[id] = hintText;
            }
            else
            {
                hintTexts.Add(id, hintText);
            }
        }
    }

    private MtfText dumyHintText = new MtfText();
    public MtfText this[string id]
    {
        get
        {
            if (!initialed)
                Initial();
            if (hintTexts.ContainsKey(id))
                return hintTexts[id];

            // The shared fallback has a null Text, so it converts to an empty string or to
            // dummyStrs.
            return dumyHintText;
        }
    }
}


public class MtfText
{
    public MtfText() { }
    public MtfText(string id, string[] text, int lengthLimit, TextType textType)
    {
        this.ID = id;
        this.Text = text;
        this.LengthLimit = lengthLimit;
        this.TextType = textType;
    }
    public string ID { get; set; }
    public string[] Text { get; set; }
    public int LengthLimit { get; set; }
    public TextType TextType { get; set; }

    /// <summary>
    /// Yields only the first variant, or an empty string when there is none.
    /// </summary>
    public static implicit operator string(MtfText text)
    {
        if (text.Text == null || text.Text.Length == 0)
        {
            return string.Empty;
        }
        else
        {
            return text.Text[0];
        }
    }
    /// <summary>
    /// These four empty strings are returned, as one shared array, by every text with no variants.
    /// </summary>
    private static string[] dummyStrs = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
    public static implicit operator string[](MtfText text)
    {
        if (text.Text == null || text.Text.Length == 0)
        {
            return dummyStrs;
        }
        else
        {
            return text.Text;
        }
    }

    /// <summary>
    /// With at least one variant, id must be below Text.Length.
    /// </summary>
    public string this[int id]
    {
        get
        {
            if (Text == null || Text.Length == 0)
            {
                return string.Empty;
            }
            else
            {
                return Text[id];
            }
        }
    }
    public override string ToString()
    {
        if (Text == null || Text.Length == 0)
        {
            return string.Empty;
        }
        else
        {
            return Text[0];
        }
    }
}
