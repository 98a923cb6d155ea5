using UnityEngine;
public class powerupscript : MonoBehaviour {

	public static AudioSource audio;
	// Use this for initialization

	private int obstdestroy_time = 5;

	void Start ()
	{

		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Removes the pickup once it is more than five units behind the crossing position.
		if ((transform.position.x + obstdestroy_time) < Character.crossing_position.x) 
		{
			Destroy (gameObject);
		}

		transform.Rotate(0,2,0);
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "Player")
		{
			// The shared static source is whichever instance ran Start last.
			audio.Play();
			
			Destroy (gameObject);
		}
	}

}
