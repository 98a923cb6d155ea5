using UnityEngine;

public class placolor : MonoBehaviour {

	public Texture[] textures;
	public Renderer rend;
	
	public float changeInterval = 0.33f;

	//Start function is in the Script
	void Start (){
		rend = GetComponent<Renderer> ();
	}

	//Update function is in the Script
	void Update () {

		// An empty array would make the modulo below divide by zero.
		if(textures.Length == 0)
			return;

		// Texture index advances once every changeInterval seconds; with 0.33 and three textures,
		// the cycle repeats about every second.
		int index = Mathf.FloorToInt(Time.time / changeInterval);
		index = index % textures.Length;
		rend.material.mainTexture = textures[index];
	}


	public void OnGame()
	{
	}


}
