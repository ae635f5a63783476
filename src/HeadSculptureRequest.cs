/*
 * Holds appearance data, a target RenderTexture and a callback that receives it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Pk2Proto;

public class HeadSculptureRequest
{
	public EquipedAppearanceData appearanceData;
	public RenderTexture rt;
	public System.Action<RenderTexture> callBack;
}
