/*
 * Each Space press flips a flag, and this object's BoxCollider2D stays disabled while the flag is
 * set.
 */
using UnityEngine;

public class Activ : MonoBehaviour {

    public bool sost;

	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            sost = !sost;
        }
        // Reapplied every frame, so the collider also follows changes to the public flag made
        // elsewhere.
        if (sost)
        {
            this.GetComponent<BoxCollider2D>().enabled = false;
        }
        if (!sost)
        {
            this.GetComponent<BoxCollider2D>().enabled = true;
        }



	}
}
