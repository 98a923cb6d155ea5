using UnityEngine;

public class Bgcolor : MonoBehaviour
{

    public Color[] colors;

    // Use this for initialization
    void Start()
    {
        onGameStart();
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onGameStart()
    {
        // colors must be non-empty; the exclusive max lets any index be picked.
        Camera.main.backgroundColor = colors[Random.Range(0, colors.Length)];
    }

}
