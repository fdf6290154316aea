/*
 * Draws a shadow for a player by copying the player's sprite each frame and choosing a local
 * offset and rotation from the player's facing and animator state. Checks later in Update override
 * earlier ones in the same frame, so the height check runs last and wins.
 */
using UnityEngine;

public class ShadowPlayer : MonoBehaviour {
	public AbstractPlayer player = null;
	public float positionY;
	private SpriteRenderer sr;
	/// <summary>
	/// Rest pose captured in Start; the not-flipped cases mirror it.
	/// </summary>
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
		// player must be assigned before Update runs; the shadow copies the player's current
		// animation frame.
		sr.sprite = player.sr.sprite;
		transform.position = new Vector3(player.transform.position.x, positionY, player.transform.position.z);
		// Flipped and in neither DiToi nor DiLui: rest pose.
		if(player.sr.flipX) {
			if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi") == false) {
				if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui") == false) {
					transform.localPosition = beforeLocalPosition;
					transform.localEulerAngles = beforeRotation;
					sr.flipX = true;
				}
			}
		}
		if(player.sr.flipX) {
			if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi") == true) {
				transform.localPosition = diToiPosition;
				transform.localEulerAngles = beforeRotation;
				sr.flipX = true;
			}
		}
		if(player.sr.flipX) {
			if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui") == true) {
				transform.localPosition = diLuiPosition;
				transform.localEulerAngles = beforeRotation;
				sr.flipX = true;
			}
		}
		if(player.sr.flipX) {
			// Player above y -1.92: the shadow drops to local y -12 at rest x, overriding the
			// state cases above.
			if(player.transform.position.y > -1.92) {
				transform.localPosition = new Vector3(beforeLocalPosition.x, -12, beforeLocalPosition.z);
				transform.localEulerAngles = beforeRotation;
				sr.flipX = true;
			}
		}
		// Not flipped: the x offset and z rotation are negated, e.g. a rest x of 0.5 becomes -0.5.
		if (!player.sr.flipX) {
			if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi") == false) {
				if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui") == false) {
					transform.localPosition = new Vector3(beforeLocalPosition.x * -1, beforeLocalPosition.y, beforeLocalPosition.z);
					transform.localEulerAngles = new Vector3(beforeRotation.x, beforeRotation.y, beforeRotation.z * -1);
					sr.flipX = false;
				}
			}
		}
		if (!player.sr.flipX) {
			if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi") == true) {
				transform.localPosition = new Vector3(diToiPosition.x * -1, diToiPosition.y, diToiPosition.z);
				transform.localEulerAngles = new Vector3(beforeRotation.x, beforeRotation.y, beforeRotation.z * -1);
				sr.flipX = false;
			}
		}
		if (!player.sr.flipX) {
			if(player.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui") == true) {
				transform.localPosition = new Vector3(diLuiPosition.x * -1, diLuiPosition.y, diLuiPosition.z);
				transform.localEulerAngles = new Vector3(beforeRotation.x, beforeRotation.y, beforeRotation.z * -1);
				sr.flipX = false;
			}
		}
		if(!player.sr.flipX) {
			// Same height rule when not flipped; x is not negated here.
			if(player.transform.position.y > -1.92) {
				transform.localPosition = new Vector3(beforeLocalPosition.x, -12, beforeLocalPosition.z);
				transform.localEulerAngles = beforeRotation;
				sr.flipX = false;
			}
		}
	}
	
}
