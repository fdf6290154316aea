/*
 * Runs the versus select screen as a sequence gated by flags: pick and confirm player 1, then
 * player 2, then a stage, then start. Start enables only unlocked character and stage buttons and
 * wires every listener. Update polls the flags each frame to open the next confirm button and lock
 * finished choices. StartButtonClick saves player1, player2 and stage, then loads the scene named
 * by joining the two player names.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class SelectMenu : MonoBehaviour {
	
	public List<GameObject> listCharButtons;
	public List<GameObject> listStageButtons;
	public Image 			player1;
	public Image 			player2;
	public Image 			showStage;
	public Button			player1SelectBtn;
	public Button			player2SelectBtn;
	public Button			stageSelectBtn;
	public Button			startBtn;
	/// <summary>
	/// Confirmation flags, set by DisableButtonClick and StartButtonClick through out arguments;
	/// Update reads them to advance the screen.
	/// </summary>
	public 	bool			player1Select;
	public 	bool			player2Select;
	public 	bool			stageSelect;
	public 	bool			startSelect;
	List<string>			listName;
	public					GameObject tapHere1;
	public					GameObject tapHere2;
	
	// Use this for initialization
	void Start () {
		AdManager.Instance.ShowBannerAdObject ();
		if(PlayerPrefs.GetString("FirstTapHereSelectScene").Equals("done")) {
			tapHere1.SetActive(false);
			tapHere2.SetActive(false);
		}
		MainMenuSound.PlaySound ();
		// Set to -1 here, whereas the tournament screen sets both to 0.
		PlayerPrefs.SetInt ("tournament", -1);
		PlayerPrefs.SetInt ("match", -1);
		// The order differs from the tournament screen; index i must line up with
		// listCharButtons[i].
		listName = new List<string>();
		listName.Add ("Goku");
		listName.Add ("Vegeta");
		listName.Add ("Trunks");
		listName.Add ("KidBuu");
		listName.Add ("Frieza");
		listName.Add ("Cell");
		listName.Add ("Android18");
		listName.Add ("Nappa");
		listName.Add ("CaptainGinyu");
		listName.Add ("TeenGohan");
		listName.Add ("AdultGohan");
		listName.Add ("Gotenks");
		listName.Add ("MisterBuu");
		listName.Add ("Broly");
		listName.Add ("Beerus");
		listName.Add ("Raditz");
		listName.Add ("Piccolo");
		listName.Add ("Bardock");

		for (int i = 0; i < listName.Count; i++)
		{
			// A character is unlocked when the pref keyed by its name equals the button's
			// GameObject name.
			if (PlayerPrefs.GetString (listName[i]).Equals (listCharButtons [i].name)) {
				listCharButtons [i].GetComponent<Button> ().interactable = true;
			} else {
				listCharButtons[i].GetComponent<Button>().interactable = false;
			}
		}

		//UnityAction for characters
		if(listCharButtons.Count > 0) {
			for (int i = 0; i < listCharButtons.Count; i++) {
				Button temp = listCharButtons[i].GetComponent<Button>();
				// The lambda reads the flag fields when clicked, not when added, so clicks fill
				// player 1 until it is confirmed and then player 2.
				listCharButtons[i].GetComponent<Button>().onClick.AddListener(() => CharButtonClick(temp, player1Select, player2Select));
			}
		}

		//UnityAction for stage
		if(listStageButtons.Count > 0) {
			for(int i = 0; i < listStageButtons.Count; i++) {
				Button temp = listStageButtons[i].GetComponent<Button>();
				listStageButtons[i].GetComponent<Button>().onClick.AddListener(() => StageButtonClick(temp, stageSelect));
				// Stage i+1 is unlocked when key stage(i+1) holds that same text.
				if(PlayerPrefs.GetString("stage"+(i+1).ToString()).Equals("stage"+(i+1).ToString())) {
					temp.interactable = true;
				} else {
					temp.interactable = false;
				}
			}
		}

		//UnityAction for buttons
		player1SelectBtn.GetComponent<Button>().onClick.AddListener(() => DisableButtonClick(out player1Select, player1SelectBtn));
		// Each confirm button writes its own flag field through the out argument.
		player2SelectBtn.GetComponent<Button>().onClick.AddListener(() => DisableButtonClick(out player2Select, player2SelectBtn));
		stageSelectBtn.GetComponent<Button>().onClick.AddListener(() => DisableButtonClick(out stageSelect, stageSelectBtn));
		startBtn.GetComponent<Button>().onClick.AddListener(() => StartButtonClick(out startSelect, startBtn));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			LoadingScreenManager.LoadSceneName("MainMenu");
			AudioButtons.PlayAudio1();
		}
		// These checks run every frame, so once a flag is true its settings are reapplied
		// continuously.
		if(player1Select)  {
			player2SelectBtn.GetComponent<Button>().interactable = true;
		}
		// Both players confirmed: character buttons are locked and the stage confirm button opens.
		if(player1Select && player2Select) {
			player2SelectBtn.GetComponent<Button>().interactable = false;
			stageSelectBtn.GetComponent<Button>().interactable = true;
			if(listCharButtons.Count > 0) {
				for(int i = 0; i < listCharButtons.Count; i++) {
					Button temp = listCharButtons[i].GetComponent<Button>();
					temp.interactable = false;
				}
			}
		}
		// Stage confirmed: stage buttons lock and the start button opens.
		if(stageSelect) {
			startBtn.GetComponent<Button>().interactable = true;
			stageSelectBtn.GetComponent<Button>().interactable = false;
			if(listStageButtons.Count > 0) {
				for(int i = 0; i < listStageButtons.Count; i++) {
					Button temp1 = listStageButtons[i].GetComponent<Button>();
					temp1.interactable = false;
				}
			}
		}
		if(startSelect) {
			startBtn.GetComponent<Button>().interactable = false;

		}
	}
	
	/// <summary>
	/// The bool parameters hide the fields of the same name and hold the values the listener
	/// passed. A click sets player 1's preview and label unless player 1 is confirmed, otherwise
	/// player 2's unless that is confirmed; after both are confirmed it only plays the sound.
	/// </summary>
	public void CharButtonClick(Button button,  bool player1Select, bool player2Select) {
		AudioButtons.PlayAudio1();

		Sprite selectChar = button.GetComponent<Image>().sprite;
		if (!player1Select) {
			player1.GetComponent<Image>().sprite = selectChar;
			player1SelectBtn.GetComponentInChildren<Text>().text = button.name;
		} else if (!player2Select) {
			player2.GetComponent<Image>().sprite = selectChar;
			player2SelectBtn.GetComponentInChildren<Text>().text = button.name;
		}
		
	}
	
	/// <summary>
	/// Previews the clicked stage until stageSelect is true.
	/// </summary>
	public void StageButtonClick(Button button, bool stageSelect) {
		AudioButtons.PlayAudio1();
		Sprite selectStage = button.GetComponent<Image>().sprite;
		if (!stageSelect) {
			showStage.GetComponent<Image>().sprite = selectStage;
		}
	}
	
	/// <summary>
	/// Disables the pressed confirm button and sets its flag. Any button other than
	/// player1SelectBtn (player 2 or stage) hides tapHere2 and records the hint as done.
	/// </summary>
	public void DisableButtonClick(out bool select, Button button) {
		AudioButtons.PlayAudio1();

		button.GetComponent<Button> ().interactable = false;
		select = true;
		if (button == player1SelectBtn) {
			tapHere1.SetActive(false);
		} else {
			tapHere2.SetActive(false);
			PlayerPrefs.SetString("FirstTapHereSelectScene", "done");
		}
	}
	
	/// <summary>
	/// The confirm buttons' labels become the player names and the stage is the preview sprite's
	/// name; e.g. Goku and Cell load scene GokuCell.
	/// </summary>
	public void StartButtonClick(out bool select, Button button) {
		AudioButtons.PlayAudio1();

		select = true;
		button.GetComponent<Button> ().interactable = false;
		PlayerPrefs.SetString ("player1", player1SelectBtn.GetComponentInChildren<Text> ().text);
		PlayerPrefs.SetString ("player2", player2SelectBtn.GetComponentInChildren<Text> ().text);
		PlayerPrefs.SetString ("stage", showStage.GetComponent<Image> ().sprite.name);
		LoadingScreenManager.LoadSceneName (PlayerPrefs.GetString("player1") + PlayerPrefs.GetString("player2"));
		AdManager.Instance.ShowInterstitialAd ();
	}
	
}
