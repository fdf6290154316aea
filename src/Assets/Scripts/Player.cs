using UnityEngine;

// Nhân vật kiểu KOF: phần chung mà các nút cảm ứng và skill dùng.
public class Player : AbstractPlayer
{
    public bool isPressE;

    // không có Update riêng: luôn nhận nút di chuyển
    public override void Start()
    {
        base.Start();
        isNhanGiuNutDiChuyen = true;
    }

    // thả nút E thì thôi đỡ đòn
    public void UpButtonE()
    {
        isDoDon = false;
        isPressE = false;
        isMoving = true;
        if (isSitDown == true)
        {
            animator.SetBool("DoDon1", false);
        }
        else
        {
            animator.SetBool("DoDon", false);
        }
    }

    // giữ nút A thì đi tới, nhấn lần hai thì chạy tới
    public void HoldButtonA()
    {
        isGiuNutD = false;
        if (isGiuNutA == true && pressA == 0)
        {
            pressA = 1;
            isMoving = true;
            comboPress.Add("a");
        }
        if (isGiuNutA == true && isMoving == true && isJumping == false && isSitDown == false)
        {
            if (pressA == 1)
            {
                animator.SetBool("DiToi", true);
                transform.position = new Vector2(transform.position.x - 0.065f * swap, transform.position.y);
            }
            if (pressA > 1)
            {
                animator.SetBool("ChayToi", true);
                transform.position = new Vector2(transform.position.x - 0.3f * swap, transform.position.y);
            }
        }
    }

    // thả nút A thì thôi đi tới
    public override void UpButtonA()
    {
        isMoving = false;
        pressA = 0;
        animator.SetBool("DiToi", false);
        animator.SetBool("ChayToi", false);
    }

    // thả nút S thì đứng dậy
    public override void UpButtonS()
    {
        isSitDown = false;
        isPressS = false;
        isMoving = true;
        animator.SetBool("Ngoi", false);
        animator.SetBool("DoDon1", false);
        animator.SetBool("DoDon", false);
    }
}
