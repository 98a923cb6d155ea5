using UnityEngine;
public class powerupscript : MonoBehaviour {

	public AudioSource audio;
	// Use this for initialization

	private int destroyDistance = 5;

	void Start ()
	{

		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Removes the pickup once it is more than five units behind the crossing position.
		if ((transform.position.x + destroyDistance) < Character.crossing_position.x) 
		{
			Destroy (gameObject);
		}

		transform.Rotate(0,2,0);
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "Player")
		{
			// Played from a point, so the sound outlives the pickup destroyed below.
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			
			Destroy (gameObject);
		}
	}

}
