/*
 * Keeps sost true while a collider tagged key overlaps this trigger, and false after it leaves.
 */
using UnityEngine;

public class Door1 : MonoBehaviour {

    public bool sost = false;

    void OnTriggerEnter2D(Collider2D other)
    {
            if (other.tag == "key")
            {
                sost = true;
            }
    }

    void OnTriggerExit2D(Collider2D other)
    {
            if (other.tag == "key")
            {
                sost = false;
            }
    }

}
