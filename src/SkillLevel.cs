/*
 * Reads the skill enhancement spreadsheet and builds one SkillLevel entry per row, filling only
 * the skill id, the level and the fans needed.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using System.Data;


public class SkillLevel
{
    public const int Level_1 = 1;
    public int skillID;
    public int skillLevel;
    public float param1;
    public float param2;
    public float param3;
    public string valueList;
    public int fansNeeded;
    public DataSet skillEnhancementData;
    public List<SkillLevel> skillLevelList;
    static string skillEnhancementPath = "DataDesign/Skill_Enhancement";
    public void ReadSkillLevel()
    {
        skillLevelList = new List<SkillLevel>();
        skillEnhancementData = ReadExcel.GameReadExcel(skillEnhancementPath);
        int readCount = skillEnhancementData.Tables[0].Rows.Count;
        // Row 0 is skipped; parsing starts at row index 1.
        for (int i = 1; i < readCount; i++)
        {
            SkillLevel sl = new SkillLevel();
            // Columns 0, 1 and 12 are read. int.Parse throws on a blank or non-numeric cell, which
            // stops the load and leaves skillLevelList holding only the rows read so far.
            sl.skillID = int.Parse(skillEnhancementData.Tables[0].Rows[i][0].ToString().Trim());
            sl.skillLevel = int.Parse(skillEnhancementData.Tables[0].Rows[i][1].ToString().Trim());
            sl.fansNeeded = int.Parse(skillEnhancementData.Tables[0].Rows[i][12].ToString().Trim());
            skillLevelList.Add(sl);
        }
    }
}
