/*
 * Cycles a renderer through myTexture and saves the chosen index under the PlayerPrefs key "mytex"
 * so Start restores it; right and PreviousTexture wrap at the array ends, and Enter saves before
 * loading scene 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class TextureSkinSelector : MonoBehaviour {

	public Texture[] myTexture;
	public int count;
	public Renderer rend;
	// Use this for initialization
	void Start ()
	{

		// The count set in the inspector is the default until an index has been saved.
		count = PlayerPrefs.GetInt ("mytex", count);
		rend.material.mainTexture = myTexture [count];
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void right()
	{

		count++;
		if (count >= myTexture.Length) {
			count = 0;
		}

		PlayerPrefs.SetInt ("mytex",count);
		rend.material.mainTexture = myTexture [count];
	
	}

	public void PreviousTexture()
	{

		count--;
		if (count < 0) {
			count = myTexture.Length - 1;
		}

		PlayerPrefs.SetInt ("mytex",count);
		rend.material.mainTexture = myTexture [count];

	
	}

	public void Enter()
	{
	
		rend.material.mainTexture = myTexture [count];
		PlayerPrefs.SetInt ("mytex",count);
		Application.LoadLevel (4);
	}
}
