/*
 * Declares VC_Shooting8 as a subclass of VC_Shooting7 with no added members.
 */
using PK2;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_Shooting8 : VC_Shooting7
{

}
