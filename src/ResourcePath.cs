/// <summary>
/// Resource paths of art shared by several views.
/// </summary>
public static class ResourcePath
{
    public const string Icon_Chest01 = "UI/Icons/Icon_Chest01";
    public const string Icon_Chest02 = "UI/Icons/Icon_Chest02";
    public const string Icon_Chest02_2 = "UI/Icons/Icon_Chest02_2";
}
