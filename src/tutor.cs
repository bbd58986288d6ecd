/*
 * Shows arrow while the player is inside this trigger and hides it otherwise. The trigger
 * callbacks set sost, and Update applies it to arrow every frame.
 */
using UnityEngine;

public class tutor : MonoBehaviour {
    public bool sost;
    public GameObject arrow;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(sost)
        {
            arrow.SetActive(true);
        }
        if (!sost)
        {
            arrow.SetActive(false);
        }
	}

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {
            sost = true;
        }
    }
    void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {
            sost = false;
        }
    }
}
