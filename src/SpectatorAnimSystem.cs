/// <summary>
/// 动画系统数据
/// </summary>
public class SpectatorAnimSystem
{
    /// <summary>
    /// 等待2达球时站立时间 最大值
    /// </summary>
    public const float MAX_STAND_TIME = 2.5f;
    /// <summary>
    /// 等待2达球时站立时间 最小值
    /// </summary>
    public const float MIN_STAND_TIME = 1f;
    /// <summary>
    /// s1动画到s2动画过渡时间
    /// </summary>
    public const float TO_S2S_TIME = 1.5f;
    /// <summary>
    /// 每帧动画时间 
    /// </summary>
    public const short PER_FRAME_TIME = 33;
    /// <summary>
    /// 整个进球序列持续时间
    /// </summary>
    private float _maxGoalAnimTime;

    /// <summary>
    /// Only this class can read it, through the private getter of Goal.
    /// </summary>
    private bool _goal = false;  // 是否黑屏

    /// <summary>
    /// 12 entries, four image types times three animations, in the same order as
    /// FrameAnimationLoaderEx.animIndex.
    /// </summary>
    private AnimData[] animDatas = new AnimData[(3*4)];

    /// <summary>
    /// Copies start and length as bytes. The goal duration uses group 0's lengths: 7 * 2 * 33 /
    /// 1000 = 0.462 plus 20 * 33 / 1000 = 0.66 plus 2.5, 1.5 and 0.264, for a total of 5.386
    /// seconds. Integer multiplication happens before the float division.
    /// </summary>
    public SpectatorAnimSystem()
    {
        var anims = FrameAnimationLoaderEx.animIndex;
        for (int j = 0; j < 4; ++j)
        {
            for (int i = 0; i < 3; ++i)
            {
                animDatas[j * 3 + i] = new AnimData()
                {
                    animType = (AnimType)i,
                    startFrame = (byte)anims[j * 3 + i][0],
                    length = (byte)anims[j * 3 + i][1]
                };
            }
        }
        // S2动画2遍 + S1动画1遍 + 进球等待最大时间 + 尾声, 每48帧播放一次，每帧33ms
        _maxGoalAnimTime = (animDatas[2].length * 2 * PER_FRAME_TIME) / 1000f + (animDatas[1].length* PER_FRAME_TIME) / 1000f +
            MAX_STAND_TIME + TO_S2S_TIME + 0.264f;
    }

    public float maxGoalAnimTime{ get { return _maxGoalAnimTime; } private set { _maxGoalAnimTime = value; } }

    public bool Goal { private get { return _goal; } set { _goal = value; } }

    /// <summary>
    /// Valid indices are 0-11; there is no bounds check.
    /// </summary>
    public AnimData GetAnimData(byte animIndex) { return animDatas[animIndex]; }
}
