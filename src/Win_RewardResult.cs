/*
 * Shows a reward summary window. On open it plays a sound and a color bar effect, then takes the
 * scene's RewardGrid object and puts it on top of the Canvas. It then scales each reward up and
 * moves the grid to the content anchor over 0.6 seconds. When that move ends, the back button, the
 * reward name labels and the second title fade in from transparent. Closing runs the callback that
 * was passed in, stops the effect and destroys the grid.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using DG.Tweening.Plugins.Options;

public class Win_RewardResult : UIWindowBase {
	private Text titleText2;
	private Transform rewardContentPos;
	private Button backButton;
	private Timer t;
	private List<Text> rewardNameList = new List<Text> ();
	private GameObject grid;
	private Text titleText;
	private Action ShowEndAction;

	public override void OnOpen (params object[] paras) {
		base.OnOpen (paras);
		// The first open parameter is taken as an Action, and OnClose invokes it.
		ShowEndAction = paras [0] as Action;
		Singleton<SoundsManger>.Instance.Play (SoundID.RewardsOver, false, false);
		Color empty = new Color (1, 1, 1, 0);
		var ant= transform.FindChildRecursive ("color_bar_pos");
		// The effect spawns at the anchor, offset 0.2 units toward negative z.
		Vector3 aaa = new Vector3 (ant.position.x, ant.position.y, ant.position.z - 0.2f);
		Effects.Instance.Play (EffectID.equip_up_color_bar, aaa, 1, new Quaternion (), true);
		titleText = transform.FindChildRecursive ("TitleText").GetComponent<Text> ();
		titleText.text = Singleton<TextManager>.Instance["TXT_00418"];
		titleText2 = transform.FindChildRecursive ("TitleText2").GetComponent<Text> ();
		titleText2.color = empty;
		rewardContentPos = transform.FindChildRecursive ("RewardContentPos");
		backButton = transform.FindChildRecursive ("BackButton").GetComponent<Button> ();
		backButton.gameObject.SetActive (false);
		Image buttonImage = backButton.GetComponent<Image> ();
		Text buttonText = backButton.GetComponentInChildren<Text> (true);
		buttonImage.color = empty;
		buttonText.color = empty;

		backButton.onClick.AddListener(() => {
			CloseWindow();
		});

		grid = GameObject.Find ("RewardGrid");
		// Reparenting under Canvas and making it the last sibling draws the grid above the other
		// canvas children.
		grid.transform.SetParent (GameObject.Find ("Canvas").transform);
		grid.transform.SetAsLastSibling ();
		// Fewer than six rewards selects one subtitle; six or more selects the other.
		if(grid.transform.childCount<6){
			titleText2.text=Singleton<TextManager>.Instance["TXT_00587"];
		}
		else{
			titleText2.text=Singleton<TextManager>.Instance["TXT_00588"];
		}
		foreach (Transform t in grid.transform) {
			t.DOScale (Vector3.one * 1.5f, 0.6f);
			var label = t.transform.FindChildRecursive ("RewardNameText").GetComponent<Text> ();
			rewardNameList.Add (label);
		}
		grid.transform.DOMove (rewardContentPos.position, 0.6f).OnComplete (() => {
			backButton.gameObject.SetActive (true);
			foreach (Text label in rewardNameList) {
				label.color = new Color (1f, 1f, 1f, 0f);
				label.gameObject.SetActive (true);
				label.DOColor (new Color (18f / 255, 89f / 255, 157f / 255, 1), 0.6f);
			}
			buttonImage.DOColor (new Color (1f, 1f, 1f, 1f), 0.6f);
			buttonText.DOColor (new Color (1f, 1f, 1f, 1f), 0.6f);
			titleText2.DOColor (new Color (18f / 255, 89f / 255, 157f / 255, 1), 0.6f);
		});
	}

	/// <summary>
	/// Escape closes the window only once the back button is active, which happens when the grid
	/// move completes.
	/// </summary>
	public override bool EscKeyBack {
		get {
			return backButton.gameObject.activeSelf;
		}
	}

	public override void OnClose(){
		base.OnClose ();
		ShowEndAction ();
		Effects.Instance.Stop (EffectID.equip_up_color_bar);
		if (grid != null){
			// The grid was taken from the scene and reparented, so it is destroyed along with this
			// window.
			UnityEngine.Object.Destroy (grid);
		}
	}
}
