/*
 * A platform that drifts left on its Chronos timeline and switches off once it enters a
 * destroy-tagged trigger. Sost then disables its colliders and the first vklmesh renderer every
 * frame, and with vnevremeni set the object is also destroyed half a second later.
 */
using UnityEngine;

public class SpawnPlatf : MonoBehaviour
{
    public float speed;
    public bool sost = false;
    public GameObject[] vklmesh;
    public bool vnevremeni;


    void Start()
    {

    }
    
    void Update()
    {
        var timeline = GetComponent<Chronos.Timeline>();

        if (timeline.time > 0)
        {
            transform.Translate(Vector2.left * timeline.deltaTime * speed);

        }

        if (sost)
        {
            foreach (Transform child in transform)
            {                
                // A player riding the platform as a child is detached first, so it no longer moves
                // with the platform or gets destroyed along with it.
                if (child.tag == "Player")
                {                    
                    child.transform.parent = null;                    
                }
            }
            timeline.gameObject.GetComponent<BoxCollider2D>().enabled = false;       
            timeline.gameObject.GetComponent<PolygonCollider2D>().enabled = false;       
            
            // The loop runs once, so only vklmesh[0] is touched.
            for (int loop = 0; loop < 1; loop++)
            {                
                vklmesh[loop].GetComponent<SpriteRenderer>().enabled = false;                
            }
        }

        if (!sost)
        {            
            timeline.gameObject.GetComponent<PolygonCollider2D>().enabled = true;            
            timeline.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            
            for (int loop = 0; loop < 1; loop++)
            {
                vklmesh[loop].GetComponent<SpriteRenderer>().enabled = true;
            }
        }      
    }

    void OnTriggerEnter2D(Collider2D col)
    {        
        if (col.tag =="destroy")
        {
            sost = true;
            if (vnevremeni)
            {
                Destroy(gameObject, 0.5f);            
            }
        }    
    }    
}
