/*
 * Maps global item ids to their table-index records received as a protobuf message. SetEcxIndex
 * must be called first to build the dictionary; the lookups then read it by global id, scan it by
 * type and table index, or find and remember the global id of each currency type.
 */
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using static Pk2Proto.ECSIndexes.Types;

/// <summary>
/// ECS模块化程序中道具，皮肤的index和proto表的index映射关系类
/// </summary>
public class ECSIndexHelper : Singleton<ECSIndexHelper>
{
    /// <summary>
    /// Keyed by GlobalId; null until SetEcxIndex runs, so every lookup before then throws.
    /// </summary>
    private Dictionary<uint, secondIndex> EcsIndex;
    private Pk2Proto.ECSIndexes globalIndexes;  //记录玩家全局变量index存储的index表

    /// <summary>
    /// -1 means not yet found; a found id is kept even after SetEcxIndex loads a new table.
    /// </summary>
    private int coinGlobalId = -1;
    private int diamondGlobalId = -1;
    private int energyGlobalId = -1;
    private int lotteryChipGlobalId = -1;

    public void SetEcxIndex(Pk2Proto.ECSIndexes indexes)
    {
        if (EcsIndex == null) EcsIndex = new Dictionary<uint, secondIndex>();
        EcsIndex.Clear();
        globalIndexes = indexes;
        foreach (var index in indexes.Indexes)
        {
            // Add throws if two records share a GlobalId.
            EcsIndex.Add(index.GlobalId, index);
        }
    }

    /// <summary>
    /// 通过全局index返回对应table表里index
    /// </summary>
    /// <returns></returns>
    public int GetSecondIndex(uint globalIndex)
    {
        if (!EcsIndex.ContainsKey(globalIndex))
        {
            return -1;
        }
        // -1 signals a missing id; the unsigned Index is cast to int.
        return (int)EcsIndex[globalIndex].Index;
    }
    /// <summary>
    /// 通过全局index返回对secondIndex
    /// </summary>
    /// <returns></returns>
    public Pk2Proto.ECSIndexes.Types.secondIndex GetSecondIndexInfo(uint globalIndex)
    {
        if (!EcsIndex.ContainsKey(globalIndex))
        {
            return null;
        }
        return EcsIndex[globalIndex];
    }

    // 获取
    public int GetGlobalIdBySecondId(ECSIndexes.Types.IndexType indexType, uint secondId)
    {
        // Linear scan returning the first record, in dictionary enumeration order, that matches
        // both type and index, or -1.
        foreach (var item in EcsIndex)
        {
            var index = item.Value;
            if (index.IndexType == indexType && index.Index == secondId)
            {
                return (int) index.GlobalId;
            }
        }

        return -1;
    }

    public int GetCoinGlobalId()
    {
        // If no Coin record exists the field stays -1 and the scan repeats on every call.
        if (coinGlobalId == -1)
        {
            foreach (var item in EcsIndex)
            {
                var index = item.Value;
                if (index.IndexType == IndexType.Coin)
                {
                    coinGlobalId = (int) index.GlobalId;
                    break;
                }
            }
        }

        return coinGlobalId;
    }

    public int GetDiamondGlobalId()
    {
        if (diamondGlobalId == -1)
        {
            foreach (var item in EcsIndex)
            {
                var index = item.Value;
                if (index.IndexType == IndexType.Diamond)
                {
                    diamondGlobalId = (int) index.GlobalId;
                    break;
                }
            }
        }

        return diamondGlobalId;
    }

    public int GetEnergyGlobalId()
    {
        if (energyGlobalId == -1)
        {
            // Takes the first entry in the table whose type is Energy.
            foreach (var item in EcsIndex)
            {
                var index = item.Value;
                if (index.IndexType == IndexType.Energy)
                {
                    energyGlobalId = (int) index.GlobalId;
                    break;
                }
            }
        }

        return energyGlobalId;
    }

    public int GetLotteryChipGlobalId()
    {
        // Same first-match caching as the coin lookup, applied to the LotteryChip type.
        if (lotteryChipGlobalId == -1)
        {
            foreach (var item in EcsIndex)
            {
                var index = item.Value;
                if (index.IndexType == IndexType.LotteryChip)
                {
                    lotteryChipGlobalId = (int) index.GlobalId;
                    break;
                }
            }
        }

        return lotteryChipGlobalId;
    }
}
