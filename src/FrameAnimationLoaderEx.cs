/*
 * Holds the frame tables and textures for the spectator animations, grouped into four image types
 * with three animations each. On first use the static constructor loads a color-and-mask texture
 * and an alpha texture for every image type. A combined index of 3 * imageType + animType picks a
 * {startFrame, length} pair from animIndex. All four groups repeat the same three frame ranges, so
 * every image type shares timing and differs only in its textures. The scales rows give each image
 * type a per-frame y offset ratio for frames 0-47.
 */
using UnityEngine;

/// <summary>
/// 动画加载策略类
/// </summary>
public static class FrameAnimationLoaderEx
{
    /// <summary>
    /// 动画帧索引数组{index,length}
    /// </summary>
    public static readonly int[][] animIndex = new int[][]
    {
        new int[]{ 0,21},// 站立动画,0-20帧，21帧
        new int[]{21,20},// 欢呼动画,21-40帧，20帧
        new int[]{41,7 },// 坐下动画,41-47帧，7帧
        new int[]{ 0,21},
        new int[]{21,20},
        new int[]{41,7 },
        new int[]{ 0,21},
        new int[]{21,20},
        new int[]{41,7 },
        new int[]{ 0,21},
        new int[]{21,20},
        new int[]{41,7 }
    };

    /// <summary>
    /// Resource folder prefix, so a full path looks like
    /// "SpectatorCustomization/AnimationsEx/boy1_alpha".
    /// </summary>
    private const string ANIM_PATH = "SpectatorCustomization/AnimationsEx";

    /// <summary>
    /// Row i is read for (ImageType)i. Column 0 is the color-and-mask texture name and column 1 is
    /// the alpha texture name, which matches the slots in texsLists.
    /// </summary>
    private static readonly string[][] texspath = new string[][]
    {
        new string[] {"boy1_color&mask", "boy1_alpha" },
        new string[] {"boy2_color&mask", "boy2_alpha" },
        new string[] {"girl1_color&mask", "girl1_alpha" },
        new string[] {"girl2_color&mask", "girl2_alpha" }
    };
    /// <summary>
    /// Filled by the static constructor. [type][0] holds the color-and-mask texture and [type][1]
    /// holds the alpha texture.
    /// </summary>
    private static Texture2D[][] texsLists = new Texture2D[4][];// 根据imgType可以判断是哪种动画类型

    // 每一帧头顶渲染y方向偏移比例[0-47帧]
    private static readonly float[][] scales = new float[][]
    {
        new float[]{0.33333334f,0.33333334f,0.33333334f,0.33333334f,0.32941177f,0.3254902f,0.31764707f,0.3137255f,0.30980393f,0.30588236f,
                    0.3019608f,0.3019608f,0.3019608f,0.30588236f,0.30980393f,0.31764707f,0.32156864f,0.3254902f,0.3254902f,0.32941177f,
                    0.33333334f,0.08627451f,0.08235294f,0.08235294f,0.078431375f,0.07058824f,0.09019608f,0.14901961f,0.21176471f,0.2784314f,
                    0.3019608f,0.3019608f,0.29411766f,0.2784314f,0.2627451f,0.23529412f,0.2f,0.16862746f,0.14117648f,0.101960786f,
                    0.08627451f,0.09019608f,0.10980392f,0.16078432f,0.22745098f,0.29411766f,0.3254902f,0.33333334f
        },
        new float[]{0.2784314f,0.26666668f,0.25882354f,0.2509804f,0.24313726f,0.23529412f,0.23137255f,0.22352941f,0.21960784f,0.21568628f,
                    0.21568628f,0.21568628f,0.21960784f,0.22352941f,0.23137255f,0.23529412f,0.24313726f,0.2509804f,0.25882354f,0.26666668f,
                    0.2784314f,0.2509804f,0.24313726f,0.27058825f,0.2784314f,0.27058825f,0.23529412f,0.23921569f,0.26666668f,0.27058825f,
                    0.27058825f,0.24313726f,0.25490198f,0.27058825f,0.27058825f,0.27450982f,0.2627451f,0.27058825f,0.26666668f,0.26666668f,
                    0.2509804f,0.2509804f,0.25490198f,0.25882354f,0.26666668f,0.26666668f,0.27058825f,0.2784314f },
        new float[]{0.28235295f,0.28235295f,0.28235295f,0.2784314f,0.26666668f,0.25882354f,0.2509804f,0.24313726f,0.23921569f,0.23529412f,
                    0.23137255f,0.23529412f,0.23921569f,0.24313726f,0.2509804f,0.2627451f,0.27058825f,0.28235295f,0.28235295f,0.28235295f,
                    0.28235295f,0.3137255f,0.32156864f,0.31764707f,0.30980393f,0.30588236f,0.3019608f,0.29411766f,0.2901961f,0.2901961f,
                    0.2784314f,0.2627451f,0.25490198f,0.25882354f,0.28235295f,0.29411766f,0.3019608f,0.30588236f,0.3137255f,0.32156864f,
                    0.3137255f,0.3137255f,0.2784314f,0.23921569f,0.22745098f,0.23137255f,0.26666668f,0.28235295f},
        new float[]{0.2627451f,0.26666668f,0.27450982f,0.28235295f,0.29411766f,0.2901961f,0.28627452f,0.28627452f,0.28627452f,0.29411766f,
                    0.29411766f,0.29803923f,0.29803923f,0.3019608f,0.29411766f,0.28627452f,0.28235295f,0.27450982f,0.27058825f,0.26666668f,
                    0.2627451f,0.2901961f,0.2901961f,0.29411766f,0.29411766f,0.29411766f,0.29411766f,0.29411766f,0.29803923f,0.3019608f,
                    0.3019608f,0.3019608f,0.3019608f,0.29803923f,0.29411766f,0.2901961f,0.2901961f,0.2901961f,0.2901961f,0.2901961f,
                    0.2901961f,0.29411766f,0.29411766f,0.29411766f,0.2901961f,0.28627452f,0.2784314f,0.2627451f }
    };

    /// <summary>
    /// Runs once, before any static member is first used, so all eight textures are loaded eagerly
    /// rather than on demand.
    /// </summary>
    static FrameAnimationLoaderEx()
    {
        // The bound 4 must match the row counts of texspath and scales, because values 0-3 are
        // cast to ImageType and used as row indices.
        for(int i = 0;i < 4;++i)
        {
            // The inner array must exist before LoadAnimation writes slots 0 and 1 into it.
            texsLists[i] = new Texture2D[2];
            LoadAnimation((ImageType)i);
        }
    }

    /// <summary>
    /// No null check: this returns whatever ResourceManager.Load produced for the color-and-mask
    /// path.
    /// </summary>
    public static Texture2D GetColorAndMaskTex(ImageType imageType){ return texsLists[(int)imageType][0]; }

    public static Texture2D GetAlphaTex(ImageType imageType){ return texsLists[(int)imageType][1]; }

    private static void LoadAnimation(ImageType imageType)
    {
        string path = ANIM_PATH + "/" + texspath[(int)imageType][0];
        texsLists[(int)imageType][0] = ResourceManager.Instance.Load<Texture2D>(path);
        path = ANIM_PATH + "/" + texspath[(int)imageType][1];
        texsLists[(int)imageType][1] = ResourceManager.Instance.Load<Texture2D>(path);
    }

    /// <summary>
    /// animType对应不同类型的观众动画
    /// index = 3*imgType + animType
    /// </summary>
    /// <param name="oldAnimIndex">旧的动作类型(衣服变了,动作由多出来的衣服种类决定)</param>
    /// <param name="type">观众动作类型</param>
    /// <returns></returns>
    public static byte GetAnimIndex(byte oldAnimIndex,AnimType type)
    {
        // The offset is the start of the group of three that oldAnimIndex falls in: 0-2 gives 0,
        // 3-5 gives 3, 6-8 gives 6, and anything from 9 up gives 9. This keeps the image group and
        // swaps only the animation slot. For example, oldAnimIndex 7 with type 1 gives 6 + 1 = 7.
        byte offset = 0;
        if (oldAnimIndex < 3)
        { offset = 0; }
        else if (oldAnimIndex < 6)
        { offset = 3; }
        else if (oldAnimIndex < 9)
        { offset = 6; }
        else
        { offset = 9; } 
        // The sum stays within 0-11 only while (byte)type is 0-2.
        return (byte)(offset + (byte)type);
    }

    /// <summary>
    /// animType对应不同类型的观众动画
    /// index = 3*imgType + animType
    /// </summary>
    public static byte GetAnimIndex(ImageType imageType, AnimType animType) { return (byte)((3 * (byte)imageType) + (byte)animType); }
    /// <summary>
    /// Returns the shared row itself, so writing to it changes the table for every caller. Example:
    /// imageType 2 with animType 1 gives index 7, which is {21,20}, frames 21-40.
    /// </summary>
    public static int[] GetAnim(ImageType imageType, AnimType animType) { return animIndex[3 * (byte)imageType + (byte)animType]; }

    /// <summary>
    /// The row has 48 entries and is indexed by absolute frame number; the last range {41,7} ends
    /// at frame 47.
    /// </summary>
    public static float[] GetScale(ImageType type) { return scales[(int)type]; }
}
