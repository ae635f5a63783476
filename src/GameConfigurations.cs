/*
 * Loads game parameters by running a Lua script from Resources in an xLua environment and calling
 * its global GetGameConfigurations function, which returns a key-to-value dictionary. Values are
 * kept as two sets, my and opp, each with a current and a base dictionary, plus the dictionary
 * from the last load, which SetMyGlobalConfig and the RevertToGlobal methods use. Changes arrive
 * as extra Lua lines: GenerateLuaByDic rebuilds the script from its parsed lines with current
 * values, inserts the extra lines before the return, reruns it and passes each returned key to the
 * setters, which raise the change events. The Instance getter runs LoadConfigFile on first use, so
 * data is ready before any getter reads it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLua;

public class GameConfigurations
{
    /// <summary>
    /// The first access creates the object and loads the Lua file at once; later accesses return
    /// the same object without reloading.
    /// </summary>
    static public GameConfigurations Instance
    {
        get {
			if(instance==null)
			{
				instance=new GameConfigurations();
				instance.LoadConfigFile();
			}
			return instance;
		}
    }

    /// <summary>
    /// Name of the global Lua function that the script must define and that returns the parameter
    /// table.
    /// </summary>
    private const string CONFIGS_FUNCTION = "GetGameConfigurations";

    /// <summary>
    /// The CSharpCallLua attribute lets xLua bind a Lua function to this delegate; the function's
    /// returned table is converted to the dictionary.
    /// </summary>
    [CSharpCallLua]
    public delegate Dictionary<string, object> GetGameConfigurations();
	/// <summary>
	/// Holds the dictionary returned by the last ReadConfigFromResources call; SetMyGlobalConfig
	/// writes into it and the RevertToGlobal methods copy from it.
	/// </summary>
	private Dictionary<string, object> globalParamaters;
    public event System.Action<string, object> OnMyConfigChanged;
    public event System.Action<string, object> OnOppConfigChanged;
	
	static GameConfigurations instance;

	XLua.LuaEnv luaenv;

    /// <summary>
    /// Path that both Save methods write to, relative to the process working directory.
    /// </summary>
    readonly string CONFIGS_FILE_Assets = "Assets/Resources/GameConfigurations.txt";//本地保存
    /// <summary>
    /// Resource name loaded through ResourceManager, both for running the script and for parsing
    /// its lines in GetAllItems.
    /// </summary>
    public readonly string CONFIGS_FILE_ANDROID = "GameConfigurations";//apk内
    /// <summary>
    /// Current my values; the RevertMyConfigToBase method restores them from myBaseParameters.
    /// </summary>
    Dictionary<string, object> my_Parameters = new Dictionary<string, object>();
    Dictionary<string, object> myBaseParameters = new Dictionary<string, object>();
    Dictionary<string, object> opp_Parameters = new Dictionary<string, object>();
    Dictionary<string, object> oppBaseParameters = new Dictionary<string, object>();
    string configHeader = string.Empty;
    string configTail = string.Empty;
    public GameConfigurations()
    {
		luaenv = new XLua.LuaEnv();
		
    }

    private void CheckParameters()
    {
        if (my_Parameters.Count == 0)
        {
            LoadConfigFile();
        }
    }

    public void LoadConfigFile()
    {
        ReadConfigFromResources(CONFIGS_FILE_ANDROID,CONFIGS_FUNCTION);
    }

    /// <summary>
    /// Runs the script text, fetches the named function and merges its result into my_Parameters,
    /// overwriting matching keys and keeping any others. The merged set then seeds my base, opp
    /// base and opp current, so opp starts from my values and not only from the loaded ones.
    /// </summary>
    bool ReadConfigFromResources(string filePath, string funtionName = CONFIGS_FUNCTION)
    {
        var str=ResourceManager.Instance.Load<TextAsset>(filePath).text;
		luaenv.DoString(str);
		var getconf = luaenv.Global.Get<GetGameConfigurations>(funtionName);

		globalParamaters = getconf();
		foreach (var item in globalParamaters)
		{
            if (my_Parameters.ContainsKey(item.Key))
            {
                my_Parameters[item.Key] = item.Value;
            }
            else
            {
                my_Parameters.Add(item.Key, item.Value);
            }
		}
		// Each set gets its own dictionary, so adding or replacing entries in one leaves the
		// others alone.
		myBaseParameters = new Dictionary<string, object>(my_Parameters);
		oppBaseParameters = new Dictionary<string, object>(my_Parameters);
		opp_Parameters = new Dictionary<string, object>(my_Parameters);
        return true;
    }

    /// <summary>
    /// Swaps in a copy of the base values without raising OnMyConfigChanged.
    /// </summary>
    public void RevertMyConfigToBase()
    {
        my_Parameters = new Dictionary<string, object>(myBaseParameters);
    }

    void CheckError()
    {
       
    }

    public void RevertOppConfigToBase()
    {
        opp_Parameters = new Dictionary<string, object>(oppBaseParameters);
    }

    /// <summary>
    /// parasExpression holds Lua lines separated by CRLF; they are written into the regenerated
    /// script before its return line so they can assign entries before the table is returned. Each
    /// returned key already present goes through SetMyConfig, which raises the event only on a
    /// detected change; new keys are added and always raise it.
    /// </summary>
    public void ChangeMyConfig(string parasExpression, string funtionName = "GetGameConfigurations")
    {
        string[] appendLines = parasExpression.Split(new string[]{"\r\n"},System.StringSplitOptions.RemoveEmptyEntries);
        string mergeString = GenerateLuaByDic(my_Parameters, appendLines);
        // Running the regenerated text redefines the global function, so the Get below fetches the
        // version built from current my values.
        luaenv.DoString(mergeString);
		var getconf = luaenv.Global.Get<GetGameConfigurations>(funtionName);
		Dictionary<string,object> changedItems = getconf();

        foreach (var item in changedItems)
        {
            if (my_Parameters.ContainsKey(item.Key))
            {
                SetMyConfig(item.Key, item.Value);
            }
            else
            {
                my_Parameters.Add(item.Key, item.Value);
                if (OnMyConfigChanged != null)
                {
                    OnMyConfigChanged(item.Key, item.Value);
                }
            }
        }
        CheckError();
    }

    /// <summary>
    /// Same flow as ChangeMyConfig but built from and applied to opp_Parameters, raising
    /// OnOppConfigChanged.
    /// </summary>
    public void ChangeOppConfig(string parasExpression, string funtionName = "GetGameConfigurations")
    {
        string[] appendLines = parasExpression.Split(new string[]{"\r\n"},System.StringSplitOptions.RemoveEmptyEntries);
        string mergeString = GenerateLuaByDic(opp_Parameters, appendLines);
        luaenv.DoString(mergeString);
		var getconf = luaenv.Global.Get<GetGameConfigurations>(funtionName);
		Dictionary<string,object> changedItems = getconf();
        foreach (var item in changedItems)
        {
            if (opp_Parameters.ContainsKey(item.Key))
            {
                SetOppConfig(item.Key, item.Value);
            }
            else
            {
                opp_Parameters.Add(item.Key, item.Value);
                if (OnOppConfigChanged != null)
                {
                    OnOppConfigChanged(item.Key, item.Value);
                }
            }
        }
        CheckError();
    }

    /// <summary>
    /// A missing key or a failed Convert.ChangeType both yield default(T). For example an empty
    /// string left by ClearMySection read as int throws a FormatException inside and returns 0, and
    /// 2.5 read as int returns 2, since Convert rounds half to even.
    /// </summary>
    public T GetMyConfig<T>(string key)
    {
        if (!my_Parameters.ContainsKey(key))
        {
            return default(T);
        }
        object ss=my_Parameters[key];
        try
        {
            return (T)System.Convert.ChangeType(my_Parameters[key], typeof(T));
        }
        catch (System.Exception ex)
        {

            return default(T);
        }
    }

    /// <summary>
    /// Same lookup and conversion as GetMyConfig, over the current opp values.
    /// </summary>
    public T GetOppConfig<T>(string key)
    {
        if (!opp_Parameters.ContainsKey(key))
        {
            return default(T);
        }
        object ss = opp_Parameters[key];
        try
        {
            return (T)System.Convert.ChangeType(opp_Parameters[key], typeof(T));
        }
        catch (System.Exception ex)
        {

            return default(T);
        }
    }

    /// <summary>
    /// Reads the my base values, which only SetMyBaseConfig, SetMyGlobalConfig, loading and
    /// RevertMyConfigToGlobal change.
    /// </summary>
    public T GetMyBaseConfig<T>(string key)
    {
        if (!myBaseParameters.ContainsKey(key))
        {
            return default(T);
        }
        object ss = myBaseParameters[key];
        try
        {
            return (T)System.Convert.ChangeType(myBaseParameters[key], typeof(T));
        }
        catch (System.Exception ex)
        {

            return default(T);
        }
    }

    /// <summary>
    /// Reads the opp base values with the same default(T) fallback.
    /// </summary>
    public T GetOppBaseConfig<T>(string key)
    {
        if (!oppBaseParameters.ContainsKey(key))
        {
            return default(T);
        }
        object ss = oppBaseParameters[key];
        try
        {
            return (T)System.Convert.ChangeType(oppBaseParameters[key], typeof(T));
        }
        catch (System.Exception ex)
        {

            return default(T);
        }
    }

    /// <summary>
    /// The key must exist in the loaded dictionary or the indexer throws KeyNotFoundException.
    /// Whichever branch runs, the loaded entry becomes o; change events come only from the
    /// SetMyConfig and SetOppConfig calls reached through the two base setters.
    /// </summary>
    public void SetMyGlobalConfig(string key, object o)
    {
      
        bool isChanged = false;
        if (globalParamaters[key].GetType().IsPrimitive)
        {
            double myConfigNum, inputNum;
            if (double.TryParse(globalParamaters[key].ToString(), out myConfigNum) && double.TryParse(o.ToString(), out inputNum))
            {
                isChanged = System.Math.Abs(myConfigNum - inputNum) > 1e-5;
            }
            else
            {
                isChanged = !globalParamaters[key].Equals(o);
            }
        }
        if(isChanged)
		{
			if (OnMyConfigChanged != null)
			{
				globalParamaters[key] = o;
			}
			else globalParamaters[key] = o;
		}
		else globalParamaters[key] = o;
		SetMyBaseConfig(key, o);
        SetOppBaseConfig(key, o);
		
    }
	
    /// <summary>
    /// The key must already exist, since the indexer throws otherwise. A change is detected only
    /// when the stored value is a primitive: numbers compare as doubles within 1e-5, so 1.0
    /// replaced by 1.000001 raises no event, while an unparsable pair falls back to Equals. Stored
    /// strings are not primitive, so replacing one stores the value but raises no event.
    /// </summary>
    public void SetMyConfig(string key, object o)
    {
        bool isChanged = false;
        if (my_Parameters[key].GetType().IsPrimitive)
        {
            double myConfigNum, inputNum;
            if (double.TryParse(my_Parameters[key].ToString(), out myConfigNum) && double.TryParse(o.ToString(), out inputNum))
            {
                isChanged = System.Math.Abs(myConfigNum - inputNum) > 1e-5;
            }
            else
            {
                isChanged = !my_Parameters[key].Equals(o);
            }
        }
        if (isChanged)
        {
            if (OnMyConfigChanged != null)
            {
                my_Parameters[key] = o;
                OnMyConfigChanged(key, o);
            }
            else my_Parameters[key] = o;
        }
        else my_Parameters[key] = o;
    }

    /// <summary>
    /// Base is written before current, so a later RevertMyConfigToBase keeps this value.
    /// </summary>
    public void SetMyBaseConfig(string key, object o)
    {
        myBaseParameters[key] = o;
        SetMyConfig(key, o);
    }

    /// <summary>
    /// Mirror of SetMyConfig for the opp set: same primitive-only detection and 1e-5 tolerance,
    /// raising OnOppConfigChanged.
    /// </summary>
    public void SetOppConfig(string key, object o)
    {
        bool isChanged = false;
        if (opp_Parameters[key].GetType().IsPrimitive)
        {
            double oppConfigNum, inputNum;
            if (double.TryParse(opp_Parameters[key].ToString(), out oppConfigNum) && double.TryParse(o.ToString(), out inputNum))
            {
                isChanged = System.Math.Abs(oppConfigNum - inputNum) > 1e-5;
            }
            else
            {
                isChanged = !opp_Parameters[key].Equals(o);
            }
        }
        if (isChanged)
        {
            if (OnOppConfigChanged != null)
            {
                opp_Parameters[key] = o;
                OnOppConfigChanged(key, o);
            }
            else opp_Parameters[key] = o;
        }
        else opp_Parameters[key] = o;

    }

    /// <summary>
    /// Writes the opp base first, then the current opp value through SetOppConfig.
    /// </summary>
    public void SetOppBaseConfig(string key, object o)
    {
        oppBaseParameters[key] = o;
        SetOppConfig(key, o);
    }

    /// <summary>
    /// Replaces the current set with a copy of the argument; base values stay and no events are
    /// raised.
    /// </summary>
    public void SetMyConfigs(Dictionary<string, object> newConfigs)
    {
        my_Parameters = new Dictionary<string, object>(newConfigs);
    }

    public void SetOppConfigs(Dictionary<string, object> newConfigs)
    {
        opp_Parameters = new Dictionary<string, object>(newConfigs);
    }

    /// <summary>
    /// Returns the live dictionary, so caller edits change config directly; SetMyConfigs and the
    /// Revert methods swap in a new dictionary, after which a held reference no longer tracks the
    /// config.
    /// </summary>
    public Dictionary<string, object> GetMyParameters()
    {
        return my_Parameters;
    }

    public Dictionary<string, object> GetOppParameters()
    {
        return opp_Parameters;
    }

    /// <summary>
    /// Writes one line per item using ConfigItem.ToString.
    /// </summary>
    string GenerateLuaByConfigs(List<ConfigItem> configs)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        foreach (ConfigItem item in configs)
        {
            builder.AppendLine(item.ToString());
        }
        return builder.ToString();
    }

    /// <summary>
    /// Walks the cached parsed lines, overwriting each key line's Value in place with the
    /// dictionary's value, strings wrapped in double quotes. A key missing from paraDic throws
    /// inside and is caught, so that line keeps whatever Value it last held.
    /// </summary>
    string GenerateLuaByDic(Dictionary<string, object> paraDic, string[] appendLines = null)
    {
        items = GetAllItems();
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        foreach (ConfigItem item in items)
        {
            if (item.IsValidKey)
            {

                try
                {

                    object value = paraDic[item.Key];
                    if (value is string)
                    {
                        item.Value = "\"" + paraDic[item.Key].ToString() + "\"";
                    }
                    else
                    {
                        item.Value = paraDic[item.Key].ToString();
                    }
                }
                catch (System.Exception)
                {

                }
            }
            // The extra lines go before every line whose text contains "return", which in the
            // template puts them ahead of the table being returned.
            if (item.Content.Contains("return") && appendLines != null)
            {
                foreach (string extendLine in appendLines)
                {
                    builder.AppendLine(extendLine);
                }
            }
            builder.AppendLine(item.ToString());
        }
        return builder.ToString();
    }

    public IEnumerable<string> GetSectionAllKeys(string sectionName)
    {
        return GetSectionAllConfig(sectionName).Select(c => c.Key);
    }

    /// <summary>
    /// Section headers and plain lines are included too, with a null Key, because every item
    /// carries the name of the section it falls under.
    /// </summary>
    public IEnumerable<ConfigItem> GetSectionAllConfig(string sectionName)
    {
        List<ConfigItem> items = GetAllItems();
        return items.Where(c => c.SectionName.Equals(sectionName));
    }

    public void ClearMySection(string sectionName)
    {
        IEnumerable<string> keys = GetSectionAllKeys(sectionName);
        foreach (string item in keys)
        {
            // Skips the header and plain lines of the section, which carry no key.
            if (string.IsNullOrEmpty(item)) continue;
            SetMyConfig(item, string.Empty);
        }
    }

    public void ClearOppSection(string sectionName)
    {
        IEnumerable<string> keys = GetSectionAllKeys(sectionName);
        foreach (string item in keys)
        {
            if (string.IsNullOrEmpty(item)) continue;
            SetOppConfig(item, string.Empty);
        }
    }

    /// <summary>
    /// Regenerates the script with current my values and overwrites the file; SaveOppConifg writes
    /// the same path, so the later call wins.
    /// </summary>
    public void SaveMyConfig()
    {
        string myConfigLuaStr = GenerateLuaByDic(my_Parameters, null);
        System.IO.File.WriteAllText(CONFIGS_FILE_Assets, myConfigLuaStr);
    }

    public void SaveOppConifg()
    {
        string myConfigLuaStr = GenerateLuaByDic(opp_Parameters, null);
        System.IO.File.WriteAllText(CONFIGS_FILE_Assets, myConfigLuaStr);
    }

    /// <summary>
    /// Parsed lines, filled once by GetAllItems and reused; GenerateLuaByDic writes new values into
    /// these same objects.
    /// </summary>
    List<ConfigItem> items;

    public void Dispose()
    {
        if (luaenv != null)
        {
            luaenv.Dispose();
        }
    }

    /// <summary>
    /// Parses the script once into one item per non-empty line. In the regex, group 2 is the key,
    /// group 3 the value and group 4 the trailing comment; since group 3 is greedy, the value runs
    /// up to the last "--" on the line. For example p["a"] = 5 -- note gives key a, value 5 and
    /// comment -- note.
    /// </summary>
    public List<ConfigItem> GetAllItems()
    {
        if (items != null) return items;
        items = new List<ConfigItem>();
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("(p\\[\"(.+?)\"\\]\\s*=)\\s*(.+)?(--.*)");
        string confString = ResourceManager.Instance.Load<TextAsset>(CONFIGS_FILE_ANDROID).text;
        string[] configLines = confString.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string line in configLines)
        {
            ConfigItem item = new ConfigItem();
            var tmpLine = line;
            item.Content = tmpLine;
            // The pattern needs a "--" comment, so lines with no "--" get an empty one added to
            // match.
            if (!tmpLine.Contains("--")) tmpLine += " --";
            System.Text.RegularExpressions.Match match = regex.Match(tmpLine);
            if (match.Success)
            {
                item.IsValidKey = true;
                string key = match.Groups[2].Value.Trim();
                string v = match.Groups[3].Value.Trim();
                // A bare "--", including the one added above, stands for no comment.
                string comment = match.Groups[4].Value == "--" ? string.Empty : match.Groups[4].Value;
                item.Key = key;
                item.Value = v;
                item.Comment = comment;
                // Key lines take the name of the nearest section header above them, or an empty
                // name before the first header.
                ConfigItem sectionItem = items.FindLast(c => c.IsSection);
                item.SectionName = sectionItem != null ? sectionItem.SectionName : string.Empty;
            }
            else
            {
                item.IsValidKey = false;
                // A header such as --[Camera] yields the section name Camera, taken between the
                // first "[" and the first "]".
                if (line.Trim().StartsWith("--["))
                {
                    item.IsSection = true;
                    string section = line.Trim();
                    int idx1 = section.IndexOf("[");
                    int idx2 = section.IndexOf("]");
                    item.SectionName = section.Substring(idx1 + 1, idx2 - idx1 - 1);
                }
                else
                {
                    item.IsSection = false;
                    ConfigItem itemIsSection = items.FindLast(c => c.IsSection);
                    if (itemIsSection != null)
                    {
                        item.SectionName = itemIsSection.SectionName;
                    }
                    else
                    {
                        item.SectionName = string.Empty;
                    }
                }
            }
            items.Add(item);
        }
        return items;
    }

    /// <summary>
    /// Resets my base and current values from the loaded dictionary, including any edits made by
    /// SetMyGlobalConfig.
    /// </summary>
    public void RevertMyConfigToGlobal()
    {
		myBaseParameters = new Dictionary<string, object>(globalParamaters);
		my_Parameters = new Dictionary<string, object>(myBaseParameters);
    }

    public void RevertOppConfigToGlobal()
    {
		oppBaseParameters = new Dictionary<string, object>(globalParamaters);
		opp_Parameters = new Dictionary<string, object>(oppBaseParameters);
    }
}

/// <summary>
/// One line of the config script: key lines are rebuilt by ToString as a tab, p["key"]=value, a tab
/// and the comment, while all other lines are echoed as read.
/// </summary>
public class ConfigItem
{
    public bool IsValidKey { set; get; }
    public string Key { set; get; }
    public string Value { set; get; }
    public string Comment { set; get; }
    public string Content { set; get; }
    public bool IsSection { set; get; }
    public string SectionName { set; get; }

    public override string ToString()
    {
        string line = string.Empty;
        if (!IsValidKey)
        {
            return Content;
        }
        line = "\tp[\"" + Key + "\"]=" + Value + "\t" + Comment;
        return line;
    }
}
