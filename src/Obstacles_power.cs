/*
 * Spins a pickup each frame and destroys it once it falls five units behind
 * Character.crossing_position on x; a Player touching its trigger collects it.
 */
using UnityEngine;

public class Obstacles_power : MonoBehaviour
{

	public GameObject eyneprefab;
	public AudioSource audio;

	private int destroyDistance = 5;


void Start (){
		audio = GetComponent<AudioSource> ();

	}	

	// Update is called once per frame
	void Update () {
		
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
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			// Spawns eyneprefab one unit above the pickup and one unit lower on z.
			Instantiate (eyneprefab, new Vector3 (transform.position.x, transform.position.y + 1.0f, transform.position.z - 1.0f), Quaternion.identity);
			Destroy (gameObject);
		}
	}
}
