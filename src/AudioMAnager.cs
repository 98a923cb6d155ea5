using UnityEngine;

public class AudioMAnager : MonoBehaviour
{
    public GameObject bg_Music;
    public GameObject buttonSound;
    public GameObject deathSound;
    public GameObject coinSound;

    int count;

    public static AudioMAnager agent;

 
    
    // Start is called before the first frame update
    void Start()
    {
        // The first manager lives on across scene loads; the copy of a scene loaded again goes.
        if(agent)
        {
            Destroy(gameObject);
            return;
        }
        // Set in Start, so agent is null to anything that reads it earlier.
        agent=this;
        // GetInt returns 0 for a missing key, so both settings default to on only on the first
        // run.
        if(PlayerPrefs.GetInt("ResetVal")==0)
        {
            PlayerPrefs.SetInt("ResetVal",1);
            PlayerPrefs.SetInt("music",1);
            PlayerPrefs.SetInt("sounds",1);       
        }

        if(PlayerPrefs.GetInt("sounds")==1)
        {
            buttonSound.SetActive(true);        

        }

        else
        {
            buttonSound.SetActive(false);
        }

        if(PlayerPrefs.GetInt("music")==1)
        {
            bg_Music.SetActive(true);
        }

        else
        {
            bg_Music.SetActive(false);
        }
        // Keeps these audio objects and the static reference alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //Use this Method For Playing the button sound
    public void ButtonSound_Method()
    { 
        // Each play re-reads the preference, so a changed setting applies to the next sound.
        if(PlayerPrefs.GetInt("sounds")==1)
        {
          buttonSound.GetComponent<AudioSource>().Play();
        }
    }
    public void CoinSound_Method()
    {
        if(PlayerPrefs.GetInt("sounds")==1)
        {
          coinSound.GetComponent<AudioSource>().Play();
        }
    }
      public void DeathEffect_Method()
    { 
        if(PlayerPrefs.GetInt("sounds")==1)
        {  
          deathSound.GetComponent<AudioSource>().Play();
        }
    }


      //Use this Method For Playing Background Music
    public void BAckGroundMusic_Method()
    {
        if(PlayerPrefs.GetInt("music")==1)
        {
        bg_Music.gameObject.SetActive(true);
        }
        else
        {
            bg_Music.gameObject.SetActive(false);
        }
    }

     public void countSounds_Method()
    {
        if(PlayerPrefs.GetInt("sounds")==1)
        {
        print("Count "+count);
        }
    }


}
