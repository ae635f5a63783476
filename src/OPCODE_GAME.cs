#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Enums
/// <summary>
/// Every member has an explicit int value, so reordering, inserting or deleting a line never shifts
/// another member's number; only editing a literal changes one. A C# enum accepts any int, so
/// casting a number that has no member here, such as 4 or 4135, gives an unnamed value rather than
/// an exception. `Enum.IsDefined` returns false for such a value, and `ToString` returns just its
/// digits. Checked entry by entry, no two members share a number, so each listed value maps back to
/// exactly one name. The enum is declared outside any namespace.
/// </summary>
public enum OPCODE_GAME {
  /// <summary>
  /// Zero is what a new variable, an array slot or an unassigned field of this type holds, so
  /// reading `OpBegin` can't tell an explicit choice from no choice. Google.Protobuf treats zero as
  /// the default for enum fields, and a proto3 field left at its default is not written when the
  /// message is serialized.
  /// </summary>
  [pbr::OriginalName("OP_BEGIN")] OpBegin = 0,
  [pbr::OriginalName("OP_REGISTER")] OpRegister = 1,
  [pbr::OriginalName("OP_SHOPPING")] OpShopping = 2,
  [pbr::OriginalName("OP_LOADING")] OpLoading = 3,
  /// <summary>
  /// The numbers 4 and 5 have no member. Casting either one gives an unnamed value, not `OpLoading`
  /// or `OpClientReady`.
  /// </summary>
  [pbr::OriginalName("OP_CLIENT_READY")] OpClientReady = 6,
  [pbr::OriginalName("OP_CLIENT_NO_READY")] OpClientNoReady = 7,
  /// <summary>
  /// The numbers 8 through 20 are unassigned, so this block jumps from 7 straight to 21.
  /// </summary>
  [pbr::OriginalName("OP_ENDURANCE")] OpEndurance = 21,
  [pbr::OriginalName("OP_CHECK_VERSION")] OpCheckVersion = 22,
  [pbr::OriginalName("OP_MASTER")] OpMaster = 23,
  [pbr::OriginalName("OP_LOGOUT")] OpLogout = 24,
  /// <summary>
  /// The numbers 25 through 28 are unassigned between `OpLogout` (24) and this member (29).
  /// </summary>
  [pbr::OriginalName("OP_LISTEN_PLAYER")] OpListenPlayer = 29,
  /// <summary>
  /// Here and through this block, a request name and its push name sit one number apart: 30 and 31
  /// here, then 38/39, 43/44, 47/48, 49/50, 54/55, 63/64, 67/68 and 69/70. The request value is
  /// even in some pairs and odd in others, so parity can't tell the two roles apart. Only the name
  /// shows which is which.
  /// </summary>
  [pbr::OriginalName("OP_REQUEST_BOSS")] OpRequestBoss = 30,
  [pbr::OriginalName("OP_PUSH_BOSS")] OpPushBoss = 31,
  [pbr::OriginalName("OP_KICK_OUT_LEVEL")] OpKickOutLevel = 32,
  /// <summary>
  /// The members from 33 to 37 form two separate sets. One is 33/34; the other is a request, cancel
  /// and response at 35, 36 and 37. Code matching one set doesn't match the other.
  /// </summary>
  [pbr::OriginalName("OP_IAP_REQUEST")] OpIapRequest = 33,
  [pbr::OriginalName("OP_IAP_RESPONSE")] OpIapResponse = 34,
  [pbr::OriginalName("OP_IAP91_REQUEST")] OpIap91Request = 35,
  [pbr::OriginalName("OP_IAP91_CANCEL_REQUEST")] OpIap91CancelRequest = 36,
  [pbr::OriginalName("OP_IAP91_RESPONSE")] OpIap91Response = 37,
  [pbr::OriginalName("OP_REQUEST_FRIEND_LIST")] OpRequestFriendList = 38,
  [pbr::OriginalName("OP_PUSH_FRIEND_LIST")] OpPushFriendList = 39,
  [pbr::OriginalName("OP_MANAGE_FRIEND")] OpManageFriend = 40,
  [pbr::OriginalName("OP_REQUEST_MESSAGES")] OpRequestMessages = 43,
  [pbr::OriginalName("OP_PUSH_MESSAGES")] OpPushMessages = 44,
  [pbr::OriginalName("OP_MANAGE_MESSAGE")] OpManageMessage = 45,
  [pbr::OriginalName("OP_SEND_MESSAGE")] OpSendMessage = 46,
  [pbr::OriginalName("OP_REQUEST_ACTIVITY")] OpRequestActivity = 47,
  [pbr::OriginalName("OP_PUSH_ACTIVITY")] OpPushActivity = 48,
  [pbr::OriginalName("OP_REQUEST_ACTIVITY_LEADERBOARD")] OpRequestActivityLeaderboard = 49,
  [pbr::OriginalName("OP_PUSH_ACTIVITY_LEADERBOARD")] OpPushActivityLeaderboard = 50,
  /// <summary>
  /// The similar name `OpOppdisconnected` (only the d's case differs) has the value 9003 further
  /// down. The two are distinct numbers, so swapping one for the other changes the value sent from
  /// 51 to 9003.
  /// </summary>
  [pbr::OriginalName("OP_OPP_DISCONNECTED")] OpOppDisconnected = 51,
  /// <summary>
  /// The numbers 52 and 53 are unassigned.
  /// </summary>
  [pbr::OriginalName("OP_REQUEST_IAP_DESC")] OpRequestIapDesc = 54,
  [pbr::OriginalName("OP_PUSH_IAP_DESC")] OpPushIapDesc = 55,
  /// <summary>
  /// The numbers 56 through 59 are unassigned. From here to 161 every number has a member.
  /// </summary>
  [pbr::OriginalName("OP_TREASURE_CHEST")] OpTreasureChest = 60,
  [pbr::OriginalName("OP_ACTIVITY_JOIN_TEAM")] OpActivityJoinTeam = 61,
  [pbr::OriginalName("OP_JOIN_ROOM")] OpJoinRoom = 62,
  [pbr::OriginalName("OP_REQUEST_ROOM_DATA")] OpRequestRoomData = 63,
  [pbr::OriginalName("OP_PUSH_ROOM_DATA")] OpPushRoomData = 64,
  /// <summary>
  /// Pairs the listen code at 65 with a push at 66, following the same one-apart pattern as the
  /// request/push pairs above.
  /// </summary>
  [pbr::OriginalName("OP_LISTEN_ROOM_ONLINE_COUNT")] OpListenRoomOnlineCount = 65,
  [pbr::OriginalName("OP_PUSH_ROOM_ONLINE_COUNT")] OpPushRoomOnlineCount = 66,
  [pbr::OriginalName("OP_CHECK_RESOURCE")] OpCheckResource = 67,
  [pbr::OriginalName("OP_PUSH_RESOURCE")] OpPushResource = 68,
  [pbr::OriginalName("OP_REQUEST_GAMBLING")] OpRequestGambling = 69,
  [pbr::OriginalName("OP_PUSH_GAMBLING")] OpPushGambling = 70,
  [pbr::OriginalName("OP_UPDATE_GAMBLING")] OpUpdateGambling = 71,
  [pbr::OriginalName("OP_GAMBLING_CREATE_GAME")] OpGamblingCreateGame = 72,
  [pbr::OriginalName("OP_GAMBLING_JOIN_GAME")] OpGamblingJoinGame = 73,
  [pbr::OriginalName("OP_GET_RELIEF")] OpGetRelief = 74,
  [pbr::OriginalName("OP_ACCEPT_STREAK")] OpAcceptStreak = 75,
  [pbr::OriginalName("OP_TRAINING_PRICE")] OpTrainingPrice = 76,
  [pbr::OriginalName("OP_TRAINING_ATTS")] OpTrainingAtts = 77,
  [pbr::OriginalName("OP_ACCEPT_TRAINING_ATTS")] OpAcceptTrainingAtts = 78,
  [pbr::OriginalName("OP_CLASSIC_MATCH_INFO")] OpClassicMatchInfo = 79,
  [pbr::OriginalName("OP_ACHIEVEMENTS_INFO")] OpAchievementsInfo = 80,
  [pbr::OriginalName("OP_ACHIEVE_ACHIEVEMENT")] OpAchieveAchievement = 81,
  [pbr::OriginalName("OP_IAP_FIRST_TIME_AWARDS")] OpIapFirstTimeAwards = 82,
  [pbr::OriginalName("OP_SUCCESSFUL_SHARING")] OpSuccessfulSharing = 83,
  [pbr::OriginalName("OP_GUILDS")] OpGuilds = 84,
  [pbr::OriginalName("OP_GUILD_JOIN")] OpGuildJoin = 85,
  [pbr::OriginalName("OP_GUILD_BET")] OpGuildBet = 86,
  [pbr::OriginalName("OP_HORN")] OpHorn = 87,
  [pbr::OriginalName("OP_ROULETTE")] OpRoulette = 88,
  [pbr::OriginalName("OP_ROULETTE_BUY")] OpRouletteBuy = 89,
  /// <summary>
  /// Holds two consecutive request/push pairs, 90/91 and 92/93, followed by a third pair at 94/95.
  /// </summary>
  [pbr::OriginalName("OP_REQUEST_GOALDATA")] OpRequestGoaldata = 90,
  [pbr::OriginalName("OP_PUSH_GOALDATA")] OpPushGoaldata = 91,
  [pbr::OriginalName("OP_QIHOO_REQUEST_USERINFO")] OpQihooRequestUserinfo = 92,
  [pbr::OriginalName("OP_QIHOO_PUSH_USERINFO")] OpQihooPushUserinfo = 93,
  [pbr::OriginalName("OP_QIHOO_REQUEST_IAPINFO")] OpQihooRequestIapinfo = 94,
  [pbr::OriginalName("OP_QIHOO_PUSH_IAPINFO")] OpQihooPushIapinfo = 95,
  [pbr::OriginalName("OP_GUILD_EDIT")] OpGuildEdit = 96,
  [pbr::OriginalName("OP_GUILD_CHANGE_ROLE")] OpGuildChangeRole = 97,
  [pbr::OriginalName("OP_GUILD_LEAVE")] OpGuildLeave = 98,
  /// <summary>
  /// The values 99 and 100 form a pair. The later completion code at 105 is a separate number, so
  /// matching on 100 does not match 105.
  /// </summary>
  [pbr::OriginalName("OP_GOOGLE_IAP_REQUEST")] OpGoogleIapRequest = 99,
  [pbr::OriginalName("OP_GOOGLE_IAP_COMPLETE")] OpGoogleIapComplete = 100,
  [pbr::OriginalName("OP_CHECK_TUNNEL_VERSION")] OpCheckTunnelVersion = 101,
  [pbr::OriginalName("OP_CANCEL_MATCH")] OpCancelMatch = 102,
  [pbr::OriginalName("OP_TAPJOY_CURRENCY")] OpTapjoyCurrency = 103,
  [pbr::OriginalName("OP_USER_CLICK_LOG")] OpUserClickLog = 104,
  /// <summary>
  /// This member and 100 both exist with different values. Code that handles either completion code
  /// has to name both to cover both.
  /// </summary>
  [pbr::OriginalName("OP_GOOGLE_IAP_COMPLETE_V3")] OpGoogleIapCompleteV3 = 105,
  [pbr::OriginalName("OP_RESTORE_FANS")] OpRestoreFans = 106,
  [pbr::OriginalName("OP_CHECK_NEW_MESSAGES")] OpCheckNewMessages = 107,
  [pbr::OriginalName("OP_FACEBOOK_FRIENDS")] OpFacebookFriends = 108,
  [pbr::OriginalName("OP_REQUEST_FACEBOOK_FRIEND_GIFT")] OpRequestFacebookFriendGift = 109,
  [pbr::OriginalName("OP_INSERT_HAVESENDID")] OpInsertHavesendid = 110,
  [pbr::OriginalName("OP_GET_GIFT_REQUEST_RECORD")] OpGetGiftRequestRecord = 111,
  /// <summary>
  /// The `OriginalName` string mixes upper and lower case, while the C# member is Pascal case. JSON
  /// output and name lookups through reflection use the attribute text exactly as written, case
  /// included.
  /// </summary>
  [pbr::OriginalName("OP_GET_haveRequestGift_ID")] OpGetHaveRequestGiftId = 112,
  [pbr::OriginalName("OP_TEST_INVITE_TABLE")] OpTestInviteTable = 113,
  [pbr::OriginalName("OP_GET_HAVE_INVITE_ID")] OpGetHaveInviteId = 114,
  [pbr::OriginalName("OP_ASSIGN_OPPONENT_RECEIVED")] OpAssignOpponentReceived = 115,
  [pbr::OriginalName("OP_INSERT_HAVE_SEND_GIFT_ID")] OpInsertHaveSendGiftId = 116,
  [pbr::OriginalName("OP_INSERT_HAVEINVITE_JION_ID")] OpInsertHaveinviteJionId = 117,
  [pbr::OriginalName("OP_GET_GUILD_INVITE_RECORD")] OpGetGuildInviteRecord = 118,
  [pbr::OriginalName("OP_PUSH_INVITE_JOINTEAM_IDS")] OpPushInviteJointeamIds = 119,
  [pbr::OriginalName("OP_MOBILE_REQUEST_IAPINFO")] OpMobileRequestIapinfo = 120,
  [pbr::OriginalName("OP_MOBILE_PUSH_IAPINFO")] OpMobilePushIapinfo = 121,
  [pbr::OriginalName("OP_CMCC_MM_CODE")] OpCmccMmCode = 122,
  [pbr::OriginalName("OP_PLAYER_STAT_INFO")] OpPlayerStatInfo = 123,
  [pbr::OriginalName("OP_NO_NOTICE_TODAY")] OpNoNoticeToday = 124,
  [pbr::OriginalName("OP_MOBILEG_REQUEST_IAPINFO")] OpMobilegRequestIapinfo = 125,
  [pbr::OriginalName("OP_MOBILEG_PUSH_IAPINFO")] OpMobilegPushIapinfo = 126,
  [pbr::OriginalName("OP_MOBILEG_IAPFAILED")] OpMobilegIapfailed = 127,
  /// <summary>
  /// This is the first value that needs two bytes when written as a protobuf varint. For example,
  /// 127 fits in seven bits and encodes as the single byte 0x7F, while 128 encodes as 0x80 0x01.
  /// Every member from here up to the largest, 13372, stays below 16384 and so takes exactly two
  /// bytes.
  /// </summary>
  [pbr::OriginalName("OP_DAILY_TASK")] OpDailyTask = 128,
  [pbr::OriginalName("OP_DAILY_TASK_REWARD")] OpDailyTaskReward = 129,
  [pbr::OriginalName("OP_INVITE_FRIEND_GUILD")] OpInviteFriendGuild = 130,
  [pbr::OriginalName("OP_FORTUMO_REQUEST_SERVERINFO")] OpFortumoRequestServerinfo = 131,
  [pbr::OriginalName("OP_FORTUMO_PUSH_SERVERINFO")] OpFortumoPushServerinfo = 132,
  [pbr::OriginalName("OP_TALK_IN_GAME")] OpTalkInGame = 133,
  [pbr::OriginalName("OP_FORTUMO_ANDROID_REQUEST_SERVERINFO")] OpFortumoAndroidRequestServerinfo = 134,
  [pbr::OriginalName("OP_FORTUMO_ANDROID_PUSH_SERVERINFO")] OpFortumoAndroidPushServerinfo = 135,
  [pbr::OriginalName("OP_PAYPAL_IAPINFO")] OpPaypalIapinfo = 136,
  [pbr::OriginalName("OP_SET_USER_NATION")] OpSetUserNation = 137,
  [pbr::OriginalName("OP_EDIT_GUILD_FLAG")] OpEditGuildFlag = 138,
  [pbr::OriginalName("OP_REQUEST_NATIONLIST")] OpRequestNationlist = 139,
  [pbr::OriginalName("OP_GUILD_UPDATEFLAG")] OpGuildUpdateflag = 140,
  [pbr::OriginalName("OP_REQUEST_GUILDMSG")] OpRequestGuildmsg = 141,
  [pbr::OriginalName("OP_PUSH_GUILDMSG")] OpPushGuildmsg = 142,
  [pbr::OriginalName("OP_MANAGE_GUILDMSG")] OpManageGuildmsg = 143,
  [pbr::OriginalName("OP_SEND_GUILDMSG")] OpSendGuildmsg = 144,
  [pbr::OriginalName("OP_USE_CHEATAPP")] OpUseCheatapp = 145,
  [pbr::OriginalName("OP_PUSH_MONTHCARD")] OpPushMonthcard = 146,
  [pbr::OriginalName("OP_REQUEST_IAPPROMOTE_DETAIL")] OpRequestIappromoteDetail = 147,
  [pbr::OriginalName("OP_PUSH_IAPPROMOTE_DETAIL")] OpPushIappromoteDetail = 148,
  /// <summary>
  /// The values 149 and 150 form a second request/push pair next to 147/148. All four are distinct
  /// numbers, and the name suffix is part of the identifier only.
  /// </summary>
  [pbr::OriginalName("OP_REQUEST_IAPPROMOTE_DETAIL160129")] OpRequestIappromoteDetail160129 = 149,
  [pbr::OriginalName("OP_PUSH_IAPPROMOTE_DETAIL160129")] OpPushIappromoteDetail160129 = 150,
  [pbr::OriginalName("OP_REQUEST_SHOP_SYNTHESIS_DETAIL")] OpRequestShopSynthesisDetail = 151,
  [pbr::OriginalName("OP_PUSH_SHOP_SYNTHESIS_DETAIL")] OpPushShopSynthesisDetail = 152,
  [pbr::OriginalName("OP_REQUEST_SHOP_SYNTHESIS_PROCESS")] OpRequestShopSynthesisProcess = 153,
  [pbr::OriginalName("OP_PUSH_SHOP_SYNTHESIS_DONE")] OpPushShopSynthesisDone = 154,
  [pbr::OriginalName("OP_HUAWEI_REQUEST_IAPINFO")] OpHuaweiRequestIapinfo = 155,
  [pbr::OriginalName("OP_HUAWEI_PUSH_IAPINFO")] OpHuaweiPushIapinfo = 156,
  [pbr::OriginalName("OP_REQUEST_CONTINDRAW_DETAIL")] OpRequestContindrawDetail = 157,
  [pbr::OriginalName("OP_PUSH_CONTINDRAW_DETAIL")] OpPushContindrawDetail = 158,
  [pbr::OriginalName("OP_REQUEST_VALCONF")] OpRequestValconf = 159,
  [pbr::OriginalName("OP_PUSH_VALCONF")] OpPushValconf = 160,
  /// <summary>
  /// This is the last member of the first block, and no push member follows it at 162. The numbers
  /// 162 through 511 are unassigned.
  /// </summary>
  [pbr::OriginalName("OP_REQUEST_AD_REWARD")] OpRequestAdReward = 161,
  /// <summary>
  /// Starts the block 512 to 623. From the next member on, the `OriginalName` strings keep their
  /// mixed-case form, such as "MsgLogin", rather than the upper-case underscore form of the `OP_`
  /// members. JSON text for these members therefore follows that mixed-case style.
  /// </summary>
  [pbr::OriginalName("OP_CLIENT_TO_CLIENT")] OpClientToClient = 512,
  /// <summary>
  /// Has the value 513, while `OpLogin` further down is 4130. The similar names share no numeric
  /// relation, so one value can't be derived from the other.
  /// </summary>
  [pbr::OriginalName("MsgLogin")] MsgLogin = 513,
  [pbr::OriginalName("MsgGotoMainMenu")] MsgGotoMainMenu = 514,
  [pbr::OriginalName("MsgArrivedMainMenu")] MsgArrivedMainMenu = 515,
  [pbr::OriginalName("MsgMainMenu")] MsgMainMenu = 516,
  [pbr::OriginalName("MsgGotoShop")] MsgGotoShop = 517,
  [pbr::OriginalName("MsgArrivedShop")] MsgArrivedShop = 518,
  [pbr::OriginalName("MsgArrivedChallenge")] MsgArrivedChallenge = 519,
  [pbr::OriginalName("MsgGotoPairing")] MsgGotoPairing = 520,
  [pbr::OriginalName("MsgArrivedPairing")] MsgArrivedPairing = 521,
  [pbr::OriginalName("MsgPairingOppRunAway")] MsgPairingOppRunAway = 522,
  [pbr::OriginalName("MsgPairingBothAccepted")] MsgPairingBothAccepted = 523,
  [pbr::OriginalName("MsgPairingAnimFinished")] MsgPairingAnimFinished = 524,
  [pbr::OriginalName("MsgGamePreviewBegin")] MsgGamePreviewBegin = 525,
  [pbr::OriginalName("MsgGamePreviewEnd")] MsgGamePreviewEnd = 526,
  [pbr::OriginalName("MsgIntroPlayer")] MsgIntroPlayer = 527,
  /// <summary>
  /// `OpStartShooting` is 4110, which is 3582 above this value of 528. For the pair
  /// `MsgRoundFinished` (537) and `OpRoundFinished` (4117), the gap is 3580. No fixed offset links
  /// Msg and Op members that share a name stem.
  /// </summary>
  [pbr::OriginalName("MsgStartShooting")] MsgStartShooting = 528,
  [pbr::OriginalName("MsgStartKeeping")] MsgStartKeeping = 529,
  [pbr::OriginalName("MsgShooterWaiting")] MsgShooterWaiting = 530,
  [pbr::OriginalName("MsgShooterWaitingCameraFinished")] MsgShooterWaitingCameraFinished = 531,
  [pbr::OriginalName("MsgShooterStartRun")] MsgShooterStartRun = 532,
  [pbr::OriginalName("MsgBallShooted")] MsgBallShooted = 533,
  [pbr::OriginalName("MsgBallCloseToGoal")] MsgBallCloseToGoal = 534,
  [pbr::OriginalName("MsgKeeperJumped")] MsgKeeperJumped = 535,
  [pbr::OriginalName("MsgKeeperReseted")] MsgKeeperReseted = 536,
  [pbr::OriginalName("MsgRoundFinished")] MsgRoundFinished = 537,
  [pbr::OriginalName("MsgRoundResultDone")] MsgRoundResultDone = 538,
  [pbr::OriginalName("MsgRoundCountDowning")] MsgRoundCountDowning = 539,
  [pbr::OriginalName("MsgRoundPreviewCameraFinished")] MsgRoundPreviewCameraFinished = 540,
  [pbr::OriginalName("MsgGameFinished")] MsgGameFinished = 541,
  [pbr::OriginalName("MsgResetCourtCamera")] MsgResetCourtCamera = 542,
  [pbr::OriginalName("MsgBallCollideInside")] MsgBallCollideInside = 543,
  [pbr::OriginalName("MsgBallCollideEdge")] MsgBallCollideEdge = 544,
  [pbr::OriginalName("MsgBallCollideNet")] MsgBallCollideNet = 545,
  [pbr::OriginalName("MsgQihooAuthCode")] MsgQihooAuthCode = 546,
  [pbr::OriginalName("MsgFacebookLogin")] MsgFacebookLogin = 547,
  [pbr::OriginalName("MsgFacebookFriends")] MsgFacebookFriends = 548,
  [pbr::OriginalName("MsgFacebookLoginFailed")] MsgFacebookLoginFailed = 549,
  [pbr::OriginalName("MsgChartboostClosed")] MsgChartboostClosed = 550,
  [pbr::OriginalName("MsgGoogleBillingInfo")] MsgGoogleBillingInfo = 551,
  [pbr::OriginalName("MsgGoogleBillingComplete")] MsgGoogleBillingComplete = 552,
  [pbr::OriginalName("MsgGooglePlusLoginOk")] MsgGooglePlusLoginOk = 553,
  [pbr::OriginalName("MsgHuaweiBillingInfo")] MsgHuaweiBillingInfo = 554,
  [pbr::OriginalName("MsgHuaweiBillingComplete")] MsgHuaweiBillingComplete = 555,
  [pbr::OriginalName("MsgCafebazaarBillingInfo")] MsgCafebazaarBillingInfo = 556,
  [pbr::OriginalName("MsgCafebazaarBillingComplete")] MsgCafebazaarBillingComplete = 557,
  /// <summary>
  /// The attribute text has a capital K that the C# member lacks. JSON output and reflection name
  /// lookups use "MsgGKeeperJump" exactly, not the member name.
  /// </summary>
  [pbr::OriginalName("MsgGKeeperJump")] MsgGkeeperJump = 558,
  [pbr::OriginalName("MsgShooterWait")] MsgShooterWait = 559,
  [pbr::OriginalName("MsgLoadingFinished")] MsgLoadingFinished = 560,
  [pbr::OriginalName("MsgFacebookUserAllFriends")] MsgFacebookUserAllFriends = 561,
  [pbr::OriginalName("MsgDeleteFbId")] MsgDeleteFbId = 562,
  [pbr::OriginalName("MsgHaveInvitefbId")] MsgHaveInvitefbId = 563,
  [pbr::OriginalName("MsgGoogleUserInfo")] MsgGoogleUserInfo = 564,
  [pbr::OriginalName("MsgBeforeSwitchAccount")] MsgBeforeSwitchAccount = 565,
  [pbr::OriginalName("MsgGoogleLoginFailed")] MsgGoogleLoginFailed = 566,
  [pbr::OriginalName("MsgMobileBillingComplete")] MsgMobileBillingComplete = 567,
  [pbr::OriginalName("MsgMobileCancelQuitGame")] MsgMobileCancelQuitGame = 568,
  [pbr::OriginalName("MsgAmazonLogin")] MsgAmazonLogin = 569,
  [pbr::OriginalName("MsgAmazonLoginFailed")] MsgAmazonLoginFailed = 570,
  [pbr::OriginalName("MsgRugbyRebound")] MsgRugbyRebound = 571,
  [pbr::OriginalName("MsgWinPhoneProductsLoaded")] MsgWinPhoneProductsLoaded = 572,
  [pbr::OriginalName("MsgWinPhoneIapFailed")] MsgWinPhoneIapFailed = 573,
  [pbr::OriginalName("MsgGooglePlayInstallReferrer")] MsgGooglePlayInstallReferrer = 574,
  [pbr::OriginalName("MsgPushNotification")] MsgPushNotification = 575,
  [pbr::OriginalName("MsgInitSupersonicOffwall")] MsgInitSupersonicOffwall = 576,
  [pbr::OriginalName("MsgFyberVideoPlayingSuccess")] MsgFyberVideoPlayingSuccess = 577,
  [pbr::OriginalName("MsgSupersonicVideoPlayingSuccess")] MsgSupersonicVideoPlayingSuccess = 578,
  [pbr::OriginalName("MsgUpdateSettingReplayChk")] MsgUpdateSettingReplayChk = 579,
  [pbr::OriginalName("MsgSupersonicInterstitialPlayingSuccess")] MsgSupersonicInterstitialPlayingSuccess = 580,
  [pbr::OriginalName("MsgHeyzapAdPlayOver")] MsgHeyzapAdPlayOver = 581,
  [pbr::OriginalName("MsgHeyzapAdShowFail")] MsgHeyzapAdShowFail = 582,
  [pbr::OriginalName("MsgHeyzapBannerFirstGet")] MsgHeyzapBannerFirstGet = 583,
  [pbr::OriginalName("MsgBallGoal")] MsgBallGoal = 584,
  [pbr::OriginalName("MsgRecievePlayerprofile")] MsgRecievePlayerprofile = 585,
  [pbr::OriginalName("MsgSkillUsed")] MsgSkillUsed = 586,
  [pbr::OriginalName("MsgPlayRoundAnimation")] MsgPlayRoundAnimation = 587,
  [pbr::OriginalName("MsgPassionChanged")] MsgPassionChanged = 588,
  /// <summary>
  /// `MsgLoading` at 589 and `OpLoading` at 3 are unrelated numbers, despite the shared stem.
  /// </summary>
  [pbr::OriginalName("MsgLoading")] MsgLoading = 589,
  [pbr::OriginalName("MsgBallTriggerTecArea")] MsgBallTriggerTecArea = 590,
  [pbr::OriginalName("MsgMyPlayerDateChanged")] MsgMyPlayerDateChanged = 591,
  [pbr::OriginalName("MsgShootReplay")] MsgShootReplay = 592,
  [pbr::OriginalName("MsgHideSkill")] MsgHideSkill = 593,
  [pbr::OriginalName("MsgShooterOverSpeed")] MsgShooterOverSpeed = 594,
  [pbr::OriginalName("MsgMyTomatoFlyEnd")] MsgMyTomatoFlyEnd = 595,
  [pbr::OriginalName("MsgTomatoCrack")] MsgTomatoCrack = 596,
  [pbr::OriginalName("MsgShootBeginAjustPower")] MsgShootBeginAjustPower = 597,
  [pbr::OriginalName("MsgLoginSucess")] MsgLoginSucess = 598,
  [pbr::OriginalName("MsgGameServerConnectSucess")] MsgGameServerConnectSucess = 599,
  [pbr::OriginalName("MsgConnected")] MsgConnected = 600,
  [pbr::OriginalName("MsgDisconnected")] MsgDisconnected = 601,
  [pbr::OriginalName("MsgGotoFightView")] MsgGotoFightView = 602,
  [pbr::OriginalName("MsgConnectShutdown")] MsgConnectShutdown = 603,
  [pbr::OriginalName("MsgEquipManagerInited")] MsgEquipManagerInited = 604,
  [pbr::OriginalName("MsgTiredValueChanged")] MsgTiredValueChanged = 605,
  [pbr::OriginalName("MsgEmailDeleted")] MsgEmailDeleted = 606,
  [pbr::OriginalName("MsgUseSkill")] MsgUseSkill = 607,
  [pbr::OriginalName("MsgDrinkAnimationEnded")] MsgDrinkAnimationEnded = 608,
  [pbr::OriginalName("MsgEmailReaded")] MsgEmailReaded = 609,
  [pbr::OriginalName("MsgBallPassThrough")] MsgBallPassThrough = 610,
  [pbr::OriginalName("MsgThrowItemHit")] MsgThrowItemHit = 611,
  [pbr::OriginalName("MsgThrowItemMiss")] MsgThrowItemMiss = 612,
  [pbr::OriginalName("MsgCloseToPin")] MsgCloseToPin = 613,
  [pbr::OriginalName("MsgOppPlayerDataChanged")] MsgOppPlayerDataChanged = 614,
  [pbr::OriginalName("MsgEmailAttachment")] MsgEmailAttachment = 615,
  [pbr::OriginalName("MsgNewEmail")] MsgNewEmail = 616,
  [pbr::OriginalName("MsgViewSwitched")] MsgViewSwitched = 617,
  [pbr::OriginalName("MsgWaitKeeperResult")] MsgWaitKeeperResult = 618,
  [pbr::OriginalName("MsgCanRedive")] MsgCanRedive = 619,
  [pbr::OriginalName("MsgSkillTimeOut")] MsgSkillTimeOut = 620,
  [pbr::OriginalName("MsgThrowLoveShacklesHit")] MsgThrowLoveShacklesHit = 621,
  [pbr::OriginalName("MsgThrowJumpOppHit")] MsgThrowJumpOppHit = 622,
  /// <summary>
  /// After this value, 623, the numbers 624 through 649 are unassigned.
  /// </summary>
  [pbr::OriginalName("MsgShowGoal")] MsgShowGoal = 623,
  /// <summary>
  /// Opens a block running from 650 to 659 and then 670 to 672. The numbers 660 through 669 are
  /// unassigned.
  /// </summary>
  [pbr::OriginalName("MsgGainedFirstGuideChest")] MsgGainedFirstGuideChest = 650,
  [pbr::OriginalName("MsgUnlockFirstGuideChest")] MsgUnlockFirstGuideChest = 651,
  [pbr::OriginalName("MsgUnlockedFirstGuideChest")] MsgUnlockedFirstGuideChest = 652,
  [pbr::OriginalName("MsgChestOpenOver")] MsgChestOpenOver = 653,
  [pbr::OriginalName("MsgOpenedEquipPanel")] MsgOpenedEquipPanel = 654,
  [pbr::OriginalName("MsgOpenedEquipShowPanel")] MsgOpenedEquipShowPanel = 655,
  [pbr::OriginalName("MsgReplacedEquip")] MsgReplacedEquip = 656,
  [pbr::OriginalName("MsgClosedEquipPanel")] MsgClosedEquipPanel = 657,
  [pbr::OriginalName("MsgChestStartUnlock")] MsgChestStartUnlock = 658,
  [pbr::OriginalName("MsgChestInited")] MsgChestInited = 659,
  [pbr::OriginalName("MsgReturnMain")] MsgReturnMain = 670,
  [pbr::OriginalName("MsgClickedGuideButton")] MsgClickedGuideButton = 671,
  [pbr::OriginalName("MsgOverEquipGuide")] MsgOverEquipGuide = 672,
  /// <summary>
  /// Has the highest value in the 650 block, 699. The numbers 673 through 698 are unassigned, and
  /// the next member is 700.
  /// </summary>
  [pbr::OriginalName("MsgGuideEnd")] MsgGuideEnd = 699,
  [pbr::OriginalName("MsgBallShootParasSetted")] MsgBallShootParasSetted = 700,
  [pbr::OriginalName("MsgHaveModelPropetyChanged")] MsgHaveModelPropetyChanged = 701,
  /// <summary>
  /// Here the attribute text "MsgClickNoUIArea" and the member name differ in case as well as form.
  /// Text-based lookups must use the attribute spelling.
  /// </summary>
  [pbr::OriginalName("MsgClickNoUIArea")] MsgClickNoUiarea = 702,
  [pbr::OriginalName("MsgServerMaintain")] MsgServerMaintain = 703,
  [pbr::OriginalName("MsgIgnoreNewVersion")] MsgIgnoreNewVersion = 704,
  [pbr::OriginalName("MsgHaveNewVersion")] MsgHaveNewVersion = 705,
  /// <summary>
  /// The numbers 706 through 799 are unassigned before this block of 800, 801 and 809.
  /// </summary>
  [pbr::OriginalName("MsgRedTipUpdate")] MsgRedTipUpdate = 800,
  [pbr::OriginalName("MsgCanUpUpdate")] MsgCanUpUpdate = 801,
  /// <summary>
  /// Has the value 809, above the 800 and 801 listed just before it. The numbers 802 through 808
  /// are unassigned, as is 810 before `MsgThread`.
  /// </summary>
  [pbr::OriginalName("MsgRedTipEnd")] MsgRedTipEnd = 809,
  [pbr::OriginalName("MsgThread")] MsgThread = 811,
  [pbr::OriginalName("MsgThreadUpdate")] MsgThreadUpdate = 812,
  [pbr::OriginalName("MsgThreadUpdateExtract")] MsgThreadUpdateExtract = 813,
  [pbr::OriginalName("MsgThreadUpdateDowndload")] MsgThreadUpdateDowndload = 814,
  [pbr::OriginalName("MsgThreadUpdateProgress")] MsgThreadUpdateProgress = 815,
  /// <summary>
  /// Has the value 849, above the run 811 to 815 and just below `MsgGetHomeOrVisit` at 850. The
  /// numbers 816 through 848 are unassigned.
  /// </summary>
  [pbr::OriginalName("MsgThreadEnd")] MsgThreadEnd = 849,
  [pbr::OriginalName("MsgGetHomeOrVisit")] MsgGetHomeOrVisit = 850,
  [pbr::OriginalName("MsgEquipUpgrade")] MsgEquipUpgrade = 860,
  [pbr::OriginalName("MsgEquipReplace")] MsgEquipReplace = 861,
  [pbr::OriginalName("MsgEquipGain")] MsgEquipGain = 862,
  [pbr::OriginalName("MsgItemGain")] MsgItemGain = 863,
  [pbr::OriginalName("MsgAppearanceReplace")] MsgAppearanceReplace = 864,
  /// <summary>
  /// Has the value 879, above the run 860 to 864, while 880 on the next line continues without a
  /// gap. The numbers 851 to 859 and 865 to 878 are unassigned.
  /// </summary>
  [pbr::OriginalName("MsgEquipInnerEnd")] MsgEquipInnerEnd = 879,
  [pbr::OriginalName("MsgOpenMatchView")] MsgOpenMatchView = 880,
  [pbr::OriginalName("MsgOpenEquipView")] MsgOpenEquipView = 881,
  [pbr::OriginalName("MsgClosedMatchView")] MsgClosedMatchView = 882,
  [pbr::OriginalName("MsgOpenRankingView")] MsgOpenRankingView = 883,
  [pbr::OriginalName("MsgClosedRankingView")] MsgClosedRankingView = 884,
  [pbr::OriginalName("MsgUseItem")] MsgUseItem = 885,
  [pbr::OriginalName("MsgBallModelChanged")] MsgBallModelChanged = 886,
  [pbr::OriginalName("MsgArrowPaused")] MsgArrowPaused = 887,
  [pbr::OriginalName("MsgAjustPowerEnd")] MsgAjustPowerEnd = 888,
  [pbr::OriginalName("MsgShowRedTip")] MsgShowRedTip = 889,
  [pbr::OriginalName("MsgExitClubView")] MsgExitClubView = 890,
  [pbr::OriginalName("MsgDissolveClub")] MsgDissolveClub = 891,
  [pbr::OriginalName("MsgHavaNewMember")] MsgHavaNewMember = 892,
  [pbr::OriginalName("MsgMemberExit")] MsgMemberExit = 893,
  [pbr::OriginalName("MsgNeverBefore")] MsgNeverBefore = 894,
  [pbr::OriginalName("MsgClick")] MsgClick = 895,
  [pbr::OriginalName("MsgMyClub")] MsgMyClub = 896,
  [pbr::OriginalName("MsgOpenWindow")] MsgOpenWindow = 897,
  [pbr::OriginalName("MsgCloseWindow")] MsgCloseWindow = 898,
  [pbr::OriginalName("MsgCloseChat")] MsgCloseChat = 899,
  [pbr::OriginalName("MsgClosePlayerInfoView")] MsgClosePlayerInfoView = 900,
  [pbr::OriginalName("MsgMyStadiums")] MsgMyStadiums = 901,
  /// <summary>
  /// The values 902, 903, 904, 905 and 906 have matching Op names at 8002, 8003, 8004, 8006 and
  /// 8008. Subtracting 7100 maps the first three but gives 906 for 8006 and 908 for 8008, so each
  /// name has to be matched on its own.
  /// </summary>
  [pbr::OriginalName("MsgUpgradeSkill")] MsgUpgradeSkill = 902,
  [pbr::OriginalName("MsgChangeSkillGroove")] MsgChangeSkillGroove = 903,
  [pbr::OriginalName("MsgAcquireSkills")] MsgAcquireSkills = 904,
  [pbr::OriginalName("MsgReviseSkillInfo")] MsgReviseSkillInfo = 905,
  [pbr::OriginalName("MsgUnlockGroove")] MsgUnlockGroove = 906,
  [pbr::OriginalName("MsgDoScaleNeedFansText")] MsgDoScaleNeedFansText = 907,
  [pbr::OriginalName("MsgDoColorNeedFansText")] MsgDoColorNeedFansText = 908,
  [pbr::OriginalName("MsgRecieveLetterFromFans")] MsgRecieveLetterFromFans = 909,
  [pbr::OriginalName("MsgJoinClubFiled")] MsgJoinClubFiled = 910,
  [pbr::OriginalName("MsgLocalGetGoalResult")] MsgLocalGetGoalResult = 911,
  [pbr::OriginalName("MsgBaZiPlayEnd")] MsgBaZiPlayEnd = 912,
  [pbr::OriginalName("MsgShowBarrierImage")] MsgShowBarrierImage = 913,
  [pbr::OriginalName("MsgCanShowButton")] MsgCanShowButton = 914,
  [pbr::OriginalName("MsgEnterMatchView")] MsgEnterMatchView = 915,
  [pbr::OriginalName("MsgEnterMainView")] MsgEnterMainView = 916,
  [pbr::OriginalName("MsgEnterMatch")] MsgEnterMatch = 917,
  [pbr::OriginalName("MsgRevertWorld")] MsgRevertWorld = 918,
  [pbr::OriginalName("MsgSkillInited")] MsgSkillInited = 919,
  [pbr::OriginalName("MsgPlayCloseAni")] MsgPlayCloseAni = 920,
  [pbr::OriginalName("MsgSwitchScene")] MsgSwitchScene = 921,
  [pbr::OriginalName("MsgResieveCartasSKill")] MsgResieveCartasSkill = 922,
  [pbr::OriginalName("MsgCartasDiamond")] MsgCartasDiamond = 923,
  [pbr::OriginalName("MsgGotoBuyDiamond")] MsgGotoBuyDiamond = 924,
  [pbr::OriginalName("MsgSkillTipChanged")] MsgSkillTipChanged = 925,
  [pbr::OriginalName("MsgChangeLanguage")] MsgChangeLanguage = 926,
  [pbr::OriginalName("MsgCloseLanuage")] MsgCloseLanuage = 927,
  [pbr::OriginalName("MsgReturnMainView")] MsgReturnMainView = 928,
  [pbr::OriginalName("MsgStadiumUpdateEnd")] MsgStadiumUpdateEnd = 929,
  [pbr::OriginalName("MsgOpenEquipAttrPanel")] MsgOpenEquipAttrPanel = 930,
  [pbr::OriginalName("MsgCloseEquipAttrPanel")] MsgCloseEquipAttrPanel = 931,
  [pbr::OriginalName("MsgGuidEnterRanking")] MsgGuidEnterRanking = 932,
  [pbr::OriginalName("MsgGuidClub")] MsgGuidClub = 933,
  [pbr::OriginalName("MsgCourtFinished")] MsgCourtFinished = 934,
  [pbr::OriginalName("MsgShowLwagueArrow")] MsgShowLwagueArrow = 935,
  [pbr::OriginalName("MsgShowLeagueRewardIcon")] MsgShowLeagueRewardIcon = 936,
  [pbr::OriginalName("MsgOpenWeekResult1")] MsgOpenWeekResult1 = 937,
  [pbr::OriginalName("MsgStopSlowMotionReplay")] MsgStopSlowMotionReplay = 938,
  [pbr::OriginalName("MsgShootingResult")] MsgShootingResult = 939,
  [pbr::OriginalName("MsgOpenCostumePartShowPanel")] MsgOpenCostumePartShowPanel = 940,
  [pbr::OriginalName("MsgCloseCostumePartShowPanel")] MsgCloseCostumePartShowPanel = 941,
  [pbr::OriginalName("MsgCostumeTipChanged")] MsgCostumeTipChanged = 942,
  [pbr::OriginalName("MsgCostumePartLooked")] MsgCostumePartLooked = 943,
  [pbr::OriginalName("MsgJerseyLooked")] MsgJerseyLooked = 944,
  [pbr::OriginalName("MsgJerseyTipChanged")] MsgJerseyTipChanged = 945,
  [pbr::OriginalName("MsgOpenJerseyShowPanel")] MsgOpenJerseyShowPanel = 946,
  [pbr::OriginalName("MsgCloseJerseyShowPanel")] MsgCloseJerseyShowPanel = 947,
  [pbr::OriginalName("MsgJerseyChanged")] MsgJerseyChanged = 948,
  [pbr::OriginalName("MsgJerseyNumberLooked")] MsgJerseyNumberLooked = 949,
  [pbr::OriginalName("MsgJerseyNumberTipChanged")] MsgJerseyNumberTipChanged = 950,
  [pbr::OriginalName("MsgOpenJerseyNumberShowPanel")] MsgOpenJerseyNumberShowPanel = 951,
  [pbr::OriginalName("MsgCloseJerseyNumberShowPanel")] MsgCloseJerseyNumberShowPanel = 952,
  [pbr::OriginalName("MsgJerseyNumberChanged")] MsgJerseyNumberChanged = 953,
  [pbr::OriginalName("MsgRequestUseSkill")] MsgRequestUseSkill = 954,
  [pbr::OriginalName("MsgShowLeagueReward")] MsgShowLeagueReward = 955,
  [pbr::OriginalName("MsgShowTaskGuid")] MsgShowTaskGuid = 956,
  [pbr::OriginalName("MsgShowStart")] MsgShowStart = 957,
  [pbr::OriginalName("MsgStartExpAnimation")] MsgStartExpAnimation = 958,
  /// <summary>
  /// The attribute text spells "ANimation" with two capitals, while the member is
  /// `MsgEndExpAnimation`. JSON output and name lookups use the attribute form.
  /// </summary>
  [pbr::OriginalName("MsgEndExpANimation")] MsgEndExpAnimation = 959,
  [pbr::OriginalName("MsgCostumeEndTimeChanged")] MsgCostumeEndTimeChanged = 960,
  [pbr::OriginalName("MsgReleaseSkill")] MsgReleaseSkill = 961,
  [pbr::OriginalName("MsgRedCross")] MsgRedCross = 962,
  [pbr::OriginalName("MsgGreenCross")] MsgGreenCross = 963,
  [pbr::OriginalName("MsgContinueMatchGuid")] MsgContinueMatchGuid = 964,
  [pbr::OriginalName("MsgLotteryButtonState")] MsgLotteryButtonState = 965,
  [pbr::OriginalName("MsgGuideRround5HandHide")] MsgGuideRround5HandHide = 966,
  [pbr::OriginalName("MsgStartOperateGuide")] MsgStartOperateGuide = 967,
  /// <summary>
  /// This is the last member of the block that starts at 880. The numbers 969 through 2047 are
  /// unassigned.
  /// </summary>
  [pbr::OriginalName("MsgSettingWindowClosed")] MsgSettingWindowClosed = 968,
  /// <summary>
  /// Opens the block 2048 to 2055.
  /// </summary>
  [pbr::OriginalName("OP_SERVER_INTERN")] OpServerIntern = 2048,
  /// <summary>
  /// The number 2049 has no member, so this block jumps from 2048 to 2050.
  /// </summary>
  [pbr::OriginalName("OP_KICKOUT")] OpKickout = 2050,
  [pbr::OriginalName("OP_SOCKET_CONNECTED")] OpSocketConnected = 2051,
  [pbr::OriginalName("OP_SOCKET_CLOSED")] OpSocketClosed = 2052,
  [pbr::OriginalName("OP_SQL_CALLBACK")] OpSqlCallback = 2053,
  [pbr::OriginalName("OP_QIHOO_USERINFO")] OpQihooUserinfo = 2054,
  [pbr::OriginalName("OP_QIHOO_IAP_VERIFY")] OpQihooIapVerify = 2055,
  /// <summary>
  /// Opens the block 3072 to 3082, with every number in it assigned. The numbers 2056 through 3071
  /// are unassigned.
  /// </summary>
  [pbr::OriginalName("OP_SERVER_TO_SERVER")] OpServerToServer = 3072,
  [pbr::OriginalName("OP_REPORT_ADDRESS")] OpReportAddress = 3073,
  [pbr::OriginalName("OP_REPORT_LOGIN")] OpReportLogin = 3074,
  [pbr::OriginalName("OP_REPORT_LOGOUT")] OpReportLogout = 3075,
  [pbr::OriginalName("OP_KICKOUT_BY_ID")] OpKickoutById = 3076,
  [pbr::OriginalName("OP_BROARDCAST")] OpBroardcast = 3077,
  [pbr::OriginalName("OP_TEST_RESPONSE")] OpTestResponse = 3078,
  [pbr::OriginalName("OP_FOUL_CHECK")] OpFoulCheck = 3079,
  [pbr::OriginalName("OP_FOUL_PROCESS")] OpFoulProcess = 3080,
  [pbr::OriginalName("OP_REQUEST_ROBOT")] OpRequestRobot = 3081,
  [pbr::OriginalName("OP_PUSH_ROBOT")] OpPushRobot = 3082,
  /// <summary>
  /// Opens the block 4096 to 4148. Every number in it has a member except 4135.
  /// </summary>
  [pbr::OriginalName("OP_PROTOBUF_MSG")] OpProtobufMsg = 4096,
  [pbr::OriginalName("OP_IAPNotify")] OpIapnotify = 4097,
  [pbr::OriginalName("OP_IAPMobileNotify")] OpIapmobileNotify = 4098,
  [pbr::OriginalName("OP_IAPMobileGNotify")] OpIapmobileGnotify = 4099,
  [pbr::OriginalName("OP_IAPFortumoNotify")] OpIapfortumoNotify = 4100,
  [pbr::OriginalName("OP_IAPNotify_COMMON")] OpIapnotifyCommon = 4101,
  /// <summary>
  /// Despite its name, this member's value is 4102, not zero. A zero or unset value of the enum
  /// reads as `OpBegin`, not `OpNone`.
  /// </summary>
  [pbr::OriginalName("OP_NONE")] OpNone = 4102,
  [pbr::OriginalName("OP_COMMAND")] OpCommand = 4103,
  [pbr::OriginalName("OP_ASK_GAME_SERVER")] OpAskGameServer = 4104,
  [pbr::OriginalName("OP_PUSH_GAME_SERVER")] OpPushGameServer = 4105,
  [pbr::OriginalName("OP_ASSIGN_OPPONENT")] OpAssignOpponent = 4106,
  [pbr::OriginalName("OP_RESPOND_OPPONENT")] OpRespondOpponent = 4107,
  [pbr::OriginalName("OP_START_GAME")] OpStartGame = 4108,
  [pbr::OriginalName("OP_PLAYER_INTRO_FINISHED")] OpPlayerIntroFinished = 4109,
  [pbr::OriginalName("OP_START_SHOOTING")] OpStartShooting = 4110,
  [pbr::OriginalName("OP_START_GOALKEEPING")] OpStartGoalkeeping = 4111,
  [pbr::OriginalName("OP_SYNC_SHOOTING_CMD")] OpSyncShootingCmd = 4112,
  /// <summary>
  /// The shooting command pairs with a reply one number up, 4112 and 4113. The goalkeeping command
  /// at 4114 has no reply member.
  /// </summary>
  [pbr::OriginalName("OP_SYNC_SHOOTING_CMD_BACK")] OpSyncShootingCmdBack = 4113,
  [pbr::OriginalName("OP_SYNC_GKEEPING_CMD")] OpSyncGkeepingCmd = 4114,
  [pbr::OriginalName("OP_SHOOTING_RESULT")] OpShootingResult = 4115,
  [pbr::OriginalName("OP_GKEEPING_RESULT")] OpGkeepingResult = 4116,
  [pbr::OriginalName("OP_ROUND_FINISHED")] OpRoundFinished = 4117,
  [pbr::OriginalName("OP_READY_FOR_NEXT_TURN")] OpReadyForNextTurn = 4118,
  [pbr::OriginalName("OP_YOU_WIN")] OpYouWin = 4119,
  [pbr::OriginalName("OP_YOU_LOST")] OpYouLost = 4120,
  /// <summary>
  /// `OpUseItem` (4121) and `MsgUseItem` (885) are distinct values, as are `OpUseSkill` (4122) and
  /// `MsgUseSkill` (607).
  /// </summary>
  [pbr::OriginalName("OP_USE_ITEM")] OpUseItem = 4121,
  [pbr::OriginalName("OP_USE_SKILL")] OpUseSkill = 4122,
  [pbr::OriginalName("OP_UPDATE_PASSION")] OpUpdatePassion = 4123,
  [pbr::OriginalName("OP_REQUEST_OPPONENT")] OpRequestOpponent = 4124,
  [pbr::OriginalName("OP_PUSH_OPPONENT")] OpPushOpponent = 4125,
  [pbr::OriginalName("OP_CHALLENGE")] OpChallenge = 4126,
  [pbr::OriginalName("OP_CHALLENGE_FAIL")] OpChallengeFail = 4127,
  [pbr::OriginalName("OP_CANCEL_CHALLENGE")] OpCancelChallenge = 4128,
  [pbr::OriginalName("OP_CHALLENGE_CANCELED")] OpChallengeCanceled = 4129,
  [pbr::OriginalName("OP_LOGIN")] OpLogin = 4130,
  [pbr::OriginalName("OP_LOAD_PROFILE")] OpLoadProfile = 4131,
  [pbr::OriginalName("OP_REQUEST_PLAYER_DATA")] OpRequestPlayerData = 4132,
  [pbr::OriginalName("OP_PUSH_PLAYER_DATA")] OpPushPlayerData = 4133,
  [pbr::OriginalName("OP_LOAD_SKILLS")] OpLoadSkills = 4134,
  /// <summary>
  /// The number 4135 is unassigned between `OpLoadSkills` (4134) and this member.
  /// </summary>
  [pbr::OriginalName("OP_LEADERBOARD")] OpLeaderboard = 4136,
  [pbr::OriginalName("OP_CLUB_LEADERBOARD")] OpClubLeaderboard = 4137,
  [pbr::OriginalName("OP_SYNC_MOVING_CMD")] OpSyncMovingCmd = 4138,
  [pbr::OriginalName("OP_INVITE_FIGHT")] OpInviteFight = 4139,
  [pbr::OriginalName("OP_CHANGLE_OTHER")] OpChangleOther = 4140,
  [pbr::OriginalName("OP_START_INVITE_MATCH")] OpStartInviteMatch = 4141,
  [pbr::OriginalName("OP_LOGIC_TICK")] OpLogicTick = 4142,
  [pbr::OriginalName("OP_LOCKSTEP_START")] OpLockstepStart = 4143,
  [pbr::OriginalName("OP_LOCKSTEP_END")] OpLockstepEnd = 4144,
  [pbr::OriginalName("OP_REDIVE")] OpRedive = 4145,
  /// <summary>
  /// The ping and pong values are consecutive, 4146 and 4147.
  /// </summary>
  [pbr::OriginalName("OP_TWOPLAYERPING")] OpTwoplayerping = 4146,
  [pbr::OriginalName("OP_TWOPLAYERPONG")] OpTwoplayerpong = 4147,
  [pbr::OriginalName("OP_BEGINNERTUTORIALOVER")] OpBeginnertutorialover = 4148,
  /// <summary>
  /// The numbers 4149 through 4991 are unassigned before this block of 4992 to 5015.
  /// </summary>
  [pbr::OriginalName("OP_EQUIP_SET_DYE_HUE")] OpEquipSetDyeHue = 4992,
  [pbr::OriginalName("OP_SERVER_ACQUIRE_EQUIP")] OpServerAcquireEquip = 4993,
  [pbr::OriginalName("OP_MY_USING_APPEARANCE")] OpMyUsingAppearance = 4994,
  [pbr::OriginalName("OP_SELECTED_ITEM")] OpSelectedItem = 4995,
  [pbr::OriginalName("OP_SHOP_ITEM")] OpShopItem = 4996,
  [pbr::OriginalName("OP_GAIN_ITEM")] OpGainItem = 4997,
  [pbr::OriginalName("OP_FRAG_TO_COIN")] OpFragToCoin = 4998,
  [pbr::OriginalName("OP_GAIN_BASE_APPEARANCE")] OpGainBaseAppearance = 4999,
  [pbr::OriginalName("OP_BASE_APPEARANCE_REPLACE")] OpBaseAppearanceReplace = 5000,
  [pbr::OriginalName("OP_EQUIP_ALL_DATA")] OpEquipAllData = 5001,
  [pbr::OriginalName("OP_EQUIP_UPGRADE")] OpEquipUpgrade = 5002,
  [pbr::OriginalName("OP_EQUIP_REPLACE")] OpEquipReplace = 5003,
  [pbr::OriginalName("OP_EQUIP_GAIN_FRAGMENT")] OpEquipGainFragment = 5004,
  [pbr::OriginalName("OP_EQUIP_COSTED_ITEM")] OpEquipCostedItem = 5005,
  [pbr::OriginalName("OP_COINCOUNT_CHANGED")] OpCoincountChanged = 5006,
  /// <summary>
  /// The number 5007 is unassigned, so this member is two above `OpCoincountChanged` (5006).
  /// </summary>
  [pbr::OriginalName("OP_DIAMOND_CHANGED")] OpDiamondChanged = 5008,
  [pbr::OriginalName("OP_LOADSTADIUMS")] OpLoadstadiums = 5009,
  [pbr::OriginalName("OP_HANDLESTADIUMMSG")] OpHandlestadiummsg = 5010,
  [pbr::OriginalName("OP_FANS_CHANGED")] OpFansChanged = 5011,
  [pbr::OriginalName("OP_FIGHTSTATE")] OpFightstate = 5012,
  [pbr::OriginalName("OP_WAITNEXTTURN")] OpWaitnextturn = 5013,
  [pbr::OriginalName("OP_SENDEMOJI")] OpSendemoji = 5014,
  [pbr::OriginalName("OP_ESCINDEX")] OpEscindex = 5015,
  /// <summary>
  /// Opens the block 5996 to 6008, which crosses 6000 with no gap.
  /// </summary>
  [pbr::OriginalName("OP_CHEST_GENERATE")] OpChestGenerate = 5996,
  [pbr::OriginalName("OP_CHEST_UNLOCKED")] OpChestUnlocked = 5997,
  [pbr::OriginalName("OP_GAIN_GOAL_DIFF")] OpGainGoalDiff = 5998,
  [pbr::OriginalName("OP_RIGHT_AWAY_UNLOCK")] OpRightAwayUnlock = 5999,
  [pbr::OriginalName("OP_CHEST_RECORD")] OpChestRecord = 6000,
  [pbr::OriginalName("OP_CHEST_UNLOCK")] OpChestUnlock = 6001,
  [pbr::OriginalName("OP_CHEST_OPEN")] OpChestOpen = 6002,
  [pbr::OriginalName("OP_CHEST_GAIN")] OpChestGain = 6003,
  [pbr::OriginalName("OP_CHEST_AND_CONFIGS")] OpChestAndConfigs = 6004,
  [pbr::OriginalName("OP_RESET_MSG")] OpResetMsg = 6005,
  [pbr::OriginalName("OP_EMAIL")] OpEmail = 6006,
  [pbr::OriginalName("OP_RELOGIN")] OpRelogin = 6007,
  [pbr::OriginalName("OP_UPDATETIREDVALUE")] OpUpdatetiredvalue = 6008,
  /// <summary>
  /// Opens the block 7001 to 7010. The numbers 6009 through 7000 are unassigned.
  /// </summary>
  [pbr::OriginalName("OP_ALL_EMAIL_DATA")] OpAllEmailData = 7001,
  [pbr::OriginalName("OP_READ_EMAIL")] OpReadEmail = 7002,
  [pbr::OriginalName("OP_DELETE_EMAIL")] OpDeleteEmail = 7003,
  [pbr::OriginalName("OP_GETED_ATTACHMENT")] OpGetedAttachment = 7004,
  [pbr::OriginalName("OP_EMAIL_MAX_ID_CHANGED")] OpEmailMaxIdChanged = 7005,
  [pbr::OriginalName("OP_NEW_EMAIL")] OpNewEmail = 7006,
  [pbr::OriginalName("OP_AUTOKICK")] OpAutokick = 7007,
  /// <summary>
  /// Pairs with the reply at 7009, one number up.
  /// </summary>
  [pbr::OriginalName("OP_HEART_BEAT")] OpHeartBeat = 7008,
  [pbr::OriginalName("OP_HEART_BEAT_BACK")] OpHeartBeatBack = 7009,
  [pbr::OriginalName("OP_GENERATE_EMAIL")] OpGenerateEmail = 7010,
  [pbr::OriginalName("OP_SKILL_CONFIG_MSG")] OpSkillConfigMsg = 8000,
  /// <summary>
  /// Listed before 8001 but has the value 8009. Each value is explicit, so its position in the list
  /// does not affect its number. The block uses 8000 through 8009 with no gaps.
  /// </summary>
  [pbr::OriginalName("OP_SKILL_DATA_MSG")] OpSkillDataMsg = 8009,
  [pbr::OriginalName("OP_MY_SKILLS")] OpMySkills = 8001,
  [pbr::OriginalName("OP_UPGRADE_SKILL")] OpUpgradeSkill = 8002,
  [pbr::OriginalName("OP_CHANGE_SKILL_GROOVE")] OpChangeSkillGroove = 8003,
  [pbr::OriginalName("OP_ACQUIRE_SKILLS")] OpAcquireSkills = 8004,
  [pbr::OriginalName("OP_COST_SKILL_ITEM")] OpCostSkillItem = 8005,
  [pbr::OriginalName("OP_REVISE_SKILL_INFO")] OpReviseSkillInfo = 8006,
  [pbr::OriginalName("OP_SERVER_ACQUIRE_SKILLS")] OpServerAcquireSkills = 8007,
  [pbr::OriginalName("OP_UNLOCK_GROOVE")] OpUnlockGroove = 8008,
  /// <summary>
  /// Has the value 8999, above every member from 8000 to 8009. The numbers 8010 through 8998 are
  /// unassigned, and the next block starts at 9000.
  /// </summary>
  [pbr::OriginalName("OP_SKILL_MSG_END")] OpSkillMsgEnd = 8999,
  [pbr::OriginalName("OP_REQUEST_DEFAULT_NAME")] OpRequestDefaultName = 9000,
  [pbr::OriginalName("OP_OPPCANCELGAME")] OpOppcancelgame = 9001,
  [pbr::OriginalName("OP_SHOOTINFO")] OpShootinfo = 9002,
  /// <summary>
  /// Differs from `OpOppDisconnected` (51) only in the case of one letter, but the numbers differ:
  /// 9003 here against 51.
  /// </summary>
  [pbr::OriginalName("OP_OPPDISCONNECTED")] OpOppdisconnected = 9003,
  /// <summary>
  /// The attribute text "OP_Daily_Store" mixes cases. JSON output and reflection lookups use it
  /// exactly, while code uses `OpDailyStore`.
  /// </summary>
  [pbr::OriginalName("OP_Daily_Store")] OpDailyStore = 10000,
  [pbr::OriginalName("OP_Buy_Equip")] OpBuyEquip = 10001,
  [pbr::OriginalName("OP_ACTIVITY_STORE")] OpActivityStore = 10002,
  [pbr::OriginalName("OP_SHOP_AS_GIFT_BAG")] OpShopAsGiftBag = 10003,
  [pbr::OriginalName("OP_CHEST_STORE")] OpChestStore = 10004,
  [pbr::OriginalName("OP_SHOP_CHS_CHEST")] OpShopChsChest = 10005,
  [pbr::OriginalName("OP_ITEM_STORE")] OpItemStore = 10006,
  [pbr::OriginalName("OP_SHOP_IS_ITEM")] OpShopIsItem = 10007,
  [pbr::OriginalName("OP_COIN_STORE")] OpCoinStore = 10008,
  [pbr::OriginalName("OP_SHOP_COS_COIN")] OpShopCosCoin = 10009,
  [pbr::OriginalName("OP_DIAMOND_STORE")] OpDiamondStore = 10010,
  [pbr::OriginalName("OP_SHOP_DIS_DIAMOND")] OpShopDisDiamond = 10011,
  [pbr::OriginalName("OP_INIT_STORE")] OpInitStore = 10012,
  [pbr::OriginalName("OP_STORE_GEM_MSG")] OpStoreGemMsg = 10013,
  [pbr::OriginalName("OP_GEM_OR_COIN_DEAL_MSG")] OpGemOrCoinDealMsg = 10014,
  [pbr::OriginalName("OP_DISCOUNT_STORE_MSG")] OpDiscountStoreMsg = 10015,
  [pbr::OriginalName("OP_BUY_DISCOUNT_ITEM_MSG")] OpBuyDiscountItemMsg = 10016,
  [pbr::OriginalName("OP_FAILD_INFO_MSG")] OpFaildInfoMsg = 10017,
  [pbr::OriginalName("OP_COIN_PACK_MSG")] OpCoinPackMsg = 10018,
  [pbr::OriginalName("OP_BUY_FACEDE")] OpBuyFacede = 10019,
  [pbr::OriginalName("OP_NEW_ACTIVITY_STORE_MSG")] OpNewActivityStoreMsg = 10020,
  [pbr::OriginalName("OP_GOOGLE_BUY_ITEM")] OpGoogleBuyItem = 10021,
  [pbr::OriginalName("OP_NEW_GIFTPACKAGE_MSG")] OpNewGiftpackageMsg = 10022,
  [pbr::OriginalName("OP_GOOGLE_CONSUME_PURCHASE")] OpGoogleConsumePurchase = 10023,
  [pbr::OriginalName("OP_APPLE_BUY_ITEM")] OpAppleBuyItem = 10024,
  [pbr::OriginalName("OP_IOS_CONSUME_MSG")] OpIosConsumeMsg = 10025,
  [pbr::OriginalName("OP_OPEN_START_PACK_MSG")] OpOpenStartPackMsg = 10026,
  [pbr::OriginalName("OP_REFRESH_DAILY_PACK_MSG")] OpRefreshDailyPackMsg = 10027,
  [pbr::OriginalName("OP_REFRESH_ACTIVITY_PACK")] OpRefreshActivityPack = 10028,
  [pbr::OriginalName("OP_FIRST_RECHARGE_MSG")] OpFirstRechargeMsg = 10029,
  [pbr::OriginalName("OP_REFRESH_ADSCARD")] OpRefreshAdscard = 10030,
  /// <summary>
  /// The attribute text ends in three underscores that the member `OpStoreMsgEnd` drops. Its value,
  /// 10999, sits above the run 10000 to 10030.
  /// </summary>
  [pbr::OriginalName("OP_STORE_MSG_END___")] OpStoreMsgEnd = 10999,
  [pbr::OriginalName("OP_LEAGUE_CONFIG")] OpLeagueConfig = 11000,
  [pbr::OriginalName("OP_LEAGUE_GROUP")] OpLeagueGroup = 11001,
  [pbr::OriginalName("OP_LEAGUE_PLACE_CHANGED")] OpLeaguePlaceChanged = 11002,
  [pbr::OriginalName("OP_LEAGUE_SETTLED")] OpLeagueSettled = 11003,
  /// <summary>
  /// Has the value 11999, above 11000 to 11003. The next block starts at 12000.
  /// </summary>
  [pbr::OriginalName("OP_LEAGUE_MSG_END___")] OpLeagueMsgEnd = 11999,
  [pbr::OriginalName("OP_IP_TO_COUNTRY_MSG")] OpIpToCountryMsg = 12000,
  [pbr::OriginalName("OP_RAISE_MSG")] OpRaiseMsg = 12001,
  [pbr::OriginalName("OP_RAISE_RESULT_MSG")] OpRaiseResultMsg = 12002,
  /// <summary>
  /// The numbers 12003 through 12099 are unassigned before this block, which starts at 12100.
  /// </summary>
  [pbr::OriginalName("OP_PLAYER_DETAILTED_INFO")] OpPlayerDetailtedInfo = 12100,
  [pbr::OriginalName("OP_CLUBS")] OpClubs = 12101,
  [pbr::OriginalName("OP_CLUB_MEMBERS")] OpClubMembers = 12102,
  [pbr::OriginalName("OP_ALL_JOIN_CLUB_REQUESTS")] OpAllJoinClubRequests = 12103,
  [pbr::OriginalName("OP_JOIN_CLUB")] OpJoinClub = 12104,
  /// <summary>
  /// The number 12105 is unassigned, so this member is two above `OpJoinClub` (12104).
  /// </summary>
  [pbr::OriginalName("OP_CREATE_CLUB")] OpCreateClub = 12106,
  [pbr::OriginalName("OP_MY_CLUB")] OpMyClub = 12107,
  [pbr::OriginalName("OP_EXIT_CLUB")] OpExitClub = 12108,
  /// <summary>
  /// The number 12109 is unassigned, so this member is two above `OpExitClub` (12108).
  /// </summary>
  [pbr::OriginalName("OP_KICK_OUT_CLUB_MEMBER")] OpKickOutClubMember = 12110,
  [pbr::OriginalName("OP_CHANGE_CLUB_NAME")] OpChangeClubName = 12111,
  [pbr::OriginalName("OP_CHANGE_CLUB_BASE_SET")] OpChangeClubBaseSet = 12112,
  [pbr::OriginalName("OP_CHANGE_CLUB_JOB_POS")] OpChangeClubJobPos = 12113,
  [pbr::OriginalName("OP_JOIN_CLUB_REQUEST")] OpJoinClubRequest = 12114,
  [pbr::OriginalName("OP_MY_JOIN_CLUB_REQUESTS")] OpMyJoinClubRequests = 12115,
  [pbr::OriginalName("OP_NEXT_CAN_JOIN_CLUBS")] OpNextCanJoinClubs = 12116,
  [pbr::OriginalName("OP_DISSOLVE_CLUB")] OpDissolveClub = 12117,
  [pbr::OriginalName("OP_DEFUSE_JOIN_CLUB")] OpDefuseJoinClub = 12118,
  [pbr::OriginalName("OP_PASS_JOIN_CLUB")] OpPassJoinClub = 12119,
  [pbr::OriginalName("OP_CLUB_MATCH_GROUP")] OpClubMatchGroup = 12120,
  [pbr::OriginalName("OP_CLUB_MATCH_AWARD")] OpClubMatchAward = 12121,
  [pbr::OriginalName("OP_FIRST_JOIN_CLUB_AWARD")] OpFirstJoinClubAward = 12122,
  [pbr::OriginalName("OP_CHECK_CLUB_MATCH_SETTLED")] OpCheckClubMatchSettled = 12123,
  [pbr::OriginalName("OP_CLUB_MEMBER_DETAILED_INFO")] OpClubMemberDetailedInfo = 12124,
  [pbr::OriginalName("OP_OTHER_CLUB_DATA")] OpOtherClubData = 12125,
  [pbr::OriginalName("OP_CLUB_MATCH_SETTLED")] OpClubMatchSettled = 12126,
  [pbr::OriginalName("OP_CLUB_CHANGE_NOTIFY")] OpClubChangeNotify = 12127,
  [pbr::OriginalName("OP_CLUB_CONFIG")] OpClubConfig = 12128,
  [pbr::OriginalName("OP_GAIN_CLUB_MATCH_FANS")] OpGainClubMatchFans = 12129,
  [pbr::OriginalName("OP_CHAT_MSG")] OpChatMsg = 13000,
  /// <summary>
  /// The attribute text "OP_Club_CHAT_MSG" mixes cases while its neighbours are upper case. Text
  /// lookups must match it exactly.
  /// </summary>
  [pbr::OriginalName("OP_Club_CHAT_MSG")] OpClubChatMsg = 13001,
  [pbr::OriginalName("OP_CLUB_CHAT_SYS_MSG")] OpClubChatSysMsg = 13002,
  [pbr::OriginalName("OP_CLUB_CHAT_INIT_MSG")] OpClubChatInitMsg = 13003,
  [pbr::OriginalName("OP_INIT_CHAT_MSG")] OpInitChatMsg = 13004,
  /// <summary>
  /// Opens the block 13100 to 13155, which is followed by runs from 13200 to 13213, 13300 to 13304,
  /// 13350 to 13351 and 13360 to 13372.
  /// </summary>
  [pbr::OriginalName("OP_CHANGE_PLAYER_DATA")] OpChangePlayerData = 13100,
  [pbr::OriginalName("OP_GENDER_CHANGED")] OpGenderChanged = 13101,
  [pbr::OriginalName("OP_MY_DETAILED_DATA")] OpMyDetailedData = 13102,
  [pbr::OriginalName("OP_CHANGE_NAME_REMAIN_TIME")] OpChangeNameRemainTime = 13103,
  [pbr::OriginalName("OP_DIFF_FANS")] OpDiffFans = 13104,
  [pbr::OriginalName("OP_BIND_FACEBOOK")] OpBindFacebook = 13105,
  [pbr::OriginalName("OP_REFILLENERGY")] OpRefillenergy = 13106,
  [pbr::OriginalName("OP_SWITCH_ACCOUT")] OpSwitchAccout = 13107,
  [pbr::OriginalName("OP_STADIUM_LV_CHANGED")] OpStadiumLvChanged = 13108,
  [pbr::OriginalName("OP_GET_REWARD")] OpGetReward = 13109,
  [pbr::OriginalName("OP_SHOW_LOGIN_REWARD")] OpShowLoginReward = 13110,
  [pbr::OriginalName("OP_GETATTACHEDGIFT")] OpGetattachedgift = 13111,
  [pbr::OriginalName("OP_LETTERFROMFANS")] OpLetterfromfans = 13112,
  [pbr::OriginalName("OP_LETTERCHANGE")] OpLetterchange = 13113,
  [pbr::OriginalName("OP_REPORTAPPHASH")] OpReportapphash = 13114,
  [pbr::OriginalName("OP_GAME_REWARD_CONFIG")] OpGameRewardConfig = 13115,
  [pbr::OriginalName("OP_GET_GAME_REWARD")] OpGetGameReward = 13116,
  [pbr::OriginalName("OP_DOUBLE_GAME_REWARD")] OpDoubleGameReward = 13117,
  [pbr::OriginalName("OP_USE_ENERGY_DAOJU")] OpUseEnergyDaoju = 13118,
  [pbr::OriginalName("OP_CHANGE_USER_NATION")] OpChangeUserNation = 13119,
  [pbr::OriginalName("OP_OLD_PLAYER")] OpOldPlayer = 13120,
  [pbr::OriginalName("OP_CHANGE_LANGUAGE")] OpChangeLanguage = 13121,
  [pbr::OriginalName("OP_INTEGRAL_DATAS")] OpIntegralDatas = 13122,
  [pbr::OriginalName("OP_VIDEO_FINISHED")] OpVideoFinished = 13123,
  [pbr::OriginalName("OP_START_PVE_MATCH")] OpStartPveMatch = 13124,
  [pbr::OriginalName("OP_RESTORE_PVE_ENERGY")] OpRestorePveEnergy = 13125,
  [pbr::OriginalName("OP_EQUIP_CONFIG_MSG")] OpEquipConfigMsg = 13126,
  [pbr::OriginalName("OP_REPLACE_COSTUME")] OpReplaceCostume = 13127,
  [pbr::OriginalName("OP_GAIN_COSTUME_PART")] OpGainCostumePart = 13128,
  [pbr::OriginalName("OP_COSTUMES_RECORD_MSG")] OpCostumesRecordMsg = 13129,
  [pbr::OriginalName("OP_PVE_LEVEL_CONFIGS")] OpPveLevelConfigs = 13130,
  [pbr::OriginalName("OP_PVE_LEVEL_DATA")] OpPveLevelData = 13131,
  [pbr::OriginalName("OP_PVE_PASS_LEVEL")] OpPvePassLevel = 13132,
  [pbr::OriginalName("OP_PVE_PASS_LEVEL_AWARD")] OpPvePassLevelAward = 13133,
  [pbr::OriginalName("OP_PVE_FIRST_PASS_LEVEL_AWARD")] OpPveFirstPassLevelAward = 13134,
  [pbr::OriginalName("OP_PVE_LEVEL_UNLOCKED")] OpPveLevelUnlocked = 13135,
  [pbr::OriginalName("OP_START_WATCH_VEDIO")] OpStartWatchVedio = 13136,
  [pbr::OriginalName("OP_GET_LEAGUE_REWARD")] OpGetLeagueReward = 13137,
  [pbr::OriginalName("OP_LEAGE_COIN_AWARD")] OpLeageCoinAward = 13138,
  [pbr::OriginalName("OP_COSTUME_SHOP_VALID_TIME")] OpCostumeShopValidTime = 13139,
  [pbr::OriginalName("OP_GET_EQUIPED_APPEARANCE_DATA")] OpGetEquipedAppearanceData = 13140,
  [pbr::OriginalName("OP_BIND_GAMECENTER_MSG")] OpBindGamecenterMsg = 13141,
  [pbr::OriginalName("OP_GET_EQUIPED_COSTUME")] OpGetEquipedCostume = 13142,
  [pbr::OriginalName("OP_GET_GAMECENTER_TOKEN")] OpGetGamecenterToken = 13143,
  [pbr::OriginalName("OP_GET_GOOGLEGAME_TOKEN")] OpGetGooglegameToken = 13144,
  [pbr::OriginalName("OP_BIND_GOOGLEGAME_MSG")] OpBindGooglegameMsg = 13145,
  [pbr::OriginalName("OP_BIND_GOOGLEGAME_RESULT_MSG")] OpBindGooglegameResultMsg = 13146,
  [pbr::OriginalName("OP_LEAGUE_COIN_CHANGED")] OpLeagueCoinChanged = 13147,
  [pbr::OriginalName("OP_GET_PLAYER_TOTAL_ATTR")] OpGetPlayerTotalAttr = 13148,
  [pbr::OriginalName("OP_GET_GOOGLE_ACCOUNT_INFO")] OpGetGoogleAccountInfo = 13149,
  [pbr::OriginalName("OP_GET_GAMECENTER_ACCOUNT_INFO")] OpGetGamecenterAccountInfo = 13150,
  [pbr::OriginalName("OP_BIND_GAMECENTER_RESULT_MSG")] OpBindGamecenterResultMsg = 13151,
  [pbr::OriginalName("OP_USER_TASK_INFO")] OpUserTaskInfo = 13152,
  [pbr::OriginalName("OP_ALL_TASK_INFO")] OpAllTaskInfo = 13153,
  [pbr::OriginalName("OP_CHANGE_TASK")] OpChangeTask = 13154,
  [pbr::OriginalName("OP_TASK_ON_COMPLETING")] OpTaskOnCompleting = 13155,
  /// <summary>
  /// Has the value 13200, above every member from 13100 to 13155. The numbers 13156 through 13199
  /// are unassigned, and numbering resumes at 13201.
  /// </summary>
  [pbr::OriginalName("OP_TASK_END")] OpTaskEnd = 13200,
  [pbr::OriginalName("OP_JERSEY_RECORDS")] OpJerseyRecords = 13201,
  [pbr::OriginalName("OP_REPLACE_JERSEY")] OpReplaceJersey = 13202,
  [pbr::OriginalName("OP_JERSEY_DATA_CONFIG")] OpJerseyDataConfig = 13203,
  [pbr::OriginalName("OP_APPEARANCE_CONFIG")] OpAppearanceConfig = 13204,
  [pbr::OriginalName("OP_GAIN_JERSEY")] OpGainJersey = 13205,
  [pbr::OriginalName("OP_JERSEY_NUMBER_RECORD")] OpJerseyNumberRecord = 13206,
  [pbr::OriginalName("OP_PRINT_JERSEY_NUMBER")] OpPrintJerseyNumber = 13207,
  [pbr::OriginalName("OP_JERSEY_NUMBER_CONFIG")] OpJerseyNumberConfig = 13208,
  [pbr::OriginalName("OP_GAIN_JERSEY_NUMBER")] OpGainJerseyNumber = 13209,
  [pbr::OriginalName("OP_COMBINE_JERSEY_NUMBER")] OpCombineJerseyNumber = 13210,
  [pbr::OriginalName("OP_TAKE_DOWN_JERSEY_NUMBER")] OpTakeDownJerseyNumber = 13211,
  [pbr::OriginalName("OP_GET_TASK_REWARD")] OpGetTaskReward = 13212,
  [pbr::OriginalName("OP_RELOAD_TASK_MSG")] OpReloadTaskMsg = 13213,
  [pbr::OriginalName("OP_LOTERY_ALL_INFO_MSG")] OpLoteryAllInfoMsg = 13300,
  [pbr::OriginalName("OP_LOTERY_MSG")] OpLoteryMsg = 13301,
  [pbr::OriginalName("OP_PLAYER_CHIP_INFO")] OpPlayerChipInfo = 13302,
  [pbr::OriginalName("OP_LOTTERY_GET_FREETIMES")] OpLotteryGetFreetimes = 13303,
  [pbr::OriginalName("OP_CHANGE_LOTTERY_CHIP")] OpChangeLotteryChip = 13304,
  /// <summary>
  /// Has the value 13350, above the run 13300 to 13304, and `OpChangeRobotTarget` follows at 13351
  /// with no gap. The numbers 13352 through 13359 are unassigned.
  /// </summary>
  [pbr::OriginalName("OP_LOTERY_END")] OpLoteryEnd = 13350,
  [pbr::OriginalName("OP_CHANGE_ROBOT_TARGET")] OpChangeRobotTarget = 13351,
  [pbr::OriginalName("OP_COSTUME_RENEWAL_FEE_ALL")] OpCostumeRenewalFeeAll = 13360,
  [pbr::OriginalName("OP_SEND_GAME_REWARD_MAIL")] OpSendGameRewardMail = 13361,
  [pbr::OriginalName("OP_ADS_ALL_RECORDS")] OpAdsAllRecords = 13362,
  [pbr::OriginalName("OP_ADS_REWARD")] OpAdsReward = 13363,
  [pbr::OriginalName("OP_CHECK_ADS_RESET")] OpCheckAdsReset = 13364,
  [pbr::OriginalName("OP_ZHUANPAN_REWARD")] OpZhuanpanReward = 13365,
  [pbr::OriginalName("OP_UNLOCK_TASK")] OpUnlockTask = 13366,
  [pbr::OriginalName("OP_REQUEST_EQUIP_CONFIG")] OpRequestEquipConfig = 13367,
  [pbr::OriginalName("OP_PINGS_MSG")] OpPingsMsg = 13368,
  [pbr::OriginalName("OP_LEAGUE_LV_REWARD")] OpLeagueLvReward = 13369,
  [pbr::OriginalName("OP_GET_LEAGUE_LV_REWARD")] OpGetLeagueLvReward = 13370,
  [pbr::OriginalName("OP_LEAGUE_POINTS_CHANGED")] OpLeaguePointsChanged = 13371,
  /// <summary>
  /// At 13372, this is the largest value in the enum and still a two-byte varint. A member above
  /// 16383 would be the first to need three bytes.
  /// </summary>
  [pbr::OriginalName("OP_ABC")] OpAbc = 13372,
}

#endregion

#endregion Designer generated code
