/*
 * Sets curLevel once in Awake from the saved "match" preference; Update does nothing.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public class LevelEnemy : MonoBehaviour
{
	public AbstractPlayer player;
	public int curLevel;

	private bool onceTime = true;
	// Use this for initialization
	void Awake ()
	{
		if (PlayerPrefs.GetInt("match") != -1) {
			// A missing key reads as 0, which gives level 1.
			if (PlayerPrefs.GetInt("match") == 0) {
				curLevel = 1;
			}else if(PlayerPrefs.GetInt("match") == 9){
				curLevel = 60;	
			} else {
				// Integer Random.Range excludes its maximum, so the offset is −2 to 1; match 3
				// gives 19 to 22.
				curLevel = 7 * PlayerPrefs.GetInt ("match") + UnityEngine.Random.Range (-2, 2);		
			}
		} else {
			curLevel = 60;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
