using UnityEngine;
using UnityEngine.UI;

public class chest : MonoBehaviour
{
	private Button unlock;
	public float mswait;
	public GameObject coins, life, claimBtn, chestButton;
	private ulong lastopenchest;
	public Text timetext;
	public Texture[] UnSelectedImages, SelectedImages;
	public static string lifesandcoins;


    void Start()
    {
        // A value of 0 hides the chest button; a missing key also reads as 0.
        if (PlayerPrefs.GetInt("DailyRewards") == 0) // if the reward is claimed, then what to do
        {
            chestButton.SetActive(false);
        }

        // A missing or unparsable value leaves lastopenchest at 0, so the chest reads as ready
        // immediately.
        ulong.TryParse(PlayerPrefs.GetString("lastopenchest"), out lastopenchest); //Parse means to analyze the string
        if (!isChestReady())
        {
            timetext.text = "Unlock Your Reward";
        }
    }
		


    /// <summary>
    /// Enables the reward choice and claim buttons and hides the chest button.
    /// </summary>
    public void readyReward() //if the reward is claimed for the first time
    {
        life.GetComponent<Button>().interactable = true;
        coins.GetComponent<Button>().interactable = true;
        claimBtn.GetComponent<Button>().interactable = true;
        chestButton.SetActive(false);
        timetext.text = "Claim Your Reward";
    }


    void Update()
    {

        // The countdown only runs while the chest button is hidden, meaning a wait is in progress.
        if (!chestButton.activeInHierarchy)
        {
            if (isChestReady()) //if the chest is already claimed, then dnt do anything
            {
                return;
            }
            // DateTime ticks are 100-nanosecond units; a clock moved back below lastopenchest
            // would make this unsigned difference wrap to a huge value.
            ulong diffticks = ((ulong)System.DateTime.Now.Ticks) - lastopenchest; // System time is current time, last time as like 4 days or something, here the difference of ticks is taken to calculate the last claimed time
            ulong diffMilliseconds = diffticks / System.TimeSpan.TicksPerMillisecond; //to compare last claimed time and current time in milliseconds
            // mswait is in milliseconds, so waitTime is the seconds still remaining.
            float waitTime = (mswait - diffMilliseconds) / 1000; //irrespective of the time that the application closes, this time is applied for continuous application

            string tSec = string.Empty; //To state the whole countdown in string format
            // Hours are not wrapped at 24; with 3725 seconds left, the result is 1:02:05.
            tSec += "Time Left : " + ((int)(waitTime / 3600)).ToString() + ":";
            waitTime -= ((int)waitTime / 3600) * 3600;
            tSec += ((int)waitTime / 60).ToString("00") + ":";
            tSec += ((int)(waitTime % 60)).ToString("00");

            timetext.text = tSec; //Getting back the whole countdown timing here
            // Marks that the reward is waiting to be claimed, which makes isChestReady enable it
            // once the wait ends.
            PlayerPrefs.SetInt("DailyRewards", 0);
        }


    }

    public void chestClick() //after the chest is claimed to the current time
    {
        // Starts the wait from the current local time, and the value is stored as a string because
        // PlayerPrefs has no 64-bit integer type.
        lastopenchest = (ulong)System.DateTime.Now.Ticks; //last claimed time is stored here
        PlayerPrefs.SetString("lastopenchest", lastopenchest.ToString());
        chestButton.SetActive(false);
        claimBtn.GetComponent<Button>().interactable = false;
    }



    public void OnClickClaimBtn()
    {
        // The reward depends on the last selection; with no selection, nothing is granted but the
        // chest still resets.
        if (lifesandcoins == "coins")
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1);

            print("setlifes");
        }
        else if (lifesandcoins == "life")
        {
            PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life") + 1);
        }

        timetext.text = "Unlock Your Reward";
        life.GetComponent<Button>().interactable = false;
        coins.GetComponent<Button>().interactable = false;
        claimBtn.GetComponent<Button>().interactable = false;
        chestButton.SetActive(true);

        // A value of 1 stops isChestReady from enabling the reward again until the chest is
        // opened.
        PlayerPrefs.SetInt("DailyRewards", 1);
    }

    private bool isChestReady() //when Date/Time is modified to claim rewards, this activates
    {
        ulong diffticks = ((ulong)System.DateTime.Now.Ticks) - lastopenchest;
        ulong diffMilliseconds = diffticks / System.TimeSpan.TicksPerMillisecond;
        // A negative value means more than mswait milliseconds have passed since the last opening.
        float waitTime = (mswait - diffMilliseconds) / 1000;
        if (waitTime < 0)
        {
            timetext.text = "Unlock Your Reward";
            // While DailyRewards is 1 after a claim, the reward buttons are not enabled again.
            if (PlayerPrefs.GetInt("DailyRewards") != 1)
            {
                readyReward(); //if the player changes the date to get reward, then the chest will be opened right away
            }
            return true; //Returns that the chest is ready to be claimed
        }
        return false;
    }
    public void OnSelectLife()
    {

        lifesandcoins = "life";
        // Index 0 belongs to the life button and index 2 to the coins button, so both image arrays
        // need at least three entries.
        life.GetComponent<RawImage>().texture = SelectedImages[0];
        coins.GetComponent<RawImage>().texture = UnSelectedImages[2];
    }



    public void OnSelectCoins()
    {
        lifesandcoins = "coins";
        life.GetComponent<RawImage>().texture = UnSelectedImages[0];
        coins.GetComponent<RawImage>().texture = SelectedImages[2];

    }

}
