/*
 * Keeps a pair of sound toggle objects in step with the global mute flag. At Start it shows one or
 * the other based on MuteAllSound.isMuteAll, and MuteSound and PlaySound change that global state
 * and swap which object is active.
 */
using UnityEngine;

public class StatusSound : MonoBehaviour
{
    public GameObject playSound;
    public GameObject stopSound;

    // Start is called before the first frame update
    void Start()
    {
        if (!MuteAllSound.isMuteAll)
        {
            // Skipped when playSound is unassigned; whenever playSound is set, stopSound must be
            // set too, because it is not checked.
            if (playSound != null)
            {
                playSound.SetActive(true);
                stopSound.SetActive(false);
            }
        }
        else
        {
            if (playSound != null)
            {
                playSound.SetActive(false);
                stopSound.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MuteSound()
    {
        MuteAllSound.MuteAllSounds();
        playSound.SetActive(false);
        stopSound.SetActive(true);
    }

    public void PlaySound()
    {
        MuteAllSound.PlayAllSounds();
        playSound.SetActive(true);
        stopSound.SetActive(false);
    }
}
