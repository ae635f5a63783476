/*
 * Shows the discount store page and counts down, once per second, the time left until its refresh,
 * hiding the page when the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountStore : MonoBehaviour,IStoreView
{
	TimerHandler timehandler;
	Text endTimeText;
	Text TimeText;
	long remainTime;
	public readonly StorePart part = StorePart.DiscountStore;
	/// <summary>
	/// Accumulated frame time; starting at 1 lets the first Update draw the time at once.
	/// </summary>
	float timeTeb=1f;

	public void OnOtherShow (StorePart part)
	{
		if (this.part == part) {
			gameObject.transform.gameObject.SetActive (true);
		} else {
			gameObject.transform.gameObject.SetActive (false);
		}
	}

	public void OnEnable(){
		endTimeText = transform.FindChildRecursive ("DiscountStoreTimerText").GetComponent<Text>();
		endTimeText.text = (string)TextManager.Instance["TXT_00549"];
		TimeText = endTimeText.transform.FindChildRecursive ("TimeText").GetComponent<Text>();
		// Recomputed on each enable, so the countdown matches the clock again whenever the page is
		// shown.
		remainTime = StoreManager.Instance.discountStoreData.LastRefreshTime - TimeHelper.utcNow;
		timehandler += new TimerHandler (ShowTime);
	}

	void ShowTime (long time)
	{
		string curTimeStr;
		// At 24 hours (86400) or more the day and hour format is used: 90000 takes this path, 3600
		// the other.
		if (time >= 24 * 3600) {
			curTimeStr = TimeHelper.getDayAndHourStr (time);
		} else {
			curTimeStr = TimeHelper.getDayHourMinuteStr (time);
		}
		TimeText.text = curTimeStr;
	}
		
	void Update()
	{
		if (timehandler != null) {
			timeTeb += Time.deltaTime;
			if (timeTeb >= 1f) {
				timehandler.Invoke (remainTime);
				remainTime--;
				// Subtracting 1 instead of zeroing keeps the leftover fraction, so a total of 1.2
				// carries 0.2 into the next second.
				timeTeb--;
				if (remainTime <= 0) {
					timehandler -= new TimerHandler (ShowTime);
					// Deactivating calls OnDisable, where removing the already removed handler
					// changes nothing.
					gameObject.transform.gameObject.SetActive (false);
				}

			}
		}
	}

	public void OnDisable(){
		timehandler -= new TimerHandler (ShowTime);
	}
}
