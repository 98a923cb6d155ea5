using UnityEngine;

public class Pausemenu : MonoBehaviour
{

    public GameObject pauseWindow;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Pause()
    {
        // A time scale of zero freezes Update-driven movement that scales by deltaTime until
        // something sets it back.
        Time.timeScale = 0;
        pauseWindow.SetActive(true);
    }
}
