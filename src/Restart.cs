using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void restart()
    {
        // Integer Random.Range excludes the max, so this loads build index 2, 3 or 4.
        int rand = Random.Range(2,5);
        SceneManager.LoadScene(rand);
        Debug.Log(rand);
    }
}
