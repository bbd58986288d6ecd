/*
 * The same pickup pattern as key, in a smaller form. Triggers set parant and sost, and Update
 * either keeps the key 2.1 units above its holder or unparents it. Picking it up as a player plays
 * the AudioSource clip, and col switches only the box collider.
 */
using UnityEngine;
using Chronos;
using UnityStandardAssets._2D;




public class key1 : MonoBehaviour {
    public Transform parant;
    public bool sost;
    public bool col;
    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {


        
        // While held, the rigidbody turns kinematic. Releasing only unparents the key, since
        // nothing here sets isKinematic back to false.
        if (sost)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<BoxCollider2D>().isTrigger = true;
            transform.parent = parant.transform;

            Vector3 positionObj = new Vector3(parant.transform.position.x, parant.transform.position.y + 2.1f, parant.transform.position.z);
            gameObject.transform.position = positionObj;

        }
        if (!sost)
        {
            transform.parent = null;
            
        }

        if (col)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (!col)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }

    }
    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {
            if(!obj.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().keysost)
            {
                parant = obj.transform;
                AudioSource audio = GetComponent<AudioSource>();
                audio.PlayOneShot(audio.clip);
                sost = true;
            }
        }
        // A Door clears both flags, so the key drops and its box collider is switched off from the
        // next Update.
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
