/*
 * Each frame, hides up to five lock overlays by comparing Character.hiscore against fixed distance
 * thresholds, and its button handlers each load a fixed scene.
 */
using UnityEngine;

public class charunlock : MonoBehaviour
{
    public GameObject lock1;
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;

    void Start()
    {

    }


    void Update()
    {
        // The thresholds are strict, so a best score of exactly 500 hides lock1 only; locks are
        // only ever hidden here, never shown again.
        if (Character.hiscore > 100)
        {
            lock1.SetActive(false);
        }
        if (Character.hiscore > 500)
        {
            lock2.SetActive(false);
        }
        if (Character.hiscore > 1000)
        {
            lock3.SetActive(false);
        }
        if (Character.hiscore > 1500)
        {
            lock4.SetActive(false);
        }
        if (Character.hiscore > 2000)
        {
            lock5.SetActive(false);
        }

    }
    /// <summary>
    /// cube loads scene 3, and ball1 to ball5 load scenes 4 to 8 in that order.
    /// </summary>
    public void cube()
    {
        Application.LoadLevel(3);
    }
    public void ball1()
    {

        Application.LoadLevel(4);

    }
    public void ball2()
    {

        Application.LoadLevel(5);

    }
    public void ball3()
    {

        Application.LoadLevel(6);

    }
    public void ball4()
    {
        Application.LoadLevel(7);

    }
    public void ball5()
    {
        Application.LoadLevel(8);

    }

}
