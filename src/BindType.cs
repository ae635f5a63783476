/// <summary>
/// Account binding kinds: faceBook is 0 and googleplaygames is 1.
/// </summary>
public enum BindType
{
    faceBook,
    googleplaygames,
};
