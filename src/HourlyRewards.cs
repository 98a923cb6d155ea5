/*
 * Runs an hourly reward chest. Opening the chest saves the current tick count in PlayerPrefs, and
 * each frame while the chest button is hidden, the rest of the mswait milliseconds is shown as a
 * countdown. Once the wait has passed, the life and coin choices and the claim button become
 * clickable. The player picks one, and claiming adds one to that PlayerPrefs counter and shows the
 * chest again. The PlayerPrefs flag HourlyRewards records whether the chest is showing, so this
 * state lasts across restarts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class HourlyRewards : MonoBehaviour {
	/// <summary>
	/// Set by OnSelectLife or OnSelectCoins; OnClickClaimBtn adds a reward only when it is "life"
	/// or "coins".
	/// </summary>
	public static string lifesandcoins;
	Button unlock;
	ulong lastopenchest;
	public float mswait;

	public GameObject coins;
	public GameObject life;
	public GameObject claimBtn;
	public GameObject chestButton;

	public Text timetext;

	public Texture[] UnSelectedImages;
	public Texture[] SelectedImages;
	void Start ()
	{
		if (PlayerPrefs.GetInt ("HourlyRewards") == 0) {
			chestButton.SetActive (false);
		}
		// A missing or unparsable saved value leaves lastopenchest at 0, so the elapsed time spans
		// the whole tick count and the wait counts as passed.
		ulong.TryParse(PlayerPrefs.GetString("lastopenhourlychest"), out lastopenchest);
		if(!isChestReady ())
		{
			timetext.text = "Unlock Your Reward";
		}
	}

	public void readyReward() {
		life.GetComponent<Button> ().interactable = true;
		coins.GetComponent<Button> ().interactable = true;
		claimBtn.GetComponent<Button> ().interactable = true;
		chestButton.SetActive (false);
		timetext.text = "Claim Your Reward";
	}

	void Update ()
	{
		if (!chestButton.activeInHierarchy) {
			if (isChestReady ()) {
				return;
			}
			var diffticks = ((ulong)DateTime.Now.Ticks) - lastopenchest;

			// DateTime ticks are 100 ns, so this gives milliseconds. For example, 36,000,000,000
			// ticks is 3,600,000 ms, which is one hour.
			var diffMilliseconds = diffticks / TimeSpan.TicksPerMillisecond;
			// Example with mswait 3,600,000 and 600,000 ms elapsed: 3,000,000 ms are left, which
			// is 3000 s, shown as "Time Left : 0:50:00".
			float timeWaitSecond =  (mswait - diffMilliseconds) / 1000f;
			
			string result = string.Empty;
			
			result += "Time Left : " + ((int)(timeWaitSecond / 3600)).ToString() + ":";
			timeWaitSecond -= ((int)(timeWaitSecond / 3600)) * 3600;
			
			result += ((int)(timeWaitSecond / 60)).ToString("00") + ":";
			result += ((int)(timeWaitSecond % 60)).ToString("00");
			timetext.text = result;
			PlayerPrefs.SetInt ("HourlyRewards", 0);
		}

	}

	public void chestClick ()
	{
		lastopenchest = (ulong)DateTime.Now.Ticks;
		PlayerPrefs.SetString ("lastopenhourlychest", lastopenchest.ToString());

		chestButton.SetActive (false);
		claimBtn.GetComponent<Button> ().interactable = false;
	}

	public void OnClickClaimBtn() {
		if(lifesandcoins == "coins"){
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
			print ("setlifes");
		}
		else if(lifesandcoins == "life"){
			PlayerPrefs.SetInt ("life", PlayerPrefs.GetInt ("life") + 1);
		}

		timetext.text = "Unlock Your Reward";
		life.GetComponent<Button> ().interactable = false;
		coins.GetComponent<Button> ().interactable = false;
		claimBtn.GetComponent<Button> ().interactable = false;

		chestButton.SetActive (true);
		PlayerPrefs.SetInt ("HourlyRewards", 1);
	}

	bool isChestReady ()
	{
		var diffticks = ((ulong)DateTime.Now.Ticks) - lastopenchest;
		
		var diffMilliseconds = diffticks / TimeSpan.TicksPerMillisecond;
		float timeWaitSecond =  (mswait - diffMilliseconds) / 1000f;
		
		if(timeWaitSecond < 0)
		{
			timetext.text = "Unlock Your Reward";
			if (PlayerPrefs.GetInt ("HourlyRewards") != 1) {
				readyReward ();			
			}
			return true;
		}
		return false;
	}

	public void OnSelectLife() {
		lifesandcoins = "life";
		life.GetComponent<RawImage> ().texture = SelectedImages[0];
		coins.GetComponent<RawImage> ().texture = UnSelectedImages[1];
	}
	public void OnSelectCoins() {
		lifesandcoins = "coins";
		life.GetComponent<RawImage> ().texture = UnSelectedImages[0];
		coins.GetComponent<RawImage> ().texture = SelectedImages[1];
	}
}
