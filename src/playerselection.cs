using UnityEngine;

public class playerselection : MonoBehaviour {

	public GameObject[] balls;

	public int ballnum;
	GameObject shownBall;

	// Use this for initialization
	void Start ()
	{

		// A missing key returns 0, so the first ball is the default.
		ballnum = PlayerPrefs.GetInt ("balls");
		shownBall = Instantiate (balls [ballnum]);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKeyDown is true only on the frame the key goes down, so a held key steps once.
		if (Input.GetKeyDown (KeyCode.RightArrow)) 
		{

			if (ballnum == 0) {

				// Stepping below zero wraps to the last ball.
				ballnum = (balls.Length-1);
			} 
			else
			{
				ballnum--;
			}
			Destroy (shownBall);
			shownBall = Instantiate (balls [ballnum]);
			PlayerPrefs.SetInt ("balls",ballnum);
		
		}

		if (Input.GetKeyDown (KeyCode.LeftArrow)) 
		{

			// Stepping past the last ball wraps to the first.
			if (ballnum == (balls.Length-1)) {
				ballnum = 0;
			} 
			else
			{
				ballnum++;
			}
			Destroy (shownBall);
			shownBall = Instantiate (balls [ballnum]);

			PlayerPrefs.SetInt ("balls", ballnum);
		}
	}
}
