using UnityEngine;
using System;

public class platformtexchange : MonoBehaviour {

	public Color[] colors;

	public Renderer ren;

	public void Awake()
	{

		// Called in both Awake and Start, so the colour is picked twice and the second pick is the
		// one shown.
		platformChanged ();

	}
	public void Start()//Start function then the following function will execute
	{
		platformChanged ();

	}

	// Update is called once per frame

	void Update () {

	}
		
		public void platformChanged()
		{
		
			// Requires a non-empty colors array and an assigned renderer.
			ren.material.color = colors[UnityEngine.Random.Range(0,colors.Length)];

		}

}
