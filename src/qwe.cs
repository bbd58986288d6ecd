/*
 * Holding the up arrow sets sost. Each frame the box collider is disabled while sost is true and
 * enabled otherwise.
 */
using UnityEngine;

public class qwe : MonoBehaviour
{

    public bool sost = false;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            sost = true;
        }

        var timelineChild = GetComponent<Chronos.TimelineChild>();        
        if (sost)
        {
            timelineChild.gameObject.GetComponent<BoxCollider2D>().enabled = false;  
        }

        if (!sost)
        {
            timelineChild.gameObject.GetComponent<BoxCollider2D>().enabled = true;  
        }
    }
}
