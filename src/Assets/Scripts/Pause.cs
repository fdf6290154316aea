/*
 * Drives the in-game pause overlay: pausing shows the pause panel, freezes time and disables the
 * pause control, and resuming undoes each step. Quitting opens a confirmation panel whose yes path
 * restores time before loading the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

    public GameObject backgroundHUD2, HUD2, HUD3;

    public TrungGianPlayer tgPlayer;

    public GameObject yesButton;

    // Use this for initialization
    void Start()
    {

        // The yes button is wired to ReturnMainMenu, which also re-enables pause, unlike
        // YesButton.
        Button btn = yesButton.GetComponent<Button>();

        yesButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            ReturnMainMenu(btn);
        });

    }

    // Update is called once per frame
    void Update () {
	
	}

    public void PauseGame() {


        AudioButtons.PlayAudio1();

        tgPlayer.SetEnablePause(false);

        backgroundHUD2.active = true;
        HUD2.active = true;
        // Time.timeScale persists across scenes, so every path into a scene load resets it to 1.
        Time.timeScale = 0;



        // Makes a static Java call on Android; the using block disposes the class reference.
        using (AndroidJavaClass control = new AndroidJavaClass("com.hatred.regret.Ryze"))
        {
            control.CallStatic("oPause");
        }
    }
    public void ResumeGame() {

        AudioButtons.PlayAudio1();
        tgPlayer.SetEnablePause(true);

        backgroundHUD2.active = false;
        HUD2.active = false;
        Time.timeScale = 1;


    }

    public void QuitGame() {

        AudioButtons.PlayAudio1();
        HUD2.active = false;
        HUD3.active = true;


    }

    public void YesButton() {
        Time.timeScale = 1;
        AudioButtons.PlayAudio1();
        LoadingScreenManager.LoadSceneName("MainMenu");
    }

    public void NoButton() {

        AudioButtons.PlayAudio1();
        // Goes back to the pause panel with time still frozen.
        HUD2.active = true;
        HUD3.active = false;


    }

    

    public void ReturnMainMenu(Button button)
    {

        tgPlayer.SetEnablePause(true);
        Time.timeScale = 1;
        AudioButtons.PlayAudio1();
        LoadingScreenManager.LoadSceneName("MainMenu");
    }
}
