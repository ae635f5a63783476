/*
 * Chest position info view adding nothing to BaseChestInfoShow's behavior.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class ChestPosInfoShow : BaseChestInfoShow
{

}
