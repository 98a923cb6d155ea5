using UnityEngine;

public class StartGame : MonoBehaviour {
	public Character m_character;
	public GameObject pause,mute;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The pause and mute controls appear only once the character is set alive.
	/// </summary>
	public void Go(){
		m_character.isAlive=true;
		pause.SetActive (true);
		mute.SetActive (true);
	}
}
