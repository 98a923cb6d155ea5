/*
 * Drives the player in an endless runner and the run's UI around it. Each frame, Update moves a
 * CharacterController along +x at Speed with tap-to-jump and hand-applied gravity, saves a respawn
 * point while grounded, and shows the distance as the score. OnTriggerEnter handles two tags. Coin
 * adds to the saved coin total and the run counter. Ground ends the run: the first time it opens a
 * timed continue page run by ContinueCountdown, and after that it opens the game-over page. Button
 * handlers restart, go home, pause, resume or spend a stored life at the saved point, toggle sound
 * and run a star-rating popup, and several exits show the first ad provider that is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Character : MonoBehaviour
{

    public static bool cont;
    private int coinDestroyDistance = 35;
    public bool isAlive = true;
    private float powerlifetime = 50;
    public static Character instance;
    public int coins1;
    public Button uselifec;
    public Text timetext;
    /// <summary>
    /// Starts at 0 and is set to 1 on the first Ground hit; OnTriggerEnter uses it to choose
    /// between the continue page and the game-over page.
    /// </summary>
    public int continueOffered;
    public int levelFail;
    public int gameover;
    public GameObject ownfull;
    public GameObject continuePage;

    public GameObject ratepop;

    public static int adsCounter;

    public static int LevelFailCountPrimary;
    public static int LevelFailCountSecondary;
    public int count;
    public UILabel bestsclab;
    public int curdistance;
    public GameObject tryagain;
    public bool audiomute;
    public GameObject Pabuttton;
    public GameObject mute;
    public GameObject unmute;
    /// <summary>
    /// Saved under the PlayerPrefs key lives on each Ground hit, while the use-life button checks
    /// the separate key life.
    /// </summary>
    public int lives;
    public Button m_Button;
    public GameObject Pausewindow;
    private List<Vector3> touchPositions = new List<Vector3>();
    public Text cointext;
    public UILabel distancetext;
    public UILabel cctext;
    public GameObject gameOver;
    public Text scoreText;
    public Text hiscoreText;
    public GameObject eyneprefab;
    public float Speed;
    public float JumpSpeed;
    public float Gravity;
    /// <summary>
    /// Lifetime coin total, read from the PlayerPrefs key coins in Start and saved on every pickup,
    /// whereas coins1 counts only this run's pickups for cointext.
    /// </summary>
    public static int Coins;
    /// <summary>
    /// Copied from the player's world position on every frame while isAlive is true.
    /// </summary>
    public static Vector3 crossing_position;
    public AudioClip coinsound;
    public AudioClip obssound;
    public AudioClip jumpsound;
    public AudioSource audio;
    private CharacterController Controller;
    private Vector3 MoveDir;
    /// <summary>
    /// Needs at least four entries, since Update switches animators 0 to 3 off on a jump tap and
    /// back on once grounded.
    /// </summary>
    public Animator[] anim;
    public int Distance;
    public int curscore;
    /// <summary>
    /// Best distance, loaded from PlayerPrefs in Start and compared against unlock thresholds by
    /// charunlock.
    /// </summary>
    public static int hiscore;
    bool playerDied;
    private bool pause;
    private float powercurrentdistence;
    private float randis;
   


    bool isTimeRecorded;
    float startedTime;
    /// <summary>
    /// Respawn point used by Continue and UselifetoContinue, refreshed on each grounded frame.
    /// </summary>
    public Vector3 playerlastposition;

    Vector3 currentPosition;
    Vector3 fp;
    Vector3 lp;
    float dragDistance;

    private platformtexchange pt;

    public GameObject[] starts;
    public int ratedStar;

    void Start()
    {
        instance = this;

        InvokeRepeating(" NewRandomObject", 1, 1);


        Coins = PlayerPrefs.GetInt("coins");

        AudioListener.pause = false; audiomute = true;
        Time.timeScale = 1;
        // Integer arithmetic runs before the float conversion, so a 1080-pixel-high screen gives
        // 1080*20/100 = 216.
        dragDistance = Screen.height * 20 / 100;

        audio = GetComponent<AudioSource>();
        Controller = GetComponent<CharacterController>();
        hiscore = PlayerPrefs.GetInt("hiscore");

        InterstitialAdScene.instance.LoadInterstitial();
    }

 

    private void Update()
    {
        // The use-life button is clickable only while the stored life count is nonzero, which
        // keeps UselifetoContinue from being triggered at zero.
        if (PlayerPrefs.GetInt("life") == 0)
        {
            uselifec.GetComponent<Button>().interactable = false;
        }
        else
        {
            uselifec.GetComponent<Button>().interactable = true;
        }


        bestsclab.text = hiscore.ToString();

        // GetKey is true on every frame the key is held; scene 1 is requested, then the providers
        // are tried in order and only the first ready one is shown.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(1);

            if (InterstitialAdScene.instance.isLoaded)
            {
                InterstitialAdScene.instance.ShowInterstitial();
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (AdmobAds.instance.interstitial.IsLoaded())
            {
                AdmobAds.instance.interstitial.Show();
                AdmobAds.instance.ReloadAd();
            }


        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            pause = !pause;
        }
        // Time.timeScale is rewritten here on every frame from pause, so a zero set elsewhere,
        // such as on a Ground hit, lasts only until the next Update unless P has paused the game.
        if (pause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

        // Runs on every frame that isAlive is false, including while the pause window is up, since
        // Pause also clears isAlive; the best score is saved each time.
        if (!isAlive && !playerDied)
        {
            curscore = Distance;
            scoreText.text = Distance.ToString();
            if (curscore > hiscore)
            {
                hiscore = curscore;
            }

            hiscoreText.text = hiscore.ToString();
            PlayerPrefs.SetInt("hiscore", hiscore);
        }


        if (isAlive)
        {
            crossing_position = this.transform.position;

            // The cast truncates toward zero, so an x of 12.7 shows as 12 and an x of -0.5 shows
            // as 0.
            Distance = (int)transform.position.x;
            distancetext.text = Distance.ToString();

            

            if (Controller.isGrounded)
            {
                anim[0].enabled = true;
                anim[1].enabled = true;
                anim[2].enabled = true;
                anim[3].enabled = true;

                // Rebuilding MoveDir on each grounded frame clears the vertical speed left over
                // from the fall.
                MoveDir = new Vector3(Speed, 0, 0);

                if (Input.GetMouseButtonDown(0))
                {

                    anim[0].enabled = false;
                    anim[1].enabled = false;
                    anim[2].enabled = false;
                    anim[3].enabled = false;

                    audio.PlayOneShot(jumpsound);
                   
                    // Animators are off for the jump frame and turn back on once the controller
                    // reports grounded again.
                    MoveDir.y = JumpSpeed;
                }
                // Records the local position raised by 2: grounded at (40, 0.5, 0), this stores
                // (40, 2.5, 0), and a resume puts the player at (39, 2.5, 0).
                playerlastposition = new Vector3(transform.localPosition.x, transform.localPosition.y+2, transform.localPosition.z);
            }

            // Gravity builds up while airborne: with Gravity 20 and a 0.02 s frame, the vertical
            // speed drops by 0.4 per frame until the next grounded frame resets it.
            MoveDir.y -= Gravity * Time.deltaTime;
            Controller.Move(MoveDir * Time.deltaTime);
        }
    }
    void OnTriggerEnter(Collider hit)
    {

        // A Ground trigger ends the run; clearing isAlive stops movement and lets Update record
        // the score and best score.
        if (hit.gameObject.tag == "Ground")
        {
           

            // continueOffered is never reset here, so the countdown continue appears once per
            // Character instance; a later fall goes straight to the game-over page.
            if(continueOffered==0)
            {
                continueOffered = 1;
                continuePage.SetActive(true);

                print("continue"+continueOffered);

                StartCoroutine(ContinueCountdown(1));
            }
            else
            {
                gameOver.SetActive(true);
            }
            // Hides the sound and pause buttons while the continue or game-over page is up.
            AudioListener.pause = true;
            unmute.SetActive(false);
            mute.SetActive(false);
            Pabuttton.SetActive(false);
            PlayerPrefs.SetInt("lives", lives);
            isAlive = false;
            Time.timeScale = 0;

        }


        // The pickup effect spawns 1 unit above the player and 2 units toward -z; the total is
        // saved at once, so it survives a quit mid-run.
        if (hit.gameObject.tag == "Coin")
        {
            Debug.Log("coin hit");
            audio.PlayOneShot(coinsound);
            Instantiate(eyneprefab, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - 2), Quaternion.identity);
            Destroy(hit.gameObject);
            Coins++;
            coins1++;

            PlayerPrefs.SetInt("coins", Coins);
            PlayerPrefs.Save();

            cointext.text = coins1.ToString();
        }
    }

    /// <summary>
    /// Counts down from 5 to 0, changing the text once per second, so the game-over page appears
    /// about six seconds after the fall unless Nothanks stops it first.
    /// </summary>
    IEnumerator ContinueCountdown(int target)
    {
        for (int i = 5; i >= 0; i--)

        {
            yield return new WaitForSeconds(1f);
               // The text changes after each wait, so 5 shows after the first second and 0 after
               // the sixth.
               timetext.text = string.Empty + i;
            if( i== 0)
            {

               
                continuePage.SetActive(false);
                gameOver.SetActive(true);

                // Tries the providers in a fixed order and shows only the first that is ready.
                if (InterstitialAdScene.instance.isLoaded)
                {
                    InterstitialAdScene.instance.ShowInterstitial();
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (AdmobAds.instance.interstitial.IsLoaded())
                {
                    AdmobAds.instance.interstitial.Show();
                    AdmobAds.instance.ReloadAd();
                }

            }
           

        }
    }

    /// <summary>
    /// Loads scene 3; Coins is zeroed only in the static field, and the new scene's Start reads it
    /// back from PlayerPrefs.
    /// </summary>
    public void Restart()
    {
        fa.instance.FirebaseRetry();

        Application.LoadLevel(3);
        Time.timeScale = 1;
        gameOver.SetActive(false);
        Pausewindow.SetActive(false);
        AudioListener.pause = false;
        Coins = 0;
        unmute.SetActive(true);
        Pabuttton.SetActive(true);
    }

    /// <summary>
    /// Same as Restart, but loads scene 2.
    /// </summary>
    public void Restart1()
    {
        fa.instance.FirebaseRetry();

        Application.LoadLevel(2);
        Time.timeScale = 1;
        gameOver.SetActive(false);
        Pausewindow.SetActive(false);
        AudioListener.pause = false;
        Coins = 0;
        unmute.SetActive(true);
        Pabuttton.SetActive(true);
    }

    /// <summary>
    /// Shows at most one ad, from the first ready provider, before loading scene 8.
    /// </summary>
    public void Home()
    {
        fa.instance.FirebaseHome();

        if (InterstitialAdScene.instance.isLoaded)
        {
            InterstitialAdScene.instance.ShowInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (AdmobAds.instance.interstitial.IsLoaded())
        {
            AdmobAds.instance.interstitial.Show();
            AdmobAds.instance.ReloadAd();
        }
        Application.LoadLevel(8);
    }

    /// <summary>
    /// Clearing isAlive freezes movement, because Update moves the player only while isAlive is
    /// true.
    /// </summary>
    public void Pause()
    {
        isAlive = false;
        Pausewindow.SetActive(true);
        gameOver.SetActive(false);
        AudioListener.pause = true;
    }

    /// <summary>
    /// Places the player 1 unit behind the last grounded point and raised by 2, so the next frame
    /// starts with a short drop.
    /// </summary>
    public void Continue()
    {
        transform.position = new Vector3((playerlastposition.x - 1),playerlastposition.y, playerlastposition.z);
        isAlive = true;
        Pausewindow.SetActive(false);
       
        AudioListener.pause = false;
    }


    public void Rate()
    {
        ratepop.SetActive(true);
    }

    /// <summary>
    /// Acts only while audiomute is true: it pauses all audio, sets audiomute to false and swaps
    /// the visible button; unMute reverses this.
    /// </summary>
    public void Mute()
    {
        if (audiomute == true)
        {
            AudioListener.pause = true; audiomute = false;
            unmute.SetActive(false);
            mute.SetActive(true);

        }
    }

    public void unMute()
    {
        if (audiomute == false)
        {
            AudioListener.pause = false; audiomute = true;
            unmute.SetActive(true);
            mute.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the AdMob interstitial and then reloads the current scene, which restarts the run.
    /// </summary>
    public void RewardVedio()
    {
        AdmobAds.instance.interstitial.Show();
          
        Application.LoadLevel(Application.loadedLevel);

    }

    public void Nothanks()
    {
        // Stops the countdown, which would show the game-over page again over a run resumed with
        // a life.
        StopAllCoroutines();
        continuePage.SetActive(false);
        gameOver.SetActive(true);

        // Uses the same provider order as the countdown's end.
        if (InterstitialAdScene.instance.isLoaded)
        {
            InterstitialAdScene.instance.ShowInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (AdmobAds.instance.interstitial.IsLoaded())
        {
            AdmobAds.instance.interstitial.Show();
            AdmobAds.instance.ReloadAd();
        }
    }


    /// <summary>
    /// The starts array is indexed from 1 to 5, so it needs at least six entries and entry 0 is
    /// never touched; a ratestar of 3 shows stars 1 to 3 and hides 4 and 5.
    /// </summary>
    public void RateGame(int ratestar)
    {

        for (int i = 1; i <= 5; i++)
        {
            if (i <= ratestar)
            {
                starts[i].gameObject.SetActive(true);
            }
            else
            {
                starts[i].gameObject.SetActive(false);
            }
        }
        ratedStar = ratestar;
    }
    /// <summary>
    /// Only a 5-star rating stores "false" under the key rate and opens the app's store page; any
    /// lower rating just closes the popup.
    /// </summary>
    public void Submit()
    {
        if (ratedStar > 4)
        {
            PlayerPrefs.SetString("rate", "false");
            ratepop.SetActive(false);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        }
        else
        {
            ratepop.SetActive(false);
        }

    }

    public void RateUs()
    {
     
            gameOver.SetActive(false);
            ratepop.SetActive(true);
    }

    public void Rateclose()
    {
        ratepop.SetActive(false);
        gameOver.SetActive(true);
    }

    /// <summary>
    /// Spends one stored life and resumes at the same point as Continue, also clearing the pause
    /// flag so Update keeps timeScale at 1.
    /// </summary>
    public void UselifetoContinue()
    {
        gameOver.SetActive(false);
        PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life") - 1);
        transform.position = new Vector3((playerlastposition.x - 1), playerlastposition.y, playerlastposition.z);
        isAlive = true;
        Pausewindow.SetActive(false);
        pause = false;
        // Sound comes back on with the unmute button, as Start sets it.
        AudioListener.pause = false; audiomute = true;

        unmute.SetActive(true);
        Pabuttton.SetActive(true);
    }


}
