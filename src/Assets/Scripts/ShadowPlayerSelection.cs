/*
 * Shadow for a selection screen: copies the player's current sprite every frame while pinning the
 * shadow to the local position and rotation it had at Start.
 */
using UnityEngine;

public class ShadowPlayerSelection : MonoBehaviour {
	public AbstractPlayer player = null;
	public float positionY;
	private SpriteRenderer sr;
	private Vector3 beforeLocalPosition;
	private Vector3 beforeRotation;
	public Vector3 diToiPosition;
	public Vector3 diLuiPosition;
	// Use this for initialization
	void Start () {
		beforeLocalPosition = transform.localPosition;
		beforeRotation = transform.localEulerAngles;
		sr = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		sr.sprite = player.sr.sprite;
		transform.localPosition = beforeLocalPosition;
		transform.localEulerAngles = beforeRotation;
	}
	
}
