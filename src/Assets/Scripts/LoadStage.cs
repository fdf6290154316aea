using System.Collections.Generic;
using UnityEngine;

// Bắt đầu cảnh đấu: chọn nhân vật người chơi đã chọn, đếm ngược trước trận đấu
public class LoadStage : MonoBehaviour
{
    public static LoadStage Instance;

    public List<GameObject> listPlayer;
    public GameObject playerActive;
    public GameObject hud;
    public float curTime = 3;

    void Awake()
    {
        Instance = this;
        foreach (GameObject player in listPlayer)
        {
            player.SetActive(player.name == PlayerPrefs.GetString("player1") + "Player");
            if (player.activeSelf)
            {
                playerActive = player;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        curTime -= Time.deltaTime;
        if (curTime < 0)
        {
            curTime = 0;
        }
    }
}
