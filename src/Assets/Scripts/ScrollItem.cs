/*
 * Drives the tournament character-select screen. Start shows the banner ad, draws ten random
 * opponents and stores them as player20 to player29, marks each of the 18 characters unlocked or
 * locked from saved prefs, and picks up to ten unlocked stages in random order as stageTournament0
 * onward. NextCharacter and PreviousCharacter move a 1-based cursor that shows one character and
 * enables only its combo button, while Update scrolls the list to match the cursor and slides the
 * name text. Clicking an unlocked character saves player1 and loads a scene named by joining
 * player1 with the opponent for tournament index 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public class ScrollItem : MonoBehaviour {
	public ScrollRect		scrollRect;
	/// <summary>
	/// 1-based index of the shown character; its slot index is curPosition-1, and NextCharacter and
	/// PreviousCharacter keep it within 1 to 18.
	/// </summary>
	public float			curPosition = 1;
	public float			normalizePosition;
	public bool				tempBool;
	public List<GameObject> listChars;
	public List<GameObject> listCombos;
	/// <summary>
	/// Shuffled character indices; after Start trims it, entry h names the opponent saved under key
	/// player2+h.
	/// </summary>
	public List<int>		test2 = new List<int>();
	public List<int>		test3 = new List<int>();
	List<string>			listName = new List<string>();
	public Text				nameChar;
	/// <summary>
	/// Seconds into the current 9-second pass of the scrolling name text.
	/// </summary>
	float 					timeNameChar;
	public Text				currentCoins;
	private int				curCoint;
	private int				maxMatch = 10;
	private int				maxStage = 23;
	public List<string>		currentStageList;
	public Canvas			canvas1;
	public Canvas			canvas2;
	public GameObject		mainGO;
	public GameObject		tapHere1;
	public GameObject		tapHere2;

	// Use this for initialization
	void Start () {
		AdManager.Instance.ShowBannerAdObject ();
		if(PlayerPrefs.GetString("FirstTapHereTournament").Equals("done")) {
			tapHere1.SetActive(false);
			tapHere2.SetActive(false);
		}
		listName.Add ("Goku");
		listName.Add ("Vegeta");
		listName.Add ("Trunks");
		listName.Add ("Frieza");
		listName.Add ("KidBuu");
		listName.Add ("Cell");
		listName.Add ("TeenGohan");
		listName.Add ("AdultGohan");
		listName.Add ("Gotenks");
		listName.Add ("Raditz");
		listName.Add ("Piccolo");
		listName.Add ("Broly");
		listName.Add ("Bardock");
		listName.Add ("Nappa");
		listName.Add ("CaptainGinyu");
		listName.Add ("MisterBuu");
		listName.Add ("Android18");
		listName.Add ("Beerus");

		curCoint = PlayerPrefs.GetInt("Coins");
		currentCoins.text = curCoint.ToString();
		// UniqueRandom(0, 17) yields each of the 18 indices once, so removing 8 entries from index
		// 10 leaves ten distinct opponents.
		foreach (var v in UniqueRandom(0, 17))
		{
			test2.Add(v);
		}
		test2.RemoveRange (10, 8);
		for(int h = 0; h < test2.Count; h++) {
			PlayerPrefs.SetString("player2"+h, listName [test2[h]]);
		}

		// Both counters start at 0 here; EnterGameClick reads tournament to pick the opponent key,
		// so the first scene loads against player20.
		PlayerPrefs.SetInt ("tournament", 0);
		PlayerPrefs.SetInt ("match", 0);
		// A character counts as unlocked when the pref keyed by its name holds that same name.
		// Unlocked ones get full colour and EnterGameClick; locked ones are blacked out and only
		// play a sound. temp is declared inside the loop so each listener captures its own button.
		// listChars and listCombos must hold at least as many entries as listName.
		for(int i = 0; i < listName.Count-3; i++) {
			if(PlayerPrefs.GetString(listName[i].ToString())==listName[i].ToString()) {
				listChars[i].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
				Button temp = listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>();
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() => EnterGameClick(temp));
			} else {
				listChars[i].GetComponent<SpriteRenderer>().color = new Color(0f,0f,0f,1f);
				Button temp = listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>();
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() => DontEnterGameClick(temp));
			}
		}
		// Same handling for the last three names as the loop above.
		for(int i = listName.Count-3; i < listName.Count; i++) {
			if(PlayerPrefs.GetString(listName[i].ToString())==listName[i].ToString()) {
				listChars[i].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
				Button temp = listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>();
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() => EnterGameClick(temp));
			} else {
				listChars[i].GetComponent<SpriteRenderer>().color = new Color(0f,0f,0f,1f);
				Button temp = listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>();
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() => DontEnterGameClick(temp));
			}
		}
		// Only the slot at curPosition-1 is active and fully opaque with an interactable button;
		// the rest are hidden, dimmed to alpha 100/255 and disabled.
		for(int i = 0; i < listChars.Count; i++) {
			if(i == (curPosition-1)) {
				listChars[i].active = true;
				listCombos[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = true;
			} else {
				listChars[i].active = false;
				listCombos[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,100f/255f);
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = false;
			}
		}
		// Collects saved stages in random order: for each shuffled number n, every key stage1 to
		// stage24 whose value is "stage" followed by n is appended, until ten are held.
		foreach (var v in UniqueRandom(0, maxStage))
		{
			test3.Add(v);
		}
		for(int i = 0; i < test3.Count; i++) {
			for(int k = 0; k < test3.Count; k++) {
				if(currentStageList.Count < maxMatch) {
					if(PlayerPrefs.GetString("stage"+(k+1).ToString())==("stage"+test3[i].ToString())) {
						currentStageList.Add(PlayerPrefs.GetString("stage"+(k+1).ToString()));
					}
				}
			}
		}

		// If fewer than ten were found, another shuffled run of 0 to 23 is appended to test3 and
		// the same scan repeats over the longer list, which can add a stage already chosen.
		if((maxMatch-currentStageList.Count)>0) {
			foreach (var v in UniqueRandom(0, maxStage))
			{
				test3.Add(v);
			}
			for(int i = 0; i < test3.Count; i++) {
				for(int k = 0; k < test3.Count; k++) {
					if(currentStageList.Count < maxMatch) {
						if(PlayerPrefs.GetString("stage"+(k+1).ToString())==("stage"+test3[i].ToString())) {
							currentStageList.Add(PlayerPrefs.GetString("stage"+(k+1).ToString()));
						}
					}
				}
			}
		}
		// One key per chosen stage, stageTournament0 onward.
		for(int i =0; i < currentStageList.Count; i++) {
			PlayerPrefs.SetString("stageTournament"+i, currentStageList[i].ToString());
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			AudioButtons.PlayAudio1();
			LoadingScreenManager.LoadSceneName("MainMenu");
		}
		// A cursor past 5 scrolls the list. The formula gives a third per step past 5, e.g. 6
		// gives 0.333333 and 8 gives about 1.0, and positions 9 to 18 replace it with fixed
		// values. A cursor of 5 or less keeps the list at 0.
		if (curPosition >= 6)
		{
			normalizePosition = (0.333333f * (3-(8-curPosition) ));
			if(curPosition == 9) {
				normalizePosition = 1.333333f;
			}
			if(curPosition == 10) {
				normalizePosition = 1.666666f;
			}
			if(curPosition == 11) {
				normalizePosition = 1.9999989f;
			}
			if(curPosition == 12) {
				normalizePosition = 2.333332f;
			}
			if(curPosition == 13) {
				normalizePosition = 2.6666648f;
			}
			if(curPosition == 14) {
				normalizePosition = 2.9999979f;
			}
			if(curPosition == 15) {
				normalizePosition = 3.3333309f;
			}
			if(curPosition == 16) {
				normalizePosition = 3.666664f;
			}
			if(curPosition == 17) {
				normalizePosition = 3.999997f;
			}
			if(curPosition == 18) {
				normalizePosition = 4.3333297f;
			}
		}
		else
		{
			normalizePosition = 0;
		}
		scrollRect.horizontalNormalizedPosition = normalizePosition;
		tempBool 				= false;
		// The name text slides from x 600 to -600 over 9 seconds, e.g. 4.5 seconds puts it at x 0;
		// after that the timer resets and the pass restarts.
		timeNameChar 			+= Time.deltaTime;
		if(timeNameChar <= 9f) {
			nameChar.transform.localPosition = new Vector3(Mathf.Lerp(600f, -600f, (timeNameChar/9f)), 54f, 0f);
		}
		else {
			timeNameChar = 0f;
		}

	}
	
	/// <summary>
	/// Advances the cursor, stopping at 18, then reapplies the same single-active-slot display as
	/// Start.
	/// </summary>
	public void NextCharacter() {
		AudioButtons.PlayAudio1();
		if (curPosition >= 18) {
			curPosition = 18;
		} else {
			curPosition++;
		}
		for(int i = 0; i < listChars.Count; i++) {
			if(i == (curPosition-1)) {
				listChars[i].active = true;
				listCombos[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = true;
			} else {
				listChars[i].active = false;
				listCombos[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,100f/255f);
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = false;
			}
		}
	}
	
	/// <summary>
	/// Steps the cursor back, stopping at 1, and refreshes the display the same way.
	/// </summary>
	public void PreviousCharacter() {
		AudioButtons.PlayAudio1();
		if ((curPosition) <= 1) {
			curPosition = 1;
		} else {
			curPosition--;
		}
		for(int i = 0; i < listChars.Count; i++) {
			if(i == (curPosition-1)) {
				listChars[i].active = true;
				listCombos[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = true;
			} else {
				listChars[i].active = false;
				listCombos[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,100f/255f);
				listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>().interactable = false;
			}
		}
	}
	
	/// <summary>
	/// Marks the tap hint as seen, stores the button's child label as player1 and loads the scene
	/// named player1 followed by the opponent at the current tournament index. For example, label
	/// Goku with player20 holding Cell loads GokuCell.
	/// </summary>
	public void EnterGameClick(Button button) {
		PlayerPrefs.SetString ("FirstTapHereTournament", "done");
		AudioButtons.PlayAudio1();
		PlayerPrefs.SetString ("player1", button.GetComponentInChildren<Text> ().text);
		LoadingScreenManager.LoadSceneName (PlayerPrefs.GetString("player1") + (PlayerPrefs.GetString("player2"+PlayerPrefs.GetInt("tournament").ToString())));
	}
	/// <summary>
	/// Listener for locked characters; it only plays the second button sound.
	/// </summary>
	public void DontEnterGameClick(Button button) {
		AudioButtons.PlayAudio2();
	}

	/// <summary>
	/// Yields every integer from minInclusive to maxInclusive exactly once, in random order, by
	/// removing a random remaining candidate at each step. It yields nothing when minInclusive
	/// exceeds maxInclusive. It runs lazily, so the list and Random are created only when
	/// enumeration starts.
	/// </summary>
	private IEnumerable<int> UniqueRandom(int minInclusive, int maxInclusive)
	{
		List<int> candidates = new List<int>();
		for (int i = minInclusive; i <= maxInclusive; i++) candidates.Add(i);
		var rnd = new System.Random();
		while (candidates.Count > 0)
		{
			int index = rnd.Next(candidates.Count);
			yield return candidates[index];
			candidates.RemoveAt(index);
		}
	}

	/// <summary>
	/// Requests an interstitial ad, then shows canvas1 and mainGO and hides canvas2.
	/// </summary>
	public void ReadyButton () {
		AudioButtons.PlayAudio1();
		AdManager.Instance.ShowInterstitialAd ();
		canvas1.gameObject.SetActive (true);
		mainGO.SetActive (true);
		canvas2.gameObject.SetActive (false);
	}
}
