/*
 * Shared static string constants, public and not readonly; values are used as written, for example
 * MeshHead is lowercase "head" while its field name is capitalized.
 */
using Google.Protobuf;

public class Tags
{
    public static string NeedSearch = "NeedSearch";
    public static string PlayerModel = "PlayerModel";
    public static string BallModel = "BallModel";

    public static string MeshHead = "head";

    public static string MyPlayerCamera = "MyPlyaerCamera";
    public static string OppPlayerCamera = "OppPlayerCamera";
    public static string ThreeDSsceneCamera = "3DSceneCamera";
    public static string ArtObj = "ArtObj";

    
}
