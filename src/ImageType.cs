/// <summary>
/// Byte-backed image choices numbered 0 to 3; Max equals 4, their count.
/// </summary>
public enum ImageType : byte
{
    boy1 = 0,
    boy2 = 1,
    girl1 = 2,
    girl2 = 3,

    Max,
}
