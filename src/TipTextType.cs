/// <summary>
/// Ids of texts in TextManager that views look up by constant.
/// </summary>
public static class TipTextType
{
    /// <summary>
    /// Each value matches its constant's name letter for letter, so adding an id means adding a
    /// constant whose name and string are the same.
    /// </summary>
    public const string TXT_00099 = "TXT_00099";
    public const string TXT_00155 = "TXT_00155";
    public const string TXT_00172 = "TXT_00172";
    public const string TXT_00232 = "TXT_00232";
    public const string TXT_00299 = "TXT_00299";
    public const string TXT_00300 = "TXT_00300";
    public const string TXT_00356 = "TXT_00356";
    public const string TXT_00357 = "TXT_00357";
    public const string TXT_00889 = "TXT_00889";
    public const string TXT_00890 = "TXT_00890";
    public const string TXT_00910 = "TXT_00910";
    public const string TXT_00942 = "TXT_00942";
    public const string TXT_00946 = "TXT_00946";
}
