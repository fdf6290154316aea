using UnityEngine;

public class SkillDragonBallNormal : MonoBehaviour
{
    //Type1 (mac dinh), Type3, Type7, Type8, Type9: bay thang ngang theo huong swap
    //Type2, Type5, Type6: bay cheo xuong phia truoc theo goc nghieng nhan vat dat (50/130...)
    //Type10: nhu Type6 nhung hinh quay nguoc 180 do (goc -123/-55)
    //Type5, Type8, Type9 dung yen cho den khi co isStartType5/8/9 duoc bat (su kien animation thu hai)
    public enum TypeMovement { Type1, Type2, Type3, Type5, Type6, Type7, Type8, Type9, Type10 }
    public TypeMovement controllerMovement;
    public int swap; // 1 bay sang phai, -1 bay sang trai, 0 la chua co huong (skill dang cho)
    public float size;
    public bool isStartType4, isStartType5, isStartType8, isStartType9;

    float speed = 12f;
    float lifeTime = 1.5f; // thoi gian bay roi tu huy
    float maxWaitTime = 4f; // cho qua lau ma khong duoc phong (nhan vat bi danh ngat) thi tu huy
    float timeFly;
    float timeWait;
    Vector3 localScaleBefore;

    void Start ()
    {
        localScaleBefore = transform.localScale;
    }

    void Update ()
    {
        //size co the duoc dat sau (vd Skill12Run), nen cap nhat moi frame
        if (size > 0)
        {
            // This multiplies the Start snapshot, not the current scale, so it never compounds:
            // scale 1 with size 2 stays 2. A size of 0 or less leaves the scale untouched.
            transform.localScale = localScaleBefore * size;
        }

        if (!IsStart())
        {
            timeWait += Time.deltaTime;
            if (timeWait > maxWaitTime)
            {
                Destroy(gameObject);
            }
            return;
        }

        transform.position += Direction() * speed * Time.deltaTime;
        timeFly += Time.deltaTime;
        // At 12 units/s for 1.5 s, a unit-length direction covers 18 units before
        // self-destructing.
        if (timeFly >= lifeTime)
        {
            Destroy(gameObject);
        }
    }

    bool IsStart()
    {
        switch (controllerMovement)
        {
            case TypeMovement.Type5: return isStartType5;
            case TypeMovement.Type8: return isStartType8;
            case TypeMovement.Type9: return isStartType9;
            //skill tao san chua co huong (swap = 0) thi cho isStartType4
            default: return swap != 0 || isStartType4;
        }
    }

    Vector3 Direction()
    {
        switch (controllerMovement)
        {
            case TypeMovement.Type2:
            case TypeMovement.Type5:
            case TypeMovement.Type6:
                // Turns the local down axis (for swap 1) into world space. With swap 0 and a start
                // flag set, the result is zero, so the object stays put until lifeTime runs out.
                return transform.rotation * new Vector3(0, -swap, 0);
            case TypeMovement.Type10:
                return transform.rotation * new Vector3(0, swap, 0);
            default:
                // The length follows swap, so only ±1 moves at the full 12 units/s.
                return new Vector3(swap, 0, 0);
        }
    }
}
