using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class activeobj : MonoBehaviour
{
    public GameObject[] players;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(timeGap());

    }
    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator timeGap()
    {
        // A tag search finds active players only, so players placed hidden are listed in the
        // inspector; with none listed, the search runs. It runs before the wait, so players
        // tagged during the two seconds are missed.
        if (players.Length == 0)
            players = GameObject.FindGameObjectsWithTag("Player");
        // Scaled time, so this never resumes while Time.timeScale is zero.
        yield return new WaitForSeconds(2); //suspend function 2s

        for (int a = 0; a < players.Length; a++)
        {
            players[a].SetActive(true); //display all players

        }

    }



}
