/*
 * A pickup that attaches to whatever picks it up and follows it. When a player or a vrag- or
 * vragVne-tagged trigger touches it, it parents itself to that object, and it drops free on a Door
 * or key null trigger. OnTriggerEnter2D only sets sost, col and parant. Update reads those flags
 * every frame and sets the rigidbody, the parent, the position and both colliders to match.
 */
using UnityEngine;
using Chronos;
using UnityStandardAssets._2D;




public class key : MonoBehaviour {
    public Transform parant;
    public Transform dotor;
    public Transform ring;
    public bool sost;
    public bool col;
    public bool pers;
    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {


        
        // While held, the key is kinematic and is snapped to the holder each frame, offset 1.5
        // along z. Both colliders are switched off here, but the col block below runs afterwards
        // and turns them back on when col is true.
        if (sost)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<BoxCollider2D>().isTrigger = true;
            transform.parent = parant.transform;

            Vector3 positionObj = new Vector3(parant.transform.position.x, parant.transform.position.y, parant.transform.position.z + 1.5f);
            gameObject.transform.position = positionObj;

            GetComponent<PolygonCollider2D>().isTrigger = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;

        }
        // Once released, physics takes over. The box stays a trigger while the polygon collides
        // solidly.
        if (!sost)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            transform.parent = null;
            
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            gameObject.GetComponent<PolygonCollider2D>().isTrigger = false;

        }

        if (col)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        }
        // A false col overrides the release above and leaves the key kinematic with no colliders.
        // A Door trigger clears col, and nothing in this class sets it true again.
        if (!col)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }

    }
    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {
            pers = true;
           

            

            // The key is taken only when that player's keysost flag is false.
            if(!obj.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().keysost)
            {
                parant = obj.transform;
                sost = true;
            }
        }
        if (obj.tag == "Door")
        {
            sost = false;
            col = false;
        }
        if (obj.tag == "vrag")
        {
            parant = obj.transform;
            sost = true;

        }
        if (obj.tag == "vragVne")
        {
            parant = obj.transform;
            sost = true;

        }

        if (obj.tag == "key null")
        {
            sost = false;

        }
    }
    void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {

        }
    }
}
