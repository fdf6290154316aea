using UnityEngine;

public class SkillDragonBall : MonoBehaviour
{
    public SpriteRenderer sr;
    public float shakeIntensity = 1f;
    public float shakeDecay = 0.2f;
    public float minRandomShake = -0.2f;
    public float maxRandomShake = 0.2f;
    public float minRandomShakeScaleY = -0.2f;
    public float maxRandomShakeScaleY = 0.2f;
    public float minRandomShakeScaleX = -0.2f;
    public float maxRandomShakeScaleX = 0.2f;
    public bool isShake = true;
    public GameObject ghostTrail;
    public float maxLocalScale;
    public enum Type
    {
        type1,
        type2
    };
    public Type type;
    Vector3 positionBeforeShake;
    Vector3 localScaleBeforeShake;
    bool isAnimationEnd;
    float timeEnd;
    float maxTime;
    bool isPositionBeforeShake = true;
    //isShake dung de tao hieu ung rung cua skill1
    //isAnimationEnd dung de tao hieu ung giam do dai kich thuoc theo huong y cua skill1 
    // Use this for initialization
    void Start ()
    {
        sr = GetComponent<SpriteRenderer>();
        isShake = true;
        //vi cho ghostTrail bien thanh prefab nen gan bien skillDragonBall1 de truyen bien tu Skill_Player qua ghostTrail
        ghostTrail.GetComponent<GhostTrail>().skillDragonBall1 = this; // dua this vao GhostTrail
    }
	
	// Update is called once per frame
	void Update ()
    {
        // One trail copy is spawned every frame, so the number of copies depends on frame rate.
        Instantiate(ghostTrail, transform.position, transform.rotation);

        //hieu ung lam skill rung lac
        if (isShake)
        {
            //tao vi tri mac dinh ban dau de di chuye trong eff_Shake luon lay mac dinh
            if (isPositionBeforeShake)
            {
                positionBeforeShake = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                localScaleBeforeShake = new Vector3(transform.localScale.x, transform.localScale.y,transform.localScale.z);
                // Cleared so the snapshot is taken once per shake, not every frame.
                isPositionBeforeShake = false;
            }
            if (shakeIntensity > 0) // bien shakeIntensity de xac dinh thoi gian lac trong bao lau
            {
                // The shake is counted in frames, not time. 1 minus 0.2 per frame ends it after
                // about five frames, and a shakeDecay of 0 or less never ends it.
                shakeIntensity -= shakeDecay;
                transform.position = new Vector3(transform.position.x + Random.Range(minRandomShake,maxRandomShake), transform.position.y + Random.Range(minRandomShake, maxRandomShake), transform.position.z);
                float x = Random.Range(minRandomShakeScaleX, maxRandomShakeScaleX);
                float y = Random.Range(minRandomShakeScaleY, maxRandomShakeScaleY);
                // Scale is replaced, not offset: each axis becomes a fresh draw from its range.
                transform.localScale = new Vector3(x, y, transform.localScale.z);
                // x is re-based on the snapshot, so only the y jitter from the line above carries
                // over between frames.
                transform.position = new Vector3(positionBeforeShake.x + Random.Range(minRandomShake, maxRandomShake), transform.position.y, transform.position.z);
                CameraStage.instance.isShake = true;
            }
            else //khi hieu ung run tat thi se thoat khoi if, tra lai vi tri mac dinh, tao lap bien cho effect giam kich thuoc
            {
                transform.position= positionBeforeShake;
                transform.localScale = localScaleBeforeShake;
                // These reset values only take effect if isShake is set true again from outside.
                if (type == Type.type1) //type1 la skill to lon nen muon hieu ung rung se lau hon
                {
                    shakeIntensity = 1.5f;
                }
                else //type2 la skill nho hon
                {
                    shakeIntensity = 0.35f;
                }
                isShake = false;
                isPositionBeforeShake = true;
                // Set before the block below runs, so the shrink starts in the same frame the
                // shake ends.
                isAnimationEnd = true;
                


            }
        }
        //hieu ung giam kich thuoc
        if (isAnimationEnd)
        {
            if (type == Type.type1)//type1 la skill to lon nen muon hieu ung giam chiem kich thuoc se lau hon
            {
                timeEnd += Time.deltaTime * 3;
            }
            else //type2 la skill nho hon
            {
                timeEnd += Time.deltaTime * 2.5f;
            }

            if (timeEnd <= 1.2f)// bien timeEnd la dem thoi gian hieu ung giam kich thuoc
            {
                // Lerp clamps t at 1. Type1 reaches 0 at 1/3 s and holds there until timeEnd
                // passes 1.2 at 0.4 s; type2 reaches 0 at 0.4 s and ends at 0.48 s.
                transform.localScale = new Vector3(transform.localScale.x, Mathf.Lerp(maxLocalScale, 0, timeEnd / 1), transform.localScale.z);
            }
            else
            {
                //reset cac bien
                timeEnd = 0;
                isAnimationEnd = false;
                //tat skill
                Destroy(gameObject);
            }
        }
    }
}
