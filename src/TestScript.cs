using UnityEngine;

public class TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Writes a fixed message to the Unity console and does nothing else.
	/// </summary>
	public void Test()
	{
		Debug.Log("Test");
	}
}
