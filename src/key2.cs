/*
 * A key that trails either the player, 2.1 units up, or the last vrag-tagged trigger it touched,
 * 1.3 units up. The two flags pers and vrag choose which one. Trigger entries store the target
 * Transform and set one flag while clearing the other. Update then moves the key to that target
 * every frame without reparenting it.
 */
using UnityEngine;
using Chronos;
using UnityStandardAssets._2D;


public class key2 : MonoBehaviour {
    public Transform parant;
    public Transform Person;
    public Transform Vragi;
    public bool sost;
    public bool col;
    public bool vrag;
    public bool pers;
    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {


        
        // Each branch writes position twice, and only the offset write lasts. If both flags are
        // set, the vrag branch runs last and wins.
        if (pers)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<BoxCollider2D>().isTrigger = true;
          

            gameObject.transform.position = Person.transform.position;

            Vector3 positionObj = new Vector3(Person.transform.position.x, Person.transform.position.y + 2.1f, Person.transform.position.z);
            gameObject.transform.position = positionObj;

        }
        if (vrag)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<BoxCollider2D>().isTrigger = true;


            gameObject.transform.position = Vragi.transform.position;

            Vector3 positionObj = new Vector3(Vragi.transform.position.x, Vragi.transform.position.y + 1.3f, Vragi.transform.position.z);
            gameObject.transform.position = positionObj;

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
        // Person is stored on any player contact. pers is raised, and the pickup sound plays, only
        // when that player's keysost is false.
        if (obj.tag == "Player")
        {
            Person = obj.transform;

            if (!obj.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().keysost)
            {
                AudioSource audio = GetComponent<AudioSource>();
                audio.PlayOneShot(audio.clip);
                pers = true;
                vrag = false;
            }
        }
        // A Door stops the key following the player and clears col, so the box collider is off
        // from the next frame. A key that is following an enemy keeps doing so.
        if (obj.tag == "Door")
        {
            pers = false;
            col = false;
        }
        if (obj.tag == "vrag")
        {
            Vragi = obj.transform;
            vrag = true;
            pers = false;
        }
        if (obj.tag == "vragVne")
        {
            parant = obj.transform;
            sost = true;

        }

        if (obj.tag == "key null")
        {
            vrag = false;

        }
    }
    void OnTriggerStay2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {
            
        }
    }
    void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {

        }
        if (obj.tag == "vrag")
        {

        }
    }
}
