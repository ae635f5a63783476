/*
 * Full-screen backdrop behind windows: it tints a raw image with a colour and a default, given or
 * blurred screen texture, and forwards its button clicks to a callback that can be swapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWindowBlock : MonoBehaviour {

	[SerializeField]
	private RawImage Bg;
	[SerializeField]
	private Texture defaultBgTexture;

	private System.Action clickAction;

	void Start()
	{
		Button blockbutton = GetComponent<Button>();
		blockbutton.onClick.AddListener (() => {
			if(clickAction != null)
				clickAction();
		} );
	}
	public void SetClickAction(System.Action clickAction)
	{
		this.clickAction = clickAction;
	}
	public void Open(Color color)
	{
		Bg.color = color;
		Bg.texture = defaultBgTexture;
		gameObject.SetActive (true);

	}

	public void Open(Color color , Texture texture)
	{
		Bg.color = color;
		Bg.texture = texture;
		gameObject.SetActive (true);


	}

	public void OpenBlur(Color color)
	{
		gameObject.SetActive (true);
		var rt = Bg.texture as RenderTexture;
		if(rt != null) {
			rt.Release();
		}



		Bg.color = new Color(0,0,0,0);

		// The object is activated first so that the coroutine can run; the image stays transparent
		// until the blurred texture arrives and only then takes the colour.
		StartCoroutine (Tool.GetAScreenBlurTexture((r) => {
			Bg.texture = r;
			Bg.color = color;
		}));

	}

	public void Close()
	{
		gameObject.SetActive (false);
	}

}
