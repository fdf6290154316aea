using System.Collections.Generic;
using UnityEngine;

public class TestAssetBundle : MonoBehaviour
{
    public List<GameObject> prefabsChar;

    // Start is called before the first frame update
    void Start()
    {
        // Only the first prefab spawns, at this object's pose; the list must not be empty.
        Instantiate(prefabsChar[0], this.transform.position, this.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
