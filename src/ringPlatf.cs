/*
 * A ring that reparents itself to any platf-tagged platform it touches, so it moves with that
 * platform. It also stops physical collisions between its own collider and any player or vrag
 * collider it meets.
 */
using UnityEngine;

public class ringPlatf : MonoBehaviour {
    public Transform parant;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "platf")
        {
            parant = col.transform;
            transform.parent = parant.transform;
        }
        if(col.tag == "Player")
        {
            Physics2D.IgnoreCollision(col.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        }
        if (col.tag == "vrag")
        {
            Physics2D.IgnoreCollision(col.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        }
    }
}
