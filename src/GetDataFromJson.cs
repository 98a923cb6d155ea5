/*
 * Downloads a JSON list of other apps when the scene starts, copies the first 25 items' icon
 * addresses and store links into the public arrays, then fetches each icon texture in turn into
 * JsonData. The static instance set in Awake lets other scripts reach the arrays and textures.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SimpleJSON;

public class GetDataFromJson : MonoBehaviour {
	public string[] IconUrlArray;
	public string[] playStoreLinks;
	int count;
	public Texture[] JsonData;
	public static GetDataFromJson instance;
	public string jsondatatata;
	public string url = "http://moreapps-cdn.example/games_moreapps/ads.json";

	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadMoreApps(url));
	}

	void TStart() {

	}

	public IEnumerator loadingImage() {
		// JsonData's length sets how many icons load, and IconUrlArray must be at least as long;
		// each download waits for the one before it.
		for (int i = 0; i < JsonData.Length; i++) {
			WWW w = new WWW (IconUrlArray [i]);
			yield return w;
			JsonData [i] = w.texture;
		}
	}

	IEnumerator LoadMoreApps(string url) {		
		WWW www = new WWW (url);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			print ("asdasd "+www.text);
			var query = JSON.Parse(www.text);
			for (int i = 0; i < 25; i++) {
				// Element 2 of each item is read as the icon address and element 3 as the store
				// link.
				IconUrlArray[i]=query[0]["items"][i][2].ToString();
				// ToString keeps the JSON quotes, so the first and last characters of the icon address and
				// the store link are cut off.
				IconUrlArray[i] = IconUrlArray [i].Substring (1,IconUrlArray [i].Length -2);
				playStoreLinks[i]=query [0] ["items"] [i] [3].ToString ();
				playStoreLinks[i] = playStoreLinks [i].Substring (1,playStoreLinks [i].Length -2);
			}
			StartCoroutine (loadingImage ());
		}
		else
			Debug.LogWarning ("WWW request returned an error.");
	}
}
