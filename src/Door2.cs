/*
 * A key-operated door: trigger events from a key-tagged collider set sost. Update applies that
 * state every frame to the sound, the animator's sost parameter, and the box colliders of both
 * this door and vorota.
 */
using UnityEngine;

public class Door2 : MonoBehaviour {

    public bool prov = false;
    public bool vnevremeni = false;
    public Collider2D vorota;
    public bool sost = false;

	void Update () {
        if (sost)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            // Disabling both colliders lets objects pass. The false branch below re-enables them,
            // so the door blocks again as soon as the key leaves.
            vorota.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Animator>().SetBool("sost", true);
            if (vnevremeni)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        if (!sost)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            GetComponent<Animator>().SetBool("sost", false);
            vorota.GetComponent<BoxCollider2D>().enabled = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "key")
        {
            prov = true;
            sost = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
       if (other.tag == "key")
       {
            prov = false;
            sost = false;
       }
    }

   void OpenDoor()
    {
    }

   void CloseDoor()
    {
    }
    
}
