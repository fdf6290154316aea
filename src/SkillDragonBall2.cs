/*
 * Spawns a ghost-trail copy every frame, then runs a short shake followed by a vertical shrink.
 * While isShake is set, the object jitters in position and scale and tells CameraStage to shake.
 * When shakeIntensity runs out, it restores the saved transform and starts the shrink phase, which
 * lerps scale y from maxLocalScale to 0.
 */
using UnityEngine;

public class SkillDragonBall2 : MonoBehaviour
{
    public SpriteRenderer sr;
    public GameObject ghostTrail;
    public float maxLocalScale;
    Vector3 positionBeforeShake;
    Vector3 localScaleBeforeShake;
    bool isAnimationEnd;
    float timeEnd;
    public float shakeIntensity = 1f;
    public float shakeDecay = 0.2f;
    public float minRandomShake = -0.2f;
    public float maxRandomShake = 0.2f;
    public float minRandomShakeScaleY = -0.2f;
    public float maxRandomShakeScaleY = 0.2f;
    public float minRandomShakeScaleX = -0.2f;
    public float maxRandomShakeScaleX = 0.2f;
    public bool isShake = true;
    /// <summary>
    /// True at the start of each shake cycle, so the base position and scale are captured only once
    /// per cycle.
    /// </summary>
    bool isPositionBeforeShake = true;

    // Use this for initialization
    void Start ()
    {
        sr = GetComponent<SpriteRenderer>();
        isShake = true;
        // Writes this instance onto the GhostTrail component of the referenced ghostTrail object,
        // so copies made from it carry the reference back here.
        ghostTrail.GetComponent<GhostTrail>().skillDragonBall2 = this;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // One trail copy per frame, whatever the phase.
        Instantiate(ghostTrail, transform.position, transform.rotation);

        if (isShake)
        {
            if (isPositionBeforeShake)
            {
                positionBeforeShake = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                localScaleBeforeShake = new Vector3(transform.localScale.x, transform.localScale.y,transform.localScale.z);
                isPositionBeforeShake = false;
            }
            // With the defaults, 1 minus 0.2 per frame gives about five frames of shaking.
            if (shakeIntensity > 0)
            {
                shakeIntensity -= shakeDecay;
                transform.position = new Vector3(transform.position.x + Random.Range(minRandomShake,maxRandomShake), transform.position.y + Random.Range(minRandomShake, maxRandomShake), transform.position.z);
                float x = Random.Range(minRandomShakeScaleX, maxRandomShakeScaleX);
                float y = Random.Range(minRandomShakeScaleY, maxRandomShakeScaleY);
                transform.localScale = new Vector3(x, y, transform.localScale.z);
                // x is re-based on the saved position each frame, but y keeps adding jitter to the
                // current y and drifts until the restore below.
                transform.position = new Vector3(positionBeforeShake.x + Random.Range(minRandomShake, maxRandomShake), transform.position.y, transform.position.z);
                CameraStage.instance.isShake = true;
            }
            else
            {
                transform.position= positionBeforeShake;
                transform.localScale = localScaleBeforeShake;
                // The next shake cycle lasts longer: 2 / 0.2 gives about ten frames.
                shakeIntensity = 2;
                isShake = false;
                isPositionBeforeShake = true;
                isAnimationEnd = true;
                


            }
        }
        if (isAnimationEnd)
        {
            timeEnd += Time.deltaTime * 4;
            if (timeEnd <= 0.85f)
            {

                // At 4 units per second the shrink reaches t = 1 after 0.2 s; Lerp clamps t, so y
                // stays 0 until timeEnd passes 0.85, about 0.21 s in all.
                transform.localScale = new Vector3(transform.localScale.x, Mathf.Lerp(maxLocalScale, 0, timeEnd / 0.8f), transform.localScale.z);
            }
            else
            {
                // The object is kept, not destroyed; with isShake already false, neither phase
                // runs again unless isShake is set from outside.
                timeEnd = 0;
                isAnimationEnd = false;
            }
        }
    }
}
