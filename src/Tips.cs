/*
 * Keeps a list of ids marked as new for each item category: equipment, base appearances, costume
 * parts, skills, jerseys and numbers. Each list is mirrored to its own text file under
 * Application.persistentDataPath so the marks survive restarts. The lazily built singleton reads
 * the equipment, jersey, base-appearance and costume-part files on first access; skills and
 * numbers are loaded only through their own Read methods. Add methods ignore ids already listed,
 * rewrite the file and dispatch a client message so views refresh their markers. ClickedEquip and
 * the Looked methods remove ids in the same way. CheckStadiumChange supplies skill marks, and
 * HaveNewSkillT reduces their types to one code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class Tips
{
	/// <summary>
	/// Each category's file holds a single line of ids joined by ';'; only the skill file is
	/// prefixed with the stadium id and '&gt;'.
	/// </summary>
	private static string equipPath = Application.persistentDataPath + "/EquipTips.txt";

	private static string BAPath = Application.persistentDataPath + "/BATips.txt";

	private static string costumePartPath = Application.persistentDataPath + "/costumePartTips.txt";

	private static string skillPath = Application.persistentDataPath + "/SkillTips.txt";

	private static string JerseyTipPath = Application.persistentDataPath + "/JerseyTips.txt";

	private static string numberTipPath = Application.persistentDataPath + "/numberTips.txt";

	/// <summary>
	/// Created on the first read of Instance.
	/// </summary>
	private static Tips instance;

	/// <summary>
	/// Stadium id last handled by CheckStadiumChange. It is stored in the skill file ahead of the
	/// ids and stays 0 until it is set or read.
	/// </summary>
	private int lastStadiumId;

	private List<uint> equipIds = new List<uint>();
	private List<uint> BAIds = new List<uint>();

	/// <summary>
	/// The 8 is only an initial capacity; the list grows as ids are added.
	/// </summary>
	private List<uint> costumePartIds = new List<uint>(8);

	private List<uint> skillIds = new List<uint>(8);

	private List<uint> JerseyIds = new List<uint>();

	private List<uint> numberIds = new List<uint>();

	public static Tips Instance
	{
		get
		{
			// Loading runs only when the instance is first created; skill and number files are not
			// read here and need ReadSkillTips and ReadnumberTips.
			if (instance == null)
			{
				instance = new Tips();
				instance.LoadNewEquipData();
				instance.ReadJerseyTips();
				instance.ReadBATips();
				instance.ReadCostumePartTips();
			}

			return instance;
		}
	}

	/// <summary>
	/// Deletes every file, so the next load starts empty. lastStadiumId is kept, so
	/// CheckStadiumChange adds stadium skills again only after MaxStaNum changes. No update message
	/// is sent.
	/// </summary>
	public void Clear()
	{
		equipIds.Clear();
		if (File.Exists(equipPath))
		{
			File.Delete(equipPath);
		}

		skillIds.Clear();
		if (File.Exists(skillPath))
		{
			File.Delete(skillPath);
		}

		costumePartIds.Clear();
		if (File.Exists(costumePartPath))
		{
			File.Delete(costumePartPath);
		}

		JerseyIds.Clear();
		if (File.Exists(JerseyTipPath))
		{
			File.Delete(JerseyTipPath);
		}

		numberIds.Clear();
		if (File.Exists(numberTipPath))
		{
			File.Delete(numberTipPath);
		}

		BAIds.Clear();
		if (File.Exists(BAPath))
		{
			File.Delete(BAPath);
		}
	}

	private void LoadNewEquipData()
	{
		if (!File.Exists(equipPath))
		{
			return;
		}

		using (StreamReader sr = new StreamReader(equipPath, Encoding.UTF8))
		{
			string line;
			// Only the first line is read; a missing file or an empty line leaves the list empty.
			if ((line = sr.ReadLine()) != null && line.Length > 0)
			{
				string[] ids = line.Split(new char[] { ';' });
				for (int i = 0; i < ids.Length; ++i)
				{
					equipIds.Add(uint.Parse(ids[i]));
				}
			}

			sr.Close();
		}
	}

	/// <summary>
	/// Removes only the first matching id, then rewrites the file and notifies listeners even if
	/// the id was not listed.
	/// </summary>
	public void ClickedEquip(uint id)
	{
		equipIds.Remove(id);
		SaveNewEquipData();
		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void AddNewEquipId(uint equipId)
	{
		// Duplicates are rejected before saving, so nothing is written or dispatched for an id
		// already listed.
		for (int i = 0; i < equipIds.Count; ++i)
		{
			if (equipIds[i] == equipId)
			{
				return;
			}
		}

		equipIds.Add(equipId);
		SaveNewEquipData();

		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	private void SaveNewEquipData()
	{
		// Deleting first matters because FileMode.OpenOrCreate does not truncate: a shorter list
		// written over a longer old file would keep its trailing bytes.
		if (File.Exists(equipPath))
		{
			File.Delete(equipPath);
		}

		using (FileStream fs = new FileStream(equipPath, FileMode.OpenOrCreate))
		{
			StringBuilder strbuild = new StringBuilder();
			for (int index = 0; index < equipIds.Count; ++index)
			{
				// The separator goes only between ids, so [3, 7] is written as 3;7 and an empty
				// list as an empty file.
				if (index < equipIds.Count - 1)
				{
					strbuild.Append(equipIds[index].ToString()).Append(";");
				}
				else
				{
					strbuild.Append(equipIds[index].ToString());
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(strbuild.ToString());

			fs.Write(bytes, 0, bytes.Length);

			fs.Flush();
			fs.Close();
		}
	}

	public bool HaveNewEquip()
	{
		if (equipIds.Count > 0)
		{
			return true;
		}

		return false;
	}

	public bool HaveNewEquip(uint id)
	{
		for (int index = 0; index < equipIds.Count; ++index)
		{
			if (id == equipIds[index])
			{
				return true;
			}
		}

		return false;
	}

	public bool HaveNewEquip(Pk2Proto.Part part)
	{
		for (int index = 0; index < equipIds.Count; ++index)
		{
			// Each listed id is resolved through EquipManager to compare its part, and the search
			// stops at the first match.
			Equipment equip = EquipManager.Instance.GetEquipment(equipIds[index]);
			if (equip.part == part)
			{
				return true;
			}
		}

		return false;
	}

	public bool HaveNewBA(Pk2Proto.Part part)
	{
		for (int i = 0; i < BAIds.Count; ++i)
		{
			// Same part search as HaveNewEquip, but over base appearances.
			Pk2Proto.BaseAppearance ba = EquipManager.Instance.GetBaseAppearance(BAIds[i]);
			if (ba.Part == part)
			{
				return true;
			}
		}
		return false;
	}
	public bool HaveNewBA(uint id)
	{
		for (int i = 0; i < BAIds.Count; ++i)
		{
			if (BAIds[i] == id)
			{
				return true;
			}
		}
		return false;
	}
	public bool HaveNewBA()
	{
		return BAIds.Count > 0;
	}
	public void AddNewBA(uint id)
	{
		for (int i = 0; i < BAIds.Count; ++i)
		{
			if (BAIds[i] == id)
			{
				return;
			}
		}
		BAIds.Add(id);
		SaveBATips();

		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void ReadBATips()
	{
		if (!File.Exists(BAPath))
		{
			return;
		}

		using (StreamReader sr = new StreamReader(BAPath, Encoding.UTF8))
		{
			string line = sr.ReadLine();
			// An empty first line is treated as no ids.
			if (line == null || line.Length <= 0)
			{
				sr.Close();
				return;
			}

			string[] ids = line.Split(new char[] { ';' });
			for (int i = 0; i < ids.Length; ++i)
			{
				try
				{
					// An entry that fails to parse, such as an empty or non-numeric piece, is
					// skipped without error.
					uint id = uint.Parse(ids[i]);
					BAIds.Add(id);
				}
				catch (Exception)
				{

				}
			}

			sr.Close();
		}
	}
	/// <summary>
	/// The loop removes every copy of the id, since the read methods add ids without checking for
	/// duplicates.
	/// </summary>
	public void LookedBA(uint id)
	{
		if (!HaveNewBA())
		{
			return;
		}

		while (true)
		{
			int findIndex = BAIds.FindIndex(o => o == id);
			if (findIndex == -1)
			{
				break;
			}
			else
			{
				BAIds.RemoveAt(findIndex);
			}
		}
		// Saves and notifies even when the id was not present, as long as the list was non-empty.
		SaveBATips();
		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate); Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}
	public void SaveBATips()
	{
		if (File.Exists(BAPath))
		{
			File.Delete(BAPath);
		}

		using (FileStream fs = new FileStream(BAPath, FileMode.OpenOrCreate))
		{
			StringBuilder strbuild = new StringBuilder();
			for (int index = 0; index < BAIds.Count; ++index)
			{
				if (index < BAIds.Count - 1)
				{
					strbuild.Append(BAIds[index].ToString()).Append(";");
				}
				else
				{
					strbuild.Append(BAIds[index].ToString());
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(strbuild.ToString());

			fs.Write(bytes, 0, bytes.Length);

			fs.Flush();
			fs.Close();
		}
	}

	public void AddNewCostumePartId(uint partId)
	{
		for (int index = 0; index < costumePartIds.Count; ++index)
		{
			if (costumePartIds[index] == partId)
			{
				return;
			}
		}

		costumePartIds.Add(partId);
		SaveCostumePartTips();

		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public bool HaveNewCostumePart()
	{
        // Returns false whatever costumePartIds holds, so IsNewCostumePart reports no id as new
        // and LookedCostumePart exits before removing anything.
        return false;
	}

	public bool HaveNewCostume(uint costumeId)
	{
        return false;
	}

	public bool IsNewCostumePart(uint id)
	{
		if (!HaveNewCostumePart())
		{
			return false;
		}

		int index = costumePartIds.FindIndex(o => o == id);
		return index != -1;
	}

	public void ReadCostumePartTips()
	{
		if (!File.Exists(costumePartPath))
		{
			return;
		}

		using (StreamReader sr = new StreamReader(costumePartPath, Encoding.UTF8))
		{
			string line = sr.ReadLine();
			if (line == null || line.Length <= 0)
			{
				sr.Close();
				return;
			}

			string[] ids = line.Split(new char[] { ';' });
			for (int i = 0; i < ids.Length; ++i)
			{
				try
				{
					uint id = uint.Parse(ids[i]);
					costumePartIds.Add(id);
				}
				catch (Exception)
				{

				}
			}

			sr.Close();
		}
	}

	public void LookedCostumePart(uint id)
	{
		if (!HaveNewCostumePart())
		{
			return;
		}

		while (true)
		{
			int findIndex = costumePartIds.FindIndex(o => o == id);
			if (findIndex == -1)
			{
				break;
			}
			else
			{
				costumePartIds.RemoveAt(findIndex);
			}
		}

		SaveCostumePartTips();
		// Costume changes send their own message type, not the general red tip update.
		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgCostumeTipChanged); Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void SaveCostumePartTips()
	{
		if (File.Exists(costumePartPath))
		{
			File.Delete(costumePartPath);
		}

		using (FileStream fs = new FileStream(costumePartPath, FileMode.OpenOrCreate))
		{
			StringBuilder strbuild = new StringBuilder();
			for (int index = 0; index < costumePartIds.Count; ++index)
			{
				if (index < costumePartIds.Count - 1)
				{
					strbuild.Append(costumePartIds[index].ToString()).Append(";");
				}
				else
				{
					strbuild.Append(costumePartIds[index].ToString());
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(strbuild.ToString());

			fs.Write(bytes, 0, bytes.Length);

			fs.Flush();
			fs.Close();
		}
	}

	public bool HaveNewSkill()
	{
		if (skillIds.Count == 0)
		{
			return false;
		}

		return true;
	}

	public bool IsNewSkill(uint id)
	{
		if (!HaveNewSkill())
		{
			return false;
		}

		int index = skillIds.FindIndex(o => o == id);
		return index != -1;
	}

	//0:没有 1:该出牌了 2:该放技能了 3:都要
	public int HaveNewSkillT()
	{
		// A CommonSkill returns 3 at once. A KeepSkill sets the skill flag and any other type sets
		// the card flag, and seeing both returns 3. Ids without server data are skipped; if all
		// are skipped, neither flag is set and the method returns 2.
		if (!HaveNewSkill())
		{
			return 0;
		}

		bool haveCardT = false;
		bool haveSkillT = false;
		for (int i = 0; i < skillIds.Count; ++i)
		{
			Pk2Proto.Skill skillData = Singleton<SkillManager>.Instance.GetServerSkill(skillIds[i]);
			if (skillData == null)
			{
				continue;
			}
			if (skillData.SkillData.TurnType == Pk2Proto.SkillType.CommonSkill)
			{
				return 3;
			}
			if (skillData.SkillData.TurnType == Pk2Proto.SkillType.KeepSkill)
			{
				haveSkillT = true;
				if (haveCardT)
				{
					return 3;
				}
			}
			else
			{
				haveCardT = true;
				if (haveSkillT)
				{
					return 3;
				}
			}
		}
		return haveCardT ? 1 : 2;
	}

	public void CheckStadiumChange()
	{
		// Acts only when MaxStaNum differs from the stored id: a move from 3 to 4 adds stadium 4's
		// skills that are not already listed and saves 4 with them. Unlike the Add methods, this
		// sends no update message.
		int currentStadiumId = Singleton<DataCenter>.Instance.MaxStaNum;
		if (currentStadiumId == lastStadiumId)
		{
			return;
		}
		lastStadiumId = currentStadiumId;
		List<Pk2Proto.Skill> addSkillId = Singleton<SkillManager>.Instance.GetSkillWithStadium(currentStadiumId);
		for (int i = 0; i < addSkillId.Count; ++i)
		{
			if (skillIds.FindIndex(o => o == addSkillId[i].SkillId) == -1)
			{
				skillIds.Add(addSkillId[i].SkillId);
			}
		}
		SaveSkillTips();
	}

	public void ReadSkillTips()
	{
		if (!File.Exists(skillPath))
		{
			return;
		}

		using (StreamReader sr = new StreamReader(skillPath, Encoding.UTF8))
		{
			string line = sr.ReadLine();
			if (line == null || line.Length <= 0)
			{
				sr.Close();
				return;
			}

			// The expected form is stadium>ids, e.g. 4>12;15. If splitting on '>' gives any other
			// number of pieces, lastStadiumId and the list stay unchanged.
			string[] ids = line.Split(new char[] { '>' });
			if (ids.Length != 2)
			{
				return;
			}

			lastStadiumId = int.Parse(ids[0]);
			// A file saved with no skills reads as 4>, whose empty id piece fails to parse and is
			// skipped.
			string[] skillids = ids[1].Split(new char[] { ';' });
			for (int i = 0; i < skillids.Length; ++i)
			{
				try
				{
					uint id = uint.Parse(skillids[i]);
					skillIds.Add(id);
				}
				catch (Exception)
				{

				}
			}

			sr.Close();
		}
	}
	public void LookedSkill(uint id)
	{
		if (!HaveNewSkill())
		{
			return;
		}

		while (true)
		{
			int findIndex = skillIds.FindIndex(o => o == id);
			if (findIndex == -1)
			{
				break;
			}
			else
			{
				skillIds.RemoveAt(findIndex);
			}
		}

		SaveSkillTips();
		// Skill views get their own message type.
		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgSkillTipChanged); Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void SaveSkillTips()
	{
		if (File.Exists(skillPath))
		{
			File.Delete(skillPath);
		}

		using (FileStream fs = new FileStream(skillPath, FileMode.OpenOrCreate))
		{
			StringBuilder strbuild = new StringBuilder();
			// The stadium id is written even when no skills remain, so the next read restores
			// lastStadiumId.
			strbuild.Append(lastStadiumId.ToString()).Append(">");
			for (int index = 0; index < skillIds.Count; ++index)
			{
				if (index < skillIds.Count - 1)
				{
					strbuild.Append(skillIds[index].ToString()).Append(";");
				}
				else
				{
					strbuild.Append(skillIds[index].ToString());
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(strbuild.ToString());

			fs.Write(bytes, 0, bytes.Length);

			fs.Flush();
			fs.Close();
		}
	}

	public bool HaveNewJersey(Pk2Proto.Part part)
	{
		for (int i = 0; i < JerseyIds.Count; ++i)
		{
			// Each id is resolved through EquipManager and matched on its Part, stopping at the
			// first match.
			Pk2Proto.JerseyBaseData jerseyData = EquipManager.Instance.GetJerseyBaseData(JerseyIds[i]);
			if (jerseyData.Part == part)
			{
				return true;
			}
		}

		return false;
	}

	public bool IsNewJersey(uint id)
	{
		for (int i = 0; i < JerseyIds.Count; ++i)
		{
			if (JerseyIds[i] == id)
			{
				return true;
			}
		}

		return false;
	}

	public bool HaveNewJersey()
	{
		return JerseyIds.Count > 0;
	}

	/// <summary>
	/// Same dedupe, save and notify sequence as AddNewEquipId.
	/// </summary>
	public void AddNewJersey(uint id)
	{
		for (int i = 0; i < JerseyIds.Count; ++i)
		{
			if (JerseyIds[i] == id)
			{
				return;
			}
		}

		JerseyIds.Add(id);
		SaveJerseyTips();

		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void ReadJerseyTips()
	{
		if (!File.Exists(JerseyTipPath))
		{
			return;
		}

		using (StreamReader sr = new StreamReader(JerseyTipPath, Encoding.UTF8))
		{
			string line = sr.ReadLine();
			if (line == null || line.Length <= 0)
			{
				sr.Close();
				return;
			}

			string[] ids = line.Split(new char[] { ';' });
			for (int i = 0; i < ids.Length; ++i)
			{
				try
				{
					uint id = uint.Parse(ids[i]);
					JerseyIds.Add(id);
				}
				catch (Exception)
				{

				}
			}

			sr.Close();
		}
	}

	public void LookedJersey(uint id)
	{
		if (!HaveNewJersey())
		{
			return;
		}

		// Removes every copy of the id, as in LookedBA.
		while (true)
		{
			int findIndex = JerseyIds.FindIndex(o => o == id);
			if (findIndex == -1)
			{
				break;
			}
			else
			{
				JerseyIds.RemoveAt(findIndex);
			}
		}

		SaveJerseyTips();
		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void SaveJerseyTips()
	{
		if (File.Exists(JerseyTipPath))
		{
			File.Delete(JerseyTipPath);
		}

		// Uses the same delete-then-write sequence and ';' format as SaveNewEquipData.
		using (FileStream fs = new FileStream(JerseyTipPath, FileMode.OpenOrCreate))
		{
			StringBuilder strbuild = new StringBuilder();
			for (int index = 0; index < JerseyIds.Count; ++index)
			{
				if (index < JerseyIds.Count - 1)
				{
					strbuild.Append(JerseyIds[index].ToString()).Append(";");
				}
				else
				{
					strbuild.Append(JerseyIds[index].ToString());
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(strbuild.ToString());

			fs.Write(bytes, 0, bytes.Length);

			fs.Flush();
			fs.Close();
		}
	}

	public bool NumberRarityHasNew(int rarity)
	{
		for (int i = 0; i < numberIds.Count; ++i)
		{
			Pk2Proto.JerseyNumberBaseData numberData = EquipManager.Instance.GetNumberBaseData(numberIds[i]);
			// Compares the number's Rank field with the requested rarity.
			if (numberData.Rank == rarity)
			{
				return true;
			}
		}

		return false;
	}

	public bool NumberHasNew(uint numberId)
	{
		for (int i = 0; i < numberIds.Count; ++i)
		{
			if (numberIds[i] == numberId)
			{
				return true;
			}
		}

		return false;
	}

	public bool NumberHasNew()
	{
		return numberIds.Count > 0;
	}

	public void AddNewNumber(uint numberId)
	{
		for (int i = 0; i < numberIds.Count; ++i)
		{
			if (numberIds[i] == numberId)
			{
				return;
			}
		}

		numberIds.Add(numberId);
		SaveNumberTips();

		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	/// <summary>
	/// Not called by Instance, so the number list stays empty until this runs.
	/// </summary>
	public void ReadnumberTips()
	{
		if (!File.Exists(numberTipPath))
		{
			return;
		}

		using (StreamReader sr = new StreamReader(numberTipPath, Encoding.UTF8))
		{
			string line = sr.ReadLine();
			if (line == null || line.Length <= 0)
			{
				sr.Close();
				return;
			}

			string[] ids = line.Split(new char[] { ';' });
			for (int i = 0; i < ids.Length; ++i)
			{
				try
				{
					uint id = uint.Parse(ids[i]);
					numberIds.Add(id);
				}
				catch (Exception)
				{

				}
			}

			sr.Close();
		}
	}

	public void LookedNumber(uint numberId)
	{
		if (!NumberHasNew())
		{
			return;
		}

		// Unlike the other Looked methods, this removes only the first copy of the id. It returns
		// without saving or notifying when the id is absent.
		int findIndex = numberIds.FindIndex(o => o == numberId);
		if (findIndex == -1)
		{
			return;
		}
		else
		{
			numberIds.RemoveAt(findIndex);
		}

		SaveNumberTips();
		Pk2Proto.ClientInnerMsg redTipUpdateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgRedTipUpdate);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(redTipUpdateMsg);
	}

	public void SaveNumberTips()
	{
		if (File.Exists(numberTipPath))
		{
			File.Delete(numberTipPath);
		}

		// Deleted first for the same truncation reason as SaveNewEquipData; an empty list leaves
		// an empty file.
		using (FileStream fs = new FileStream(numberTipPath, FileMode.OpenOrCreate))
		{
			StringBuilder strbuild = new StringBuilder();
			for (int index = 0; index < numberIds.Count; ++index)
			{
				if (index < numberIds.Count - 1)
				{
					strbuild.Append(numberIds[index].ToString()).Append(";");
				}
				else
				{
					strbuild.Append(numberIds[index].ToString());
				}
			}

			byte[] bytes = Encoding.UTF8.GetBytes(strbuild.ToString());

			fs.Write(bytes, 0, bytes.Length);

			fs.Flush();
			fs.Close();
		}
	}
}
