/*
 * Pauses or resumes all audio through AudioListener and swaps which mute or unmute object is
 * shown. audiomute being true means sound is on. Each method acts only from the opposite state, so
 * repeated presses do nothing.
 */
using UnityEngine;

public class audio : MonoBehaviour
{
    public GameObject mute;
    public GameObject unmute; 
    public bool audiomute;
    


    // Start is called before the first frame update
    void Start()
    {
        audiomute = true;
        // Resets the time scale to 1 whenever this object starts.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void Mute()
    {
        if (audiomute == true)
        {
            AudioListener.pause = true;
            audiomute = false;
            unmute.SetActive(false);
            mute.SetActive(true);
        }
    }

    public void unMute()
    {
        if (audiomute == false)
        {
           
                 AudioListener.pause = false;
                 audiomute = true;
                 unmute.SetActive(true);
                 mute.SetActive(false);
            
        }
    }
}
