/*
 * Exposes four scene flags in the inspector; its Start and OnGui bodies are empty.
 */
using UnityEngine;

public class TestScenes : MonoBehaviour {

	#region TestScenes
	public bool isMenu;
	public bool isLF;
	public bool isLC;
	public bool isIngame;
	#endregion

	#region Start
	void Start () 
	{
	}
	#endregion

	#region OnGui
	void OnGui()
	{
	}
	#endregion


}
