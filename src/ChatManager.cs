/*
 * Holds one shared store for world chat, club chat, club system notices and fight invitations. It
 * feeds the chat windows and the club chat windows. ReciveMessage dispatches each server message
 * on its opcode: init messages fill the stores in bulk, single messages are appended, and connect
 * or account switch empties everything. LastWorldMsg and LastClubMsg track the newest item per
 * area. When chat_channel_active is set, world messages are kept only if getchat_channel maps
 * their country code to the same channel as the local player's. GetAllMsg merges the stores in
 * send-time order, and getClubSysMessage turns a club notice into localized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine;

//负责管理整个社团职业生涯聊天室的信息,包括世界聊天，社团里，对战公告
public class ChatManager : IGameMessageReceiver
{
    private static ChatManager instance;
    public float ScreenWidth;
    public ChatType MainChatType=ChatType.World;
    /// <summary>
    /// Newest world-area item (world chat or non-club invitation), set by ReciveMessage and reset
    /// to null on connect or account switch.
    /// </summary>
    public IHaveSendTime LastWorldMsg;
    /// <summary>
    /// Newest club-area item (club chat, club notice or club invitation), set by ReciveMessage and
    /// reset to null on connect or account switch.
    /// </summary>
    public IHaveSendTime LastClubMsg;
    /// <summary>
    /// When true, incoming world chat and world invitations are filtered to the local player's
    /// channel; when false, every one is kept.
    /// </summary>
    public bool chat_channel_active;
    //聊天信息的数据存储
    List<ChatMsg> WorlMyChatMsgs = new List<ChatMsg>();
    /// <summary>
    /// ReciveMessage caps this list and the world list above at 101 entries; the notice and
    /// invitation lists grow until cleared.
    /// </summary>
    List<ClubChatMsg> ClubChatMsgs = new List<ClubChatMsg>();//聊天消息
    List<ClubChatSysMsg> clubSysMsgs = new List<ClubChatSysMsg>();//对战记录
    List<InviteFightMsg> inviteFightMsgs = new List<InviteFightMsg>();//约战信息

    /// <summary>
    /// Empties the club chat and club notice stores and drops only the club invitations, leaving
    /// world invitations in place.
    /// </summary>
    public void ClearClubMsg()
    {
        Instance.ClubChatMsgs.Clear();
        Instance.clubSysMsgs.Clear();
        for (int i = 0; i < inviteFightMsgs.Count; i++)
        {
            InviteFightMsg msg = inviteFightMsgs[i];
            if (msg.IsClubFight)
            {
                inviteFightMsgs.Remove(msg);
                // Removal shifts later items down one index, so i steps back to examine the item
                // that moved into slot i.
                i--;
            }
        }
    }
    public ChatManager()
    {

    }
    /// <summary>
    /// Returns a new list, so callers can sort or trim it without touching the stores. Items are
    /// ordered oldest first by SendTime.
    /// </summary>
    public List<IHaveSendTime> GetAllMsg()
    {
        List<IHaveSendTime> msgs = new List<IHaveSendTime>();
        msgs.AddRange(WorlMyChatMsgs.ToArray());
        msgs.AddRange(ClubChatMsgs.ToArray());
        msgs.AddRange(clubSysMsgs.ToArray());
        msgs.AddRange(inviteFightMsgs.ToArray());
        // List.Sort is not stable, so items with equal SendTime may come back in any order.
        msgs.Sort((IHaveSendTime first, IHaveSendTime second) =>
        {
            if (first.SendTime < second.SendTime)
                return -1;
            else if (first.SendTime > second.SendTime)
                return 1;
            else
                return 0;
        });
        return msgs;
    }

    /// <summary>
    /// The first access creates the manager, and later accesses return that same object.
    /// </summary>
    public static ChatManager Instance
    {
        get
        {
            if (ChatManager.instance == null)
            {
                instance = new ChatManager();
                return ChatManager.instance;

            }
            else
            {
                return ChatManager.instance;
            }
        }
    }

    /// <summary>
    /// 接收消息，并转发给对应的对话框
    /// </summary>
    /// <param name="message"></param>
    public void ReciveMessage(IMessage message)
    {
        // Each case casts the message to the type that matches its opcode; opcodes with no case
        // are ignored.
        OPCODE_GAME opcode = message.OpCode();
        switch (opcode)
        {
            // Appends the club history from the server without clearing first. All three kinds are
            // also gathered into one temporary list, used only to find the newest item.
            case OPCODE_GAME.OpClubChatInitMsg:
                ClubChatInitMsg initMsg = message as ClubChatInitMsg;
                List<IHaveSendTime> clubMsgs = new List<IHaveSendTime>();
                foreach (ClubChatMsg msg in initMsg.ChatList)
                {
                    ClubChatMsgs.Add(msg);
                    clubMsgs.Add(msg);
                }
                foreach (ClubChatSysMsg sysmsg in initMsg.ChatSysList)
                {
                    clubSysMsgs.Add(sysmsg);
                    clubMsgs.Add(sysmsg);
                }
                foreach (InviteFightMsg invitemsg in initMsg.InviteFightList)
                {
                    inviteFightMsgs.Add(invitemsg);
                    clubMsgs.Add(invitemsg);
                }
                // Sorted oldest first, so Last() is the item with the greatest SendTime.
                clubMsgs.Sort((IHaveSendTime first, IHaveSendTime second) =>
                {
                    if (first.SendTime < second.SendTime)
                        return -1;
                    else if (first.SendTime > second.SendTime)
                        return 1;
                    else
                        return 0;
                });

                // An empty history leaves LastClubMsg as it was.
                if (clubMsgs.Count != 0)
                {
                    LastClubMsg = clubMsgs.Last();
                }
                break;
            // A single live world chat message; it is stored but does not update LastWorldMsg.
            case OPCODE_GAME.OpChatMsg:
                ChatMsg chatMsg = message as ChatMsg;
                // The local player's channel, computed from their own nation code with the same
                // mapping used for the incoming message.
                int curent_channel = getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation);//我此时的频道ID
                Debug.LogError("curent channel : " + curent_channel +"Mynation :" +Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation +"  msg:"+ chatMsg.Nation);

                // Example: a local player with "PT" and a message from "BR" both map to 5101, so
                // the message is kept. A message from "US" maps to 5001 and is dropped.
                if (chat_channel_active == true)//如果世界聊天是同一个频道开启状态，则
                {
                    if (getchat_channel(chatMsg.Nation) == curent_channel)//如果信息返回的国家频道号和我此刻频道号一致，则添加聊天信息
                    {
                        Debug.LogError(getchat_channel(chatMsg.Nation));
                        WorlMyChatMsgs.Add(chatMsg);
                    }
                }
                else//如果没有开启，这是聊天频道是固定的
                {
                    WorlMyChatMsgs.Add(chatMsg);
                }

                // Keeps the newest 101: at 101 entries nothing is removed, and at 102 the oldest
                // one is removed.
                if (WorlMyChatMsgs.Count > 100)
                {
                    WorlMyChatMsgs.RemoveRange(0, WorlMyChatMsgs.Count - 101);
                }

                break;
            // Each live club message becomes LastClubMsg immediately and is then capped like world
            // chat.
            case OPCODE_GAME.OpClubChatMsg:
                ClubChatMsg clubChatMsg = message as ClubChatMsg;
                LastClubMsg = clubChatMsg;
                ClubChatMsgs.Add(clubChatMsg);
                if (ClubChatMsgs.Count > 100)
                {
                    ClubChatMsgs.RemoveRange(0, ClubChatMsgs.Count - 101);
                }
                break;
            // Live club notices update LastClubMsg, but they are not capped.
            case OPCODE_GAME.OpClubChatSysMsg:
                ClubChatSysMsg clubSysMsg = message as ClubChatSysMsg;
                clubSysMsgs.Add(clubSysMsg);
                LastClubMsg = clubSysMsg;
                break;
            // Bulk world history. Chat and invitations pass through the same channel filter as
            // live chat, and only the kept items go into allMsgs.
            case OPCODE_GAME.OpInitChatMsg:
                InitChatMsg initChatMsg = message as InitChatMsg;
                List<IHaveSendTime> allMsgs = new List<IHaveSendTime>();
                foreach (ChatMsg msg in initChatMsg.ChatMsgList)
                {
                    if (chat_channel_active == true)
                    {
                        if (getchat_channel(msg.Nation) == getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation))
                        {
                            WorlMyChatMsgs.Add(msg);
                            allMsgs.Add(msg);
                            // This is overwritten after the loops by the newest kept item of
                            // either kind.
                            LastWorldMsg = msg;
                        }
                    }
                    else
                    {
                        WorlMyChatMsgs.Add(msg);
                        allMsgs.Add(msg);
                        LastWorldMsg = msg;
                    }
                }
                // Invitations are filtered on the inviter's nation, not the local player's.
                foreach (InviteFightMsg msg in initChatMsg.InviteFightList)
                {
                    if (chat_channel_active == true)
                    {
                        if (getchat_channel(msg.InviterNation) == getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation))
                        {
                            inviteFightMsgs.Add(msg);
                            allMsgs.Add(msg);
                            Debug.Log("邀请者国家" + msg.InviterNation + "我的国家" + Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation);
                        }
                    }
                    else
                    {
                        inviteFightMsgs.Add(msg);
                        allMsgs.Add(msg);
                    }
                }
                allMsgs.Sort((IHaveSendTime first, IHaveSendTime second) =>
                {
                    if (first.SendTime < second.SendTime)
                        return -1;
                    else if (first.SendTime > second.SendTime)
                        return 1;
                    else
                        return 0;
                });
                // If everything was filtered out, LastWorldMsg keeps any value set earlier.
                if (allMsgs.Count > 0)
                {
                    LastWorldMsg = allMsgs.Last();
                }
                break;
            // A new connection drops all stored chat and both newest pointers, so the init
            // messages that follow start from empty stores.
            case OPCODE_GAME.MsgConnected:
                LastClubMsg = null;
                LastWorldMsg = null;
                WorlMyChatMsgs.Clear();
                ClubChatMsgs.Clear();
                ClubChatMsgs.Clear();
                clubSysMsgs.Clear();
                inviteFightMsgs.Clear();
                break;
            // Same reset as a new connection, so the next account sees none of the previous
            // account's chat.
            case OPCODE_GAME.MsgBeforeSwitchAccount:
                WorlMyChatMsgs.Clear();
                LastClubMsg = null;
                LastWorldMsg = null;
                ClubChatMsgs.Clear();
                clubSysMsgs.Clear();
                inviteFightMsgs.Clear();
                break;
            case OPCODE_GAME.OpInviteFight:
                InviteFightMsg inviteFightMsg = message as InviteFightMsg;
                // The invitation updates the newest pointer of its own area, club or world.
                if (inviteFightMsg.IsClubFight)
                {
                    LastClubMsg = inviteFightMsg;
                }
                else
                {
                    LastWorldMsg = inviteFightMsg;
                }
                // The same invitation is resent as its state changes; every old copy is replaced and
                // the new one moved to the end, so this replace step keeps the ids unique.
                InviteFightMsg lastMsg = inviteFightMsgs.FirstOrDefault(m => m.MessageId == inviteFightMsg.MessageId);
                if (lastMsg != null)
                {
                    inviteFightMsgs.RemoveAll(m => m.MessageId == inviteFightMsg.MessageId);
                    inviteFightMsgs.Add(inviteFightMsg);
                }
                else
                {
                    inviteFightMsgs.Add(inviteFightMsg);
                }

                // Holds the inviter's id. The branches below split the handling between the local
                // player as inviter and as the other party.
                uint myID = inviteFightMsg.InviterId;
                if (myID == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
                {
                    // The inviter gets a toast when the state reaches WaitInviterConfirm.
                    if (inviteFightMsg.InviteFightGameState.FightPhase == InviteFightPhase.WaitInviterConfirm)
                    {
                        Debug.Log("inviter receive confirm message");
                        FightToast.ShowFightToast(inviteFightMsg);
                    }
                    if (inviteFightMsg.InviteFightGameState.FightPhase == InviteFightPhase.RemainTimeZero && !inviteFightMsg.Sucess)
                    {
                        Debug.LogError("remain time is zero");
                    }
                }
                else
                {
                    // The other party is blocked by a window keyed to this invitation's MessageId
                    // while the inviter confirms.
                    if (inviteFightMsg.InviteFightGameState.FightPhase == InviteFightPhase.WaitInviterConfirm)
                    {
                        Debug.Log("responer receive confirm message");
                        BlockWindow.Show(inviteFightMsg.MessageId);
                    }
                    // An abnormal exit acts only if the open block window waits on this same
                    // MessageId. GiveUp and InviterDisconnect each show an alert first; any other
                    // error just closes the window.
                    if (inviteFightMsg.InviteFightGameState.FightPhase == InviteFightPhase.AbnormalExit)
                    {
                        if (BlockWindow.Instacne != null && BlockWindow.Instacne.WaitId == inviteFightMsg.MessageId)
                        {
                            if (inviteFightMsg.Error == InviteFightError.GiveUp)
                            {
                                MessageBox.ShowAlertBox(string.Format((string)Singleton<TextManager>.Instance["TXT_00522"], inviteFightMsg.InviterName));
                            }
                            if (inviteFightMsg.Error == InviteFightError.InviterDisconnect)
                            {
                                MessageBox.ShowAlertBox((string)Singleton<TextManager>.Instance["TXT_00038"]);
                            }
                            BlockWindow.Instacne.Close();
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 设置聊条国家ID，Id表达的功能是聊天频道号，只有在相同聊天频道的聊天消息才获得
    /// </summary>
    public int getchat_channel(string nation)
    {
        // Maps a country code to a chat channel number. Several codes share one number, so their
        // players share one channel. Any code not listed, including null, falls to default and
        // yields 100000, so all unlisted codes end up in one common channel.
        int nationId = 100000;
        string tmp = nation;
        // Example: "HK" returns 1200, the same as "CN"; "DE" returns 2300 while "PL" returns 2301,
        // so those two are kept apart.
        switch (tmp)
        {
            case "CN":
                nationId = 1200; break;
            case "HK":
                nationId = 1200; break;
            case "MO":
                nationId = 1200; break;
            case "TW":
                nationId = 1200; break;
            case "AO":
                nationId = 5101; break;
            case "BR":
                nationId = 5101; break;
            case "CV":
                nationId = 5101; break;
            case "GN":
                nationId = 5101; break;
            case "MZ":
                nationId = 5101; break;
            case "PT":
                nationId = 5101; break;
            case "ST":
                nationId = 5101; break;
            case "TL":
                nationId = 5101; break;
            case "ID":
                nationId = 1300; break;
            case "TR":
                nationId = 2400; break;
            case "IN":
                nationId = 1401; break;
            case "VN":
                nationId = 1301; break;
            case "TH":
                nationId = 1302; break;
            case "KR":
                nationId = 1201; break;
            case "JO":
                nationId = 1001; break;
            case "LB":
                nationId = 1001; break;
            case "EG":
                nationId = 1001; break;
            case "SS":
                nationId = 1001; break;
            case "LY":
                nationId = 1001; break;
            case "TN":
                nationId = 1001; break;
            case "SO":
                nationId = 1001; break;
            case "DJ":
                nationId = 1001; break;
            case "MR":
                nationId = 1001; break;
            case "KM":
                nationId = 1001; break;
            case "DZ":
                nationId = 1001; break;
            case "MA":
                nationId = 1001; break;
            case "BH":
                nationId = 1001; break;
            case "QA":
                nationId = 1001; break;
            case "SA":
                nationId = 1001; break;
            case "AE":
                nationId = 1001; break;
            case "YE":
                nationId = 1001; break;
            case "OM":
                nationId = 1001; break;
            case "KW":
                nationId = 1001; break;
            case "IQ":
                nationId = 1001; break;
            case "SY":
                nationId = 1001; break;
            case "AR":
                nationId = 6001; break;
            case "BO":
                nationId = 6001; break;
            case "CL":
                nationId = 6001; break;
            case "CO":
                nationId = 6001; break;
            case "CR":
                nationId = 6001; break;
            case "CU":
                nationId = 6001; break;
            case "DO":
                nationId = 6001; break;
            case "EC":
                nationId = 6001; break;
            case "SV":
                nationId = 6001; break;
            case "GQ":
                nationId = 6001; break;
            case "GT":
                nationId = 6001; break;
            case "HN":
                nationId = 6001; break;
            case "MX":
                nationId = 6001; break;
            case "NI":
                nationId = 6001; break;
            case "PA":
                nationId = 6001; break;
            case "PY":
                nationId = 6001; break;
            case "PE":
                nationId = 6001; break;
            case "ES":
                nationId = 6001; break;
            case "UY":
                nationId = 6001; break;
            case "VE":
                nationId = 6001; break;
            case "AM":
                nationId = 2401; break;
            case "AZ":
                nationId = 2401; break;
            case "EE":
                nationId = 2401; break;
            case "GE":
                nationId = 2401; break;
            case "KZ":
                nationId = 2401; break;
            case "LV":
                nationId = 2401; break;
            case "LT":
                nationId = 2401; break;
            case "MD":
                nationId = 2401; break;
            case "RU":
                nationId = 2401; break;
            case "TJ":
                nationId = 2401; break;
            case "TM":
                nationId = 2401; break;
            case "UA":
                nationId = 2401; break;
            case "UZ":
                nationId = 2401; break;
            case "BY":
                nationId = 2401; break;
            case "KG":
                nationId = 2401; break;
            case "FR":
                nationId = 2201; break;
            case "BE":
                nationId = 2201; break;
            case "LU":
                nationId = 2201; break;
            case "IT":
                nationId = 2101; break;
            case "US":
                nationId = 5001; break;
            case "GB":
                nationId = 5001; break;
            case "GB1":
                nationId = 5001; break;
            case "GB2":
                nationId = 5001; break;
            case "GB3":
                nationId = 5001; break;
            case "GB4":
                nationId = 5001; break;
            case "IE":
                nationId = 5001; break;
            case "AU":
                nationId = 5001; break;
            case "NZ":
                nationId = 5001; break;
            case "CA":
                nationId = 5001; break;
            case "MY":
                nationId = 5001; break;
            case "PH":
                nationId = 5001; break;
            case "LK":
                nationId = 5001; break;
            case "ZA":
                nationId = 5001; break;
            case "NG":
                nationId = 5001; break;
            case "MU":
                nationId = 5001; break;
            case "BW":
                nationId = 5001; break;
            case "SG":
                nationId = 5001; break;
            case "NL":
                nationId = 5001; break;
            case "PL":
                nationId = 2301; break;
            case "DE":
                nationId = 2300; break;
            case "AT":
                nationId = 2300; break;
            case "LI":
                nationId = 2300; break;
            default:
                nationId = 100000; break;
        }
        return nationId;
    }
    /// <summary>
    /// Builds the display text for a club notice from a TextManager template, filled with the
    /// operator and, for role changes and kicks, the target name.
    /// </summary>
    public string getClubSysMessage(ClubChatSysMsg data)
    {
        string message = string.Empty;
        switch (data.Type)
        {
            case ClubBroadCastType.CctJoinUs:
                message = string.Format((string)Singleton<TextManager>.Instance["TXT_00449"], data.OperatorName);
                break;
            case ClubBroadCastType.CctExit:
                message = string.Format((string)Singleton<TextManager>.Instance["TXT_00450"], data.OperatorName);
                break;
            // Picks the template by the new role; any other JobPos leaves the text empty.
            case ClubBroadCastType.CctJobPos:
                if (data.JobPos == ClubJobPos.ViceCdr)
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00451"], data.OperatorName, data.TargetName);
                }
                if (data.JobPos == ClubJobPos.NormalMember)
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00452"], data.OperatorName, data.TargetName);
                }
                if (data.JobPos == ClubJobPos.Cdr)
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00453"], data.OperatorName, data.TargetName);
                }
                break;
            // Picks the template by the JobPos carried with the kick; only Cdr and ViceCdr produce
            // text.
            case ClubBroadCastType.CctKickOut:
                if (data.JobPos == ClubJobPos.Cdr)
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00454"], data.OperatorName, data.TargetName);
                }
                if (data.JobPos == ClubJobPos.ViceCdr)
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00455"], data.OperatorName, data.TargetName);
                }
                break;
            case ClubBroadCastType.CctName:
                message = string.Format((string)Singleton<TextManager>.Instance["TXT_00456"], data.OperatorName);
                break;
            case ClubBroadCastType.CctNoticeBoard:
                message = string.Format((string)Singleton<TextManager>.Instance["TXT_00457"], data.OperatorName);
                break;
            // Example: a ClubMatchLastPlace of 16 uses TXT_00458, while 15 or lower uses
            // TXT_00459.
            case ClubBroadCastType.CctDivideMatchGroup:
                if (data.ClubMatchLastPlace > 15)
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00458"], data.OperatorName);
                }
                else
                {
                    message = string.Format((string)Singleton<TextManager>.Instance["TXT_00459"], data.OperatorName);
                }

                break;
        }
        // Returns string.Empty for any notice type or role with no template above.
        return message;
    }
}
