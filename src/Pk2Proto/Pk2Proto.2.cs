#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Enums
  /// <summary>
  /// Protobuf treats the zero member as the default, so an unset skill field reads as CommonSkill,
  /// not Unknow; values outside 0–3 received from a peer are kept as plain integer casts.
  /// </summary>
  public enum SkillType {
    [pbr::OriginalName("CommonSkill")] CommonSkill = 0,
    [pbr::OriginalName("ShootSkill")] ShootSkill = 1,
    [pbr::OriginalName("KeepSkill")] KeepSkill = 2,
    [pbr::OriginalName("Unknow")] Unknow = 3,
  }

  /// <summary>
  /// Five areas numbered 0 to 4 from Left through Right; Left is what an unset field decodes to.
  /// </summary>
  public enum TecArea {
    [pbr::OriginalName("Left")] Left = 0,
    [pbr::OriginalName("LeftTop")] LeftTop = 1,
    [pbr::OriginalName("Top")] Top = 2,
    [pbr::OriginalName("RightTop")] RightTop = 3,
    [pbr::OriginalName("Right")] Right = 4,
  }

  /// <summary>
  /// Inside the Pk2Proto namespace an unqualified ValueType resolves to this enum, not
  /// System.ValueType. The C# names are capitalized while OriginalName keeps the lowercase coin and
  /// fans, which JSON output uses.
  /// </summary>
  public enum ValueType {
    [pbr::OriginalName("coin")] Coin = 0,
    [pbr::OriginalName("fans")] Fans = 1,
  }

  /// <summary>
  /// Null = 0 is what an absent task type decodes to. JSON uses the OriginalName spellings such as
  /// Get_FresChest, so JSON input must match those rather than C# names like GetFresChest.
  /// </summary>
  public enum TaskType {
    [pbr::OriginalName("Null")] Null = 0,
    [pbr::OriginalName("InBall")] InBall = 1,
    [pbr::OriginalName("Get_FresChest")] GetFresChest = 2,
    [pbr::OriginalName("ItemUpGrade")] ItemUpGrade = 3,
    [pbr::OriginalName("Get_FansLetter")] GetFansLetter = 4,
    [pbr::OriginalName("Get_LeaguaCoins")] GetLeaguaCoins = 5,
    [pbr::OriginalName("EquipUpgrade")] EquipUpgrade = 6,
    [pbr::OriginalName("BigWin")] BigWin = 7,
    [pbr::OriginalName("Win")] Win = 8,
    [pbr::OriginalName("WinInRow")] WinInRow = 9,
    [pbr::OriginalName("InBall_DeadSpace")] InBallDeadSpace = 10,
    [pbr::OriginalName("InBall_High")] InBallHigh = 11,
    [pbr::OriginalName("Defanc_HdldBall")] DefancHdldBall = 12,
    [pbr::OriginalName("InBall_Post")] InBallPost = 13,
    [pbr::OriginalName("Win_OnlyDropBall")] WinOnlyDropBall = 14,
    [pbr::OriginalName("Win_OnlyCurveBall")] WinOnlyCurveBall = 15,
    [pbr::OriginalName("Win_OnlyStraightBall")] WinOnlyStraightBall = 16,
    [pbr::OriginalName("FullSpeedBall")] FullSpeedBall = 17,
    [pbr::OriginalName("Win_NotUseItem")] WinNotUseItem = 18,
    [pbr::OriginalName("UseItemCount")] UseItemCount = 19,
    [pbr::OriginalName("UseSpecailItem")] UseSpecailItem = 20,
    [pbr::OriginalName("SendEmoj")] SendEmoj = 21,
    [pbr::OriginalName("World_FriendMath")] WorldFriendMath = 22,
    [pbr::OriginalName("Club_FriendMath")] ClubFriendMath = 23,
    [pbr::OriginalName("Win_FriendMath")] WinFriendMath = 24,
    [pbr::OriginalName("Get_VictoryChest")] GetVictoryChest = 25,
    [pbr::OriginalName("Get_Chest")] GetChest = 26,
    [pbr::OriginalName("Get_ChestEquip")] GetChestEquip = 27,
    [pbr::OriginalName("Get_ChestFace")] GetChestFace = 28,
    [pbr::OriginalName("Get_DiscountItem")] GetDiscountItem = 29,
  }

  /// <summary>
  /// With CostDiamond as the only member and also zero, an unset field and an explicit CostDiamond
  /// are indistinguishable on the wire.
  /// </summary>
  public enum RestoreWayType {
    [pbr::OriginalName("CostDiamond")] CostDiamond = 0,
  }

  /// <summary>
  /// 幸运补给类型
  /// </summary>
  public enum LoteryType {
    /// <summary>
    /// 普通幸运补给
    /// </summary>
    [pbr::OriginalName("OridinaryLotery")] OridinaryLotery = 0,
    /// <summary>
    /// 钻石幸运补给
    /// </summary>
    [pbr::OriginalName("GemLotery")] GemLotery = 1,
  }

  /// <summary>
  /// 球员部件类型
  /// </summary>
  public enum Part {
    /// <summary>
    /// 球服
    /// </summary>
    [pbr::OriginalName("JERSEY")] Jersey = 0,
    /// <summary>
    /// 球裤
    /// </summary>
    [pbr::OriginalName("SHORTS")] Shorts = 1,
    /// <summary>
    /// 球鞋
    /// </summary>
    [pbr::OriginalName("BOOTS")] Boots = 2,
    /// <summary>
    /// 队长袖标
    /// </summary>
    [pbr::OriginalName("ARMBAND")] Armband = 3,
    /// <summary>
    /// 换装部件，含换装的衣、裤、袜、鞋、脚扣和袖标等等
    /// </summary>
    [pbr::OriginalName("COSTUME")] Costume = 4,
    /// <summary>
    /// 球衣号码
    /// </summary>
    [pbr::OriginalName("JERSEY_NUMBER")] JerseyNumber = 5,
    /// <summary>
    /// 皮肤颜色
    /// </summary>
    [pbr::OriginalName("SKIN_COLOR")] SkinColor = 7,
    /// <summary>
    /// 发型装饰
    /// </summary>
    [pbr::OriginalName("HAIR_DECORATE")] HairDecorate = 8,
    /// <summary>
    /// 眼睛
    /// </summary>
    [pbr::OriginalName("EYES")] Eyes = 9,
    /// <summary>
    /// 眼睛装饰
    /// </summary>
    [pbr::OriginalName("EYES_DECORATE")] EyesDecorate = 10,
    /// <summary>
    /// 嘴巴
    /// </summary>
    [pbr::OriginalName("MOUTH")] Mouth = 11,
    /// <summary>
    /// 胡子
    /// </summary>
    [pbr::OriginalName("BEARD")] Beard = 12,
    /// <summary>
    /// 面部纹身
    /// </summary>
    [pbr::OriginalName("FACE_TATTOO")] FaceTattoo = 13,
    /// <summary>
    /// 手持足球
    /// </summary>
    [pbr::OriginalName("BALL")] Ball = 14,
    /// <summary>
    /// 门将手套
    /// </summary>
    [pbr::OriginalName("GLOVES")] Gloves = 15,
    /// <summary>
    /// Values 6 and 16 are skipped, so Count is 17 while only 15 members precede it and the highest
    /// is Gloves = 15; a table sized by Count and indexed by Part covers every member, with slots 6
    /// and 16 unused.
    /// </summary>
    [pbr::OriginalName("COUNT")] Count = 17,
  }

  #endregion

}

#endregion Designer generated code
