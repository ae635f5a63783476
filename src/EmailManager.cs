/*
 * Holds the client's copy of the player's mailbox and keeps it in step with server replies. The
 * request methods only send protobuf messages through Game. The local emails list changes only
 * when ReciveMessage later handles the matching reply, and then an inner message is dispatched so
 * views can refresh. Title and content helpers decide from an email's Extra and IsId fields
 * whether to show stored text as is, localise it, or fill placeholders from DataCenter. The first
 * access to Instance also creates a GameObject named EmailCheck that carries a CheckEmail
 * component.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Pk2Proto;
using System.Collections.Generic;
using UnityEngine;


public class EmailManager : IGameMessageReceiver
{

    private static EmailManager instance;
    private AllEmailDataMsg allEmailData = null;
    /// <summary>
    /// The live mailbox, filled entirely by server messages. It is also returned directly by
    /// GetAllEmails, so changes made by callers show up here.
    /// </summary>
    public List<Email> emails = new List<Email>();
    private Dictionary<Email, bool> attachReaded = new Dictionary<Email, bool>();
    /// <summary>
    /// The unread counter view. It can only be set from outside, and it is notified only after a
    /// full mailbox refresh.
    /// </summary>
    public ShowUnreadEmailAmount showUnreadEmailAmount
    {
        private get;
        set;
    }

    /// <summary>
    /// The lazy creation is not locked. The EmailCheck object is created once, together with the
    /// first manager instance.
    /// </summary>
    public static EmailManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EmailManager();
                var obj = new GameObject();
                obj.name = "EmailCheck";
                var c = obj.AddComponent<CheckEmail>();
            }
            return instance;
        }
    }

    /// <summary>
    /// 收到邮件管理器消息
    /// </summary>
    /// <param name="message"></param>
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        switch (message.OpCode())
        {
            // A full refresh replaces the whole list and skips any null entries. The unread view
            // is notified only if one has been assigned.
            case OPCODE_GAME.OpAllEmailData:
                AllEmailDataMsg serverMsg = (AllEmailDataMsg)message;
                emails.Clear();
                foreach (Email email in serverMsg.Emails)
                {
                    if (email == null)
                        continue;
                    emails.Add(email);

                }
                if (showUnreadEmailAmount != null)
                    showUnreadEmailAmount.Show();
                break;
            // Marks only the first local email with the matching id. Unread counts therefore drop
            // only after the server confirms the read.
            case OPCODE_GAME.OpReadEmail:
                {
                    ReadEmailMsg m = (ReadEmailMsg)message;
                    if (m.Succeeded)
                    {
                        for (int i = 0; i < emails.Count; i++)
                        {
                            if (m.Id == emails[i].Id)
                            {
                                emails[i].Readed = true;
                                break;
                            }
                        }
                    }

                    break;
                }
            // Each confirmed id marks its email as both claimed and read. The ids collected are
            // only those also present locally. For example, if the server confirms [3, 7] and only
            // 7 is in the list, then ids is [7].
            case OPCODE_GAME.OpGetedAttachment:
                {
                    GetAttachmentMsg messageData = (GetAttachmentMsg)message;
                    List<uint> ids = new List<uint>();
                    if (messageData.Succeeded)
                    {
                        for (int i = 0; i < messageData.Id.Count; i++)
                        {
                            for (int e = 0; e < emails.Count; e++)
                            {
                                if (messageData.Id[i] == emails[e].Id)
                                {
                                    emails[e].Geted = true;
                                    emails[e].Readed = true;
                                    ids.Add(emails[e].Id);
                                    break;
                                }

                            }
                        }
                    }
                    // Dispatched even when the request failed, in which case ids is empty. The
                    // full reply goes along so listeners such as GetAttachmentShow can read its
                    // chest contents.
                    ClientInnerMsg quickmsg = new ClientInnerMsg(OPCODE_GAME.MsgEmailAttachment);
                    quickmsg.Put("EmailId", ids);
                    quickmsg.Put("Attachments", messageData);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(quickmsg);
                }
                break;
            // On success, each id removes the first matching local email. MsgEmailDeleted is
            // dispatched whether or not the delete succeeded, and it carries no payload.
            case OPCODE_GAME.OpDeleteEmail:
                {
                    DeleteEmailMsg m = (DeleteEmailMsg)message;
                    if (m.Succeeded)
                    {
                        for (int i = 0; i < m.Id.Count; i++)
                        {
                            for (int e = 0; e < emails.Count; e++)
                            {
                                if (m.Id[i] == emails[e].Id)
                                {
                                    emails.Remove(emails[e]);
                                    break;
                                }
                            }
                        }
                    }
                    List<int> id = new List<int>();
                    foreach (var item in m.Id)
                    {
                        id.Add((int)item);
                    }
                    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgEmailDeleted);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                }
                break;
            // Returns without dispatching if the message or its email is null. Otherwise the email
            // is appended to the end of the list.
            case OPCODE_GAME.OpNewEmail:
                {
                    NewEmailMsg newEmailMsg = (NewEmailMsg)message;
                    if (newEmailMsg == null)
                        return;
                    if (newEmailMsg.Email == null)
                        return;
                    emails.Add(newEmailMsg.Email);

                    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgNewEmail);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Counts emails whose Readed flag is false. An empty list gives 0.
    /// </summary>
    public int GetUnreadEmailCount()
    {
        int count = 0;
        for (int i = 0; i < emails.Count; i++)
        {
            if (emails[i].Readed == false)
            {
                count++;
            }
        }
        return count;
    }


    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="ids"></param>
    public void DeleteEmail(List<uint> ids)
    {
        DeleteEmailMsg msg = new DeleteEmailMsg();
        for (int i = 0; i < ids.Count; i++)
        {
            msg.Id.Add(ids[i]);
        }
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="id"></param>
    public void DeleteEmail(uint id)
    {
        DeleteEmailMsg msg = new DeleteEmailMsg();
        msg.Id.Add(id);
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// 删除所有邮件
    /// </summary>
    public void DelteteAllEmails()
    {
        DeleteEmailMsg msg = new DeleteEmailMsg();
        for (int i = 0; i < emails.Count; i++)
        {
            msg.Id.Add(emails[i].Id);
        }
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// 提取附件
    /// </summary>
    public void GetAttachment(uint id)
    {
        GetAttachmentMsg msg = new GetAttachmentMsg();
        msg.Id.Add(id);
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }
    /// <summary>
    /// 提取所有附件
    /// </summary>
    public void GetAllAttachment()
    {
        GetAttachmentMsg msg = new GetAttachmentMsg();
        for (int i = 0; i < emails.Count; i++)
        {
            if (emails[i].Attachment != null && emails[i].Geted)
                continue;
            msg.Id.Add(emails[i].Id);
        }
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// 获取所有邮件
    /// </summary>
    /// <returns></returns>
    public List<Email> GetAllEmails()
    {
        return emails;
    }

    /// <summary>
    /// Returns the first email with that id, or null when none matches.
    /// </summary>
    internal Email GetEmail(uint emailId)
    {
        Email email = emails.Find((Email o) => { return o.Id == emailId; });
        return email;
    }

    /// <summary>
    /// 已阅邮件
    /// </summary>
    /// <param name="id"></param>
    public void ReadEmail(uint id)
    {
        var msg = new ReadEmailMsg();
        msg.Id = id;
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// Expects an id present in the list, because the result is read without a null check. Extra
    /// has its underscores removed and is compared with the lower-cased enum name. For example,
    /// "league_reward" becomes "leaguereward", which equals LeagueReward in lower case. League and
    /// match rewards, and any email with a nonzero IsId, treat Title as a text key. All other
    /// emails show Title as stored.
    /// </summary>
    public string GetEmailTitle(uint emailId)
    {
        var email = GetEmail(emailId);
        string matchReward = Email.Types.EmailExtra.LeagueReward.ToString().ToLower();
        if (email.Extra.Replace("_", string.Empty) == matchReward)
            return Singleton<TextManager>.Instance[email.Title];
        matchReward = Email.Types.EmailExtra.MatchReward.ToString().ToLower();
        if (email.Extra.Replace("_",string.Empty) == matchReward)
            return Singleton<TextManager>.Instance[email.Title];
        else if (email.IsId != 0)
            return Singleton<TextManager>.Instance[email.Title];
        return email.Title;
    }

    /// <summary>
    /// Follows the same key-matching rules as GetEmailTitle, but also fills placeholders. League
    /// rewards get the player's last rank and last league name as arguments 0 and 1. Match rewards
    /// and the one named key get the player's nickname. Other keyed content is localised without
    /// formatting, and anything else is returned as stored.
    /// </summary>
    public string GetEmailContent(uint emailId)
    {
        var email = GetEmail(emailId);
        string matchReward = Email.Types.EmailExtra.LeagueReward.ToString().ToLower();
        if (email.Extra.Replace("_", string.Empty) == matchReward)
        {
            var s = Singleton<TextManager>.Instance[email.Content];
            return string.Format(Singleton<TextManager>.Instance[email.Content], Singleton<DataCenter>.Instance.lastRank,
                Singleton<DataCenter>.Instance.GetLastLeagueName());
        }
        matchReward = Email.Types.EmailExtra.MatchReward.ToString().ToLower();
        if (email.Extra.Replace("_", string.Empty) == matchReward)
        {
            var s = Singleton<TextManager>.Instance[email.Content];
            return string.Format(s, Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname);
        }
        if (email.IsId != 0)
        {
            if (email.Content == "TXT_01019")
            {
                var s = Singleton<TextManager>.Instance[email.Content];
                return string.Format(s, Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname);
            }
            return Singleton<TextManager>.Instance[email.Content];
        }
        return email.Content;
    }
}
