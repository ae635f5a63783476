/*
 * Chest widget that adds nothing to its base; every hook stays empty.
 */
using UnityEngine;

public class VC_ChestPos : VC_BaseChest {

}
