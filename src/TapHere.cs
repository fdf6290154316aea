/*
 * Bobs this object's Image up and down on a 0.8-second loop by shifting its rectTransform position
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapHere : MonoBehaviour
{
    float time = 0f;
    Vector3 position;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        position = gameObject.GetComponent<Image>().rectTransform.position;
        // For 0.4 s it rises at 25 units per second, then falls at the same rate for 0.4 s, so
        // each cycle nets roughly zero drift; the reset frame does not move it.
        if (time < 0.4f)
        {
            gameObject.GetComponent<Image>().rectTransform.position = new Vector3(position.x, position.y + Time.deltaTime * 25, position.z);
        }
        else if (time < 0.8f)
        {
            gameObject.GetComponent<Image>().rectTransform.position = new Vector3(position.x, position.y - Time.deltaTime * 25, position.z);
        }
        else
        {
            time = 0f;

        }
    }
}
