/*
 * One day's slot in the daily reward popup, showing RewardValue as credits. DailyRewardManager
 * picks one of three looks by comparing DayValue with the number of rewards collected: dimmed and
 * still for collected and upcoming days, and highlighted and blinking for today's.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardButton : MonoBehaviour {

	public int DayValue;
	public int RewardValue;

	public Text T_Rewards;

	public DailyRewardManager DRM;

	void Start () {
	
		T_Rewards.text = RewardValue.ToString () + "\nCREDITS";

	}
		

	public void CollectedReward()
	{
		GetComponent <CanvasGroup> ().alpha = 0.4f;
		GetComponent <Button_Blink> ().enabled = false;
	}

	public void CurrentReward()
	{
		// Colour and sprite come from DRM, so that reference must be set before CurrentReward is
		// called.
		GetComponent <Image> ().color = DRM.ColWhite;
		GetComponent <Image> ().sprite = DRM.S_Border;
		GetComponent <CanvasGroup> ().alpha = 1f;
		GetComponent <Button_Blink> ().enabled = true;
	}

	public void NextReward()
	{
		GetComponent <CanvasGroup> ().alpha = 0.4f;
		GetComponent <Button_Blink> ().enabled = false;
	}

}
