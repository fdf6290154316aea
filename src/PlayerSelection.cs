using UnityEngine;

/// <summary>
/// Empty Start and Update; all behaviour comes from AbstractPlayer.
/// </summary>
public class PlayerSelection : AbstractPlayer {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
