/*
 * Runs a splash screen: fades one object out and another in, spins this object a fixed step each
 * frame, and from one second on adds a dot every half second.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {

	#region BribeviaLogo
	public GameObject timuzlogo;
	public GameObject plystore;
	public TextMesh loadingTxt;
	#endregion
	#region Awake
	void Awake () 
	{
		loadingTxt.text = "Loading.";
		iTween.FadeTo(plystore, iTween.Hash("a", 0,"time" ,1.5,"delay", 0));
		iTween.FadeFrom(timuzlogo, iTween.Hash("a",0,"time",2,"delay",2));
		InvokeRepeating("loadingprogress", 1f, .5f);
	}
	#endregion

	#region Update
	void Update ()
	{
		transform.Rotate(Vector3.back * 3);
	}
	#endregion

	#region loadingprogress
	void loadingprogress ()
	{
		loadingTxt.text = loadingTxt.text + ".";
		// At 11 characters it resets, so the label cycles one to three dots.
		if (loadingTxt.text.Length > 10)
		{
			loadingTxt.text = "Loading.";
		}
	}
	#endregion



}
