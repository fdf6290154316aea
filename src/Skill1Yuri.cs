using UnityEngine;

public class Skill1Yuri : MonoBehaviour
{

    Rigidbody2D rig2D;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Removes the whole effect object; parameterless so it can be invoked by name.
    /// </summary>
    private void Destroy()
    {
        Destroy(gameObject);
    }
}
