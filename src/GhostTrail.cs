using UnityEngine;

public class GhostTrail : MonoBehaviour
{
    //chu cua bong, duoc gan vao prefab truoc khi Instantiate
    public SkillDragonBall skillDragonBall1;
    public SkillDragonBall2 skillDragonBall2;
    public PlayerGotenks playerGotenks;

    SpriteRenderer sr;
    float timeFade = 0.3f; // thoi gian bong mo dan roi mat
    float time;
    float alphaBefore;

    //bong duoc tao ngay tai vi tri cua chu, nen chep hinh cua chu luc vua tao
    void Awake ()
    {
        sr = GetComponent<SpriteRenderer>();
        SpriteRenderer srChu = null;
        // The first owner that is set wins. With none, the ghost keeps the prefab's own sprite,
        // flip and scale.
        if (skillDragonBall1)
        {
            srChu = skillDragonBall1.sr;
        }
        else if (skillDragonBall2)
        {
            srChu = skillDragonBall2.sr;
        }
        else if (playerGotenks)
        {
            srChu = playerGotenks.sr;
        }
        if (srChu)
        {
            sr.sprite = srChu.sprite;
            sr.flipX = srChu.flipX;
            transform.localScale = srChu.transform.localScale;
        }
        alphaBefore = sr.color.a;
        time = 0;
    }

    void Update ()
    {
        time += Time.deltaTime;
        Color color = sr.color;
        // Lerp clamps at 1, so alpha falls linearly to 0. Starting from 0.8, it is 0.4 after 0.15
        // s.
        color.a = Mathf.Lerp(alphaBefore, 0, time / timeFade);
        sr.color = color;
        if (time >= timeFade)
        {
            Destroy(gameObject);
        }
    }
}
