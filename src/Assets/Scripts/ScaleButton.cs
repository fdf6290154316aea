using UnityEngine;

public class ScaleButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ScaleImageButtonDown()
	{
		// Pressed state scales by 1.2; release restores 1. Z scale stays 0.
		gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 0f);


	}

	public void ScaleImageButtonUp()
	{		
		gameObject.transform.localScale = new Vector3(1f, 1f, 0f);
	}
}
