/*
 * Fades the attached Image to transparent black over one second when the object starts.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Win_BlankScreen : MonoBehaviour
{
	static TweenCallback cnt;
	
	public void Start()
	{
		GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), 1).OnComplete(() =>
		{
		});
	}
}
