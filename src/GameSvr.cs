/*
 * Enums for server protocol values: game side, skill-learning and login errors, login states, ping
 * levels and tutorial types. The pbr OriginalName attributes tie each C# member to its name in the
 * protobuf definition, and Google.Protobuf reflection uses these names when mapping enum values to
 * and from their schema names.
 */
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Enum E_GAME_MODE</summary>
public enum E_GAME_MODE
{
    /// <summary>
    /// 无效
    /// </summary>
    NONE = 0,
    /// <summary>
    /// 射门方
    /// </summary>
    EGM_SHOOTING = 1,
    /// <summary>
    /// 守门方
    /// </summary>
    EGM_GOALKEEPING = 2,
}
/// <summary>Enum E_LEARN_SKILL_ERROR</summary>
public enum E_LEARN_SKILL_ERROR
{
    /// <summary>
    /// Zero is an error code here, so a default-initialised E_LEARN_SKILL_ERROR reads as
    /// LseNotEnoughFans.
    /// </summary>
    [pbr::OriginalName("LSE_NOT_ENOUGH_FANS")] LseNotEnoughFans = 0,
    [pbr::OriginalName("LSE_LEVEL_IS_WRONG")] LseLevelIsWrong = 1,
}
/// <summary>Enum E_LOGIN_ERROR</summary>
public enum E_LOGIN_ERROR
{
    [pbr::OriginalName("LE_OK")] LeOk = 0,
    [pbr::OriginalName("LE_NEED_GENDER")] LeNeedGender = 1,
    [pbr::OriginalName("LE_NEED_NICKNAME")] LeNeedNickname = 2,
    [pbr::OriginalName("LE_INVALID_NAME")] LeInvalidName = 3,
    [pbr::OriginalName("LE_INVALID_PASSWORD")] LeInvalidPassword = 4,
    [pbr::OriginalName("LS_BLACK_USER")] LsBlackUser = 5,
}

public enum E_LOGIN_STATES
{
    /// <summary>
    /// 服务器登入成功
    /// </summary>
    [pbr::OriginalName("LS_LOGIN_OK")] LsLoginOk = 0,
    /// <summary>
    /// 服务器登入失败
    /// </summary>
    [pbr::OriginalName("LS_LOGIN_FAILED")] LsLoginFailed = 1,
}

/// <summary>Enum E_PING_LEVEL</summary>
public enum E_PING_LEVEL
{
    [pbr::OriginalName("EPL_0")] Epl0 = 0,
    [pbr::OriginalName("EPL_1")] Epl1 = 1,
    [pbr::OriginalName("EPL_2")] Epl2 = 2,
    [pbr::OriginalName("EPL_3")] Epl3 = 3,
    [pbr::OriginalName("EPL_4")] Epl4 = 4,
    [pbr::OriginalName("EPL_5")] Epl5 = 5,
    /// <summary>
    /// EplMax shares the value 5 with Epl5. PreferredAlias = false marks it as the non-preferred
    /// name, so protobuf formatting of 5 uses EPL_5.
    /// </summary>
    [pbr::OriginalName("EPL_MAX", PreferredAlias = false)] EplMax = 5,
}

/// <summary>Enum E_TUTORIAL_TYPE</summary>
public enum E_TUTORIAL_TYPE
{
    TT_NONE = 0, // 无效
    TT_BASE = 1, // 基础
    TT_CURVE_BALL = 2, // 香蕉球
    TT_SPOON_BALL = 3, // 挑射
}
