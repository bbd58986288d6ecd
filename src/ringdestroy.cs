using UnityEngine;

/// <summary>
/// Removes the slowing ring when one touches this trigger.
/// </summary>
public class ringdestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.tag == "ring")
        {
            // Destroys the first object found by the clone name, which need not be the ring that
            // touched.
            Destroy(GameObject.Find("slowring(Clone)"), 0.1f);

        }
    }
}
