/*
 * Builds a row of skill buttons for PVE game modes. On initialisation it parses a fixed id,level
 * list, instantiates one button prefab per entry under the PveSkillGrid child, and wires each
 * click to SkillManager. Buttons are kept in skillObjects so OnLeave can destroy them, while a
 * MsgHideSkill message toggles the panel's visibility in between.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class VC_PVESkill : ViewComponetBase
{
    private Transform pveSkillGrid;
    private GameObject pveSkillButtonOrigin;

    private List<GameObject> skillObjects = new List<GameObject>();

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        // Only these five PVE game types show the panel; any other type hides it and returns
        // before buttons are built, leaving skillObjects empty.
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_FIGHT ||
            Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL ||
            Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING ||
            Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_SHOOTING ||
            Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET)
            gameObject.SetActive(true);
        else
        {
            gameObject.SetActive(false);
            return;
        }

        Dictionary<int, int> skillDic = new Dictionary<int, int>(); 
        string str = " 1,2;3,4;4,3;2,5";
        // Each ';' segment is an id,level pair; for example " 1,2" gives key 1 (int.Parse accepts
        // the leading space) and value 2. A repeated id would make Add throw.
        for (int i = 0; i < str.Split(';').Length; i++)
        {
            string id = str.Split(';')[i].Split(',')[0];
            string level = str.Split(';')[i].Split(',')[1];

            skillDic.Add(int.Parse(id), int.Parse(level));
        }
        pveSkillGrid = transform.FindChildRecursive("PveSkillGrid", false);
        pveSkillButtonOrigin = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_PveSkillButton");
        foreach (var item in skillDic)
        {
            GameObject skillObject = Instantiate(pveSkillButtonOrigin);
            skillObject.transform.SetParent(pveSkillGrid);
            skillObject.transform.ResetZ();
            skillObject.transform.localScale = Vector3.one;
            string skillIcon = Singleton<SkillManager>.Instance.GetSkillById(item.Key).getIconPath();
            skillObject.GetComponent<Image>().sprite = Singleton<SpritePool>.Instance.GetSprite(skillIcon);
            // The button disables itself on the first click, so each skill fires at most once per
            // Intial.
            skillObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                skillObject.GetComponent<Button>().interactable = false;
                Singleton<SkillManager>.Instance.UseAbility(item.Key, item.Value, SkillUser.MyPlayer);
            });

            skillObjects.Add(skillObject);
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgHideSkill:
                // A true "hide" flag deactivates the whole panel, and false shows it again.
                gameObject.SetActive(!(message as Pk2Proto.ClientInnerMsg).Get<bool>("hide"));
                break;
        }
    }

    
    public override void OnLeave()
    {
        base.OnLeave();
        // Destroying every spawned button and emptying the list means a later Intial starts
        // without stale entries.
        if(skillObjects.Count > 0)
            skillObjects.ForEach(s => Destroy(s.gameObject));
        skillObjects.Clear();
    }
}
