using UnityEngine;

public class playerselection : MonoBehaviour {

	public GameObject[] balls;

	public int ballnum;

	// Use this for initialization
	void Start ()
	{

		// A missing key returns 0, so the first ball is the default.
		ballnum = PlayerPrefs.GetInt ("balls");
		Instantiate (balls [ballnum]);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKey is true on every frame the key is held, so selection moves and a new ball is
		// spawned each frame.
		if (Input.GetKey (KeyCode.RightArrow)) 
		{

			if (ballnum == 0) {

				// Stepping below zero wraps to the last ball.
				ballnum = (balls.Length-1);
			} 
			else
			{
				ballnum--;
			}
			Instantiate (balls [ballnum]);
			PlayerPrefs.SetInt ("balls",ballnum);
		
		}

		if (Input.GetKey (KeyCode.LeftArrow)) 
		{

			// Stepping past the last ball wraps to the first.
			if (ballnum == (balls.Length-1)) {
				ballnum = 0;
			} 
			else
			{
				ballnum++;
			}
			Instantiate (balls [ballnum]);

			PlayerPrefs.SetInt ("balls", ballnum);
		}
	}
}
