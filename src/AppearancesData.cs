/*
 * Serializable structs that carry appearance data: equipped items by id, rank and dye hue, a base
 * appearance, and costume part ids.
 */
using Google.Protobuf;
using System;
using UnityEngine;

/// <summary>
/// 这个结构体只用于传Appearances信息,其他场景使用请慎重
/// </summary>
[Serializable]
public struct AppearancesData
{
    public EquipingData[] equipsData;
    public UsingBaseAppearance baseAppearancesData;
    public uint[] CostumePartsData;
}

[Serializable]
public struct EquipingData
{
    public uint id;
    public uint rank;
    public float dyeHue;
}
