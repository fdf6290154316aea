using UnityEngine;

public class TestAdClick : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowVideoAd()
    {
        AdManager.Instance.ShowInterstitialAd();
    }

    /// <summary>
    /// Requests the ad first, then plays the button sound on the same click.
    /// </summary>
    public void ShowADByClick()
    {
        AdManager.Instance.ShowUnityAd("video", true);
        AudioButtons.PlayAudio1();
    }
}
