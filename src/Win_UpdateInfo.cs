/*
 * Shows a window where the player edits their nickname and gender, then saves both. OnOpen finds
 * the child widgets by name, fills their labels from TextManager and attaches click handlers, then
 * InitialInfo loads the current nickname and gender from DataCenter. A new name moves from the
 * input field through a confirm view into nameText, while gender buttons store the choice in the
 * gender field. Nothing is saved until the confirm button runs ConfirmFun, which writes both
 * values to DataCenter, sends them out and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_UpdateInfo : UIWindowBase
{
    Text profileText;        
    Text nameTextPart;      
    Text sexTextPart;      

    Transform beforeUpdateName;

    Transform laterUpdateName;
    Button redigerBtn;
    Text nameText;          

    Button checkBtn;
    InputField inputNameField;

    Button closeBtn2;

    Transform confirmNameView;
    Text confirmText;
    Text newNickNameText;
    Text warningText;
    Button ensureBtn;
    Button cancleBtn;

    Button femaleBtnYes;
    Button femaleBtnNo;
    Button maleBtnYes;
    Button maleBtnNo;

    Button confirmBtn;
    Text confirmBtnText;

    Text ensureText;
    Text cancleText;

    /// <summary>
    /// Pending gender choice: InitialInfo sets it from DataCenter, BtnState replaces it, and it is
    /// only saved in ConfirmFun.
    /// </summary>
    string gender;
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // Each lookup needs a child in the window's hierarchy whose name matches this string
        // exactly.
        profileText = transform.FindChildRecursive("ProfileText").GetComponent<Text>();
        nameTextPart = transform.FindChildRecursive("NameTextPart").GetComponent<Text>();
        sexTextPart = transform.FindChildRecursive("SexTextPart").GetComponent<Text>();
        beforeUpdateName = transform.FindChildRecursive("BeforeUpdateName");
        laterUpdateName = transform.FindChildRecursive("LaterUpdateName");
        redigerBtn = transform.FindChildRecursive("RedigerBtn").GetComponent<Button>();
        nameText = transform.FindChildRecursive("NameText").GetComponent<Text>();
        checkBtn = transform.FindChildRecursive("CheckBtn").GetComponent<Button>();
        inputNameField = transform.FindChildRecursive("InputNameField").GetComponent<InputField>();
        closeBtn2 = transform.FindChildRecursive("CloseBtn2").GetComponent<Button>();
        confirmNameView = transform.FindChildRecursive("ConfirmNameView");
        confirmText = transform.FindChildRecursive("ConfirmText").GetComponent<Text>();
        newNickNameText = transform.FindChildRecursive("NewNickNameText").GetComponent<Text>();
        warningText = transform.FindChildRecursive("WarningText").GetComponent<Text>();
        ensureBtn = transform.FindChildRecursive("EnsureButton").GetComponent<Button>();
        cancleBtn = transform.FindChildRecursive("CancleButton").GetComponent<Button>();
        ensureText = transform.FindChildRecursive("EnsureText").GetComponent<Text>();
        cancleText = transform.FindChildRecursive("CancleText").GetComponent<Text>();

        confirmBtnText = transform.FindChildRecursive("ConfirmBtnText").GetComponent<Text>();
        confirmBtnText.text = Singleton<TextManager>.Instance["TXT_00356"];

        femaleBtnYes = transform.FindChildRecursive("FemaleBtnYes").GetComponent<Button>();
        femaleBtnNo = transform.FindChildRecursive("FemaleBtnNo").GetComponent<Button>();
        maleBtnYes = transform.FindChildRecursive("MaleBtnYes").GetComponent<Button>();
        maleBtnNo = transform.FindChildRecursive("MaleBtnNo").GetComponent<Button>();
        confirmBtn = transform.FindChildRecursive("ConfirmBtn").GetComponent<Button>();

        // The Yes and No buttons of one gender both pick that gender. For "female", BtnState hides
        // maleYes, shows maleNo, shows femaleYes and hides femaleNo.
        femaleBtnYes.onClick.AddListener(() =>
        {
            BtnState("female", false, true, true, false);
        });
        femaleBtnNo.onClick.AddListener(() =>
        {
            BtnState("female", false, true, true, false);
        });
        maleBtnYes.onClick.AddListener(() =>
        {
            BtnState("male", true, false, false, true);
        });
        maleBtnNo.onClick.AddListener(() =>
        {
            BtnState("male", true, false, false, true);
        });
        confirmBtn.onClick.AddListener(ConfirmFun);
        // Starts with the name display shown and both the edit panel and the confirm view hidden.
        beforeUpdateName.gameObject.SetActive(true);
        laterUpdateName.gameObject.SetActive(false);
        confirmNameView.gameObject.SetActive(false);
        profileText.text = Singleton<TextManager>.Instance["TXT_00243"];
        nameTextPart.text = Singleton<TextManager>.Instance["TXT_00255"];
        sexTextPart.text = Singleton<TextManager>.Instance["TXT_00256"];
        confirmText.text = Singleton<TextManager>.Instance["TXT_00258"];
        warningText.text = Singleton<TextManager>.Instance["TXT_00259"];
        ensureText.text = Singleton<TextManager>.Instance["TXT_00356"];
        cancleText.text = Singleton<TextManager>.Instance["TXT_00357"];

        redigerBtn.onClick.AddListener(()=>
        {
            // The remaining time is read as seconds by TimeSpan.FromSeconds. A positive value
            // blocks renaming and shows a hint instead of opening the edit panel.
            if (Singleton<DataCenter>.Instance.changeNameRemainTime>0)
            {
                System.TimeSpan ts = System.TimeSpan.FromSeconds(Singleton<DataCenter>.Instance.changeNameRemainTime);
                // These are the TimeSpan parts, not totals, and seconds are dropped. For example,
                // 90061 seconds gives 1 day, 1 hour and 1 minute.
                float days = ts.Days;
                float hours = ts.Hours;
                float minutes = ts.Minutes;
                string s1 = Singleton<TextManager>.Instance["TXT_00298"];
                string s2 = Singleton<TextManager>.Instance["TXT_00299"];
                string s3 = Singleton<TextManager>.Instance["TXT_00300"];
                string time;
                // Chooses the format. With no days it shows hours and minutes, so 7200 s gives
                // "02"+s2+"00"+s3. With days and zero minutes it shows days and hours, so 90000 s
                // gives "01"+s1+"01"+s2. Otherwise it shows all three parts. PadLeft only pads
                // below two digits.
                if ((int)days == 0)
                {
                    time = ((int)hours).ToString().PadLeft(2, '0') + s2 + ((int)minutes).ToString().PadLeft(2, '0') + s3;
                }
                else if(minutes==0)
                {
                   time = ((int)days).ToString().PadLeft(2, '0') + s1 + ((int)hours).ToString().PadLeft(2, '0') + s2;
                } 
                else
                {
                   time = ((int)days).ToString().PadLeft(2, '0') + s1 + ((int)hours).ToString().PadLeft(2, '0') + s2 + ((int)minutes).ToString().PadLeft(2, '0') + s3;
                }
                // The built duration goes into the localized template as its {0} argument.
                time = string.Format(Singleton<TextManager>.Instance["TXT_00425"], time);
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, time);
            }
            else
            {
                beforeUpdateName.gameObject.SetActive(false);
                laterUpdateName.gameObject.SetActive(true);
            }

        });
 
        checkBtn.onClick.AddListener(() =>
        {
            // An empty field opens a hint and keeps the confirm view hidden. IsNullOrEmpty lets a
            // name made only of spaces through.
            if (string.IsNullOrEmpty(inputNameField.text))
            {
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00651"]);
                return;
            }
            else
            {
                confirmNameView.gameObject.SetActive(true);
                // Copies the typed name into the confirm view so the player sees it before
                // accepting.
                newNickNameText.text = inputNameField.text;
            }
        });

        closeBtn2.onClick.AddListener(() => {
            Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_UpdateInfo");
        });

        // Accepting only moves the name into nameText and returns to the display panel. Nothing is
        // saved until confirmBtn calls ConfirmFun.
        ensureBtn.onClick.AddListener(() =>
        {
            confirmNameView.gameObject.SetActive(false);
            beforeUpdateName.gameObject.SetActive(true);
            laterUpdateName.gameObject.SetActive(false);
            nameText.text = inputNameField.text;
        });

        // Cancelling leaves nameText and the typed input as they were.
        cancleBtn.onClick.AddListener(() =>
        {
            confirmNameView.gameObject.SetActive(false);
            beforeUpdateName.gameObject.SetActive(true);
            laterUpdateName.gameObject.SetActive(false);
        });

        InitialInfo();
    }

    /// <summary>
    /// Any stored gender other than "male" gets the female button layout, while the gender field
    /// keeps the stored value.
    /// </summary>
    public void InitialInfo()
    {
        gender = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender;
        nameText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
        // For "male", maleYes and femaleNo are shown, the same layout BtnState sets for the male
        // buttons.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender == "male")
        {
            femaleBtnYes.gameObject.SetActive(false);
            femaleBtnNo.gameObject.SetActive(true);
            maleBtnYes.gameObject.SetActive(true);
            maleBtnNo.gameObject.SetActive(false);
        }
        else
        {
            femaleBtnYes.gameObject.SetActive(true);
            femaleBtnNo.gameObject.SetActive(false);
            maleBtnYes.gameObject.SetActive(false);
            maleBtnNo.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The flags b1 to b4 set the visibility of maleYes, maleNo, femaleYes and femaleNo, in that
    /// order.
    /// </summary>
    void BtnState(string u, bool b1, bool b2, bool b3, bool b4)
    {
        gender = u;
        maleBtnYes.gameObject.SetActive(b1);
        maleBtnNo.gameObject.SetActive(b2);
        femaleBtnYes.gameObject.SetActive(b3);
        femaleBtnNo.gameObject.SetActive(b4);
    }
    
    /// <summary>
    /// Saves both the shown nickname and the pending gender. The profile view label and DataCenter
    /// are updated before the message is sent, and nothing here waits for a reply.
    /// </summary>
    void ConfirmFun()
    {
        // Uses Win_PlayerInfoView.Instance directly, so that view's static instance must be set
        // when this runs.
        Win_PlayerInfoView.Instance.nickNameText.text = nameText.text;
        Pk2Proto.ChangePlayerDataMSg ChangePlayerGenderAndNameMsg = new Pk2Proto.ChangePlayerDataMSg();
        ChangePlayerGenderAndNameMsg.Gender = gender;
        ChangePlayerGenderAndNameMsg.Nickname = nameText.text;
        Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender = gender;
        Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname = nameText.text;
        Singleton<Game>.Instance.SendExternalMsg(ChangePlayerGenderAndNameMsg);
        // Sends an inner message with the player-profile opcode through MessageDispatcher after
        // DataCenter already holds the new values.
        Pk2Proto.ClientInnerMsg inner = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRecievePlayerprofile);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(inner);

        // Closes this window by the same path used in the close button handler.
        Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_UpdateInfo");
    }
}
