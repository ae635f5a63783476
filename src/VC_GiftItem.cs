/*
 * Plain data holder pairing a gift id with its amount and category; both constructors only set
 * fields.
 */
using Pk2Proto;
using UnityEngine;

public class VC_GiftItem
{
    public int id;
    public int number;
    public ECSIndexes.Types.IndexType type;

    public VC_GiftItem(int id, int number , ECSIndexes.Types.IndexType type)
    {
        this.id = id;
        this.number = number;
        this.type = type;
    }

    public VC_GiftItem()
    {
       
    }
}
