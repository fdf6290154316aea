using UnityEngine;

// On the opponent: where the game goes after the opponent is beaten.
public class ChangeScene : MonoBehaviour
{
    // ScrollItem keeps ten opponents, "player20" .. "player29": match 0 is the first, 9 the last.
    const int lastMatch = 9;

    // The death sequence calls every frame once its time is up: go only once.
    bool loading;

    public void GoToNameScene(string name)
    {
        if (loading) return;
        loading = true;
        LoadingScreenManager.LoadSceneName(name);
    }

    public void GoToNextGame()
    {
        if (loading) return;
        // A missing "match" reads as 0, giving 1. From match 8 the next is 9, which is still
        // played; from 9 it is 10, which ends the tournament.
        int next = PlayerPrefs.GetInt("match") + 1;
        if (next > lastMatch)
        {
            // Tournament won: no tournament any more, back to the menu.
            PlayerPrefs.SetInt("tournament", -1);
            PlayerPrefs.SetInt("match", -1);
            GoToNameScene("MainMenu");
            return;
        }
        // "tournament" is the opponent's number, as ScrollItem named the first fight.
        PlayerPrefs.SetInt("match", next);
        PlayerPrefs.SetInt("tournament", next);
        PlayerPrefs.SetString("player2", PlayerPrefs.GetString("player2" + next));
        // With no stageTournament entry for this match, the current stage is kept.
        PlayerPrefs.SetString("stage", PlayerPrefs.GetString("stageTournament" + next, PlayerPrefs.GetString("stage")));
        GoToNameScene(PlayerPrefs.GetString("player1") + PlayerPrefs.GetString("player2"));
    }
}
