using UnityEngine;

public class Game : MonoBehaviour {

	public static bool isGameOver;

	// Use this for initialization
	void Start () {
		isGameOver=false;
		// isGameOver is static, so it is reset here before GameOver sets it two seconds later.
		Invoke("GameOver",2.0f);
	}

	void GameOver (){
		isGameOver=true;
		Debug.Log("GAME OVER");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
