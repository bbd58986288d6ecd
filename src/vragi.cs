/*
 * An enemy that patrols on its Chronos timeline and turns at triggers tagged 0 and 180. It enters
 * a dying state on contact with the player, a hand or a destroyall trigger. Trigger callbacks set
 * sost, DeathSost and keysost. Update, which runs only while the timeline time is positive, moves
 * the enemy, frees child keys, and toggles its colliders and sound.
 */
using UnityEngine;
using Chronos;
using UnityStandardAssets._2D;

public class vragi : MonoBehaviour {
    public float speed;
    public bool vnevremeni;
	public bool DeathSost;
	public bool sost;
    public GameObject meshvrag;
    public float timer;
    public float timerdetheff;
    public GameObject DamageEffect;
    public bool keysost;
    public float otskok;
	// Use this for initialization
	void Start () 
    {
	
	}
    private void CacheComponents()
    {
        
    }
	// Update is called once per frame
	void Update () 
    {
      
        var timeline = GetComponent<Chronos.Timeline>();

        // Movement scales with timeline.deltaTime, so a slowed or paused clock slows or stops the
        // walk. A time of 0 or less freezes all of Update, including the death handling.
        if (timeline.time > 0)
        {
            if(sost)
            {
                gameObject.transform.localScale = new Vector3(-1, 1, 1);
                transform.Translate(Vector2.left * timeline.deltaTime * speed);
            }
            if (!sost)
            {
                gameObject.transform.localScale = Vector3.one;
                transform.Translate(Vector2.right * timeline.deltaTime * speed);
            }
            if (DeathSost)
            {
                gameObject.GetComponent<AudioSource>().enabled = true;
                if (keysost)
                {
                    // Children tagged key are unparented so that a carried key is not destroyed
                    // along with the enemy.
                    foreach (Transform child in transform)
                    {
                        if (child.tag == "key")
                        {
                            child.transform.parent = null;
                        }
                    }
                }
                // timer grows by 0.1 per frame, not per second. The colliders are therefore
                // switched off during roughly the first five frames of DeathSost and are left that
                // way afterwards.
                timer += 0.1f;
                if (timer < 0.5f)
                {
                    timeline.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    timeline.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                }
                timerdetheff = 0;
            }
            if (!DeathSost)
            {
                timerdetheff += 0.1f;
                gameObject.GetComponent<AudioSource>().enabled = false;
                if (timerdetheff < 0.5f)
                {
                    
                }
                timeline.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                timeline.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                timer = 0;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "destroy")
        {
        }
        if (col.tag == "0")
        {
            
            sost = false;
            
        }
        if (col.tag == "180")
        {
           
            
            sost = true;
        }
        if (col.tag == "Player")
        {
            // Setting the player's velocity to (0, otskok) bounces it upward and also cancels any
            // horizontal speed.
            col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, otskok);

            DeathSost = true;

            if (vnevremeni)
            {
                keysost = true;
                Destroy(gameObject, 0.6f);
            }
        }
        if (col.tag == "hand")
        {
            if (vnevremeni)
            {
                keysost = true;
                Destroy(gameObject, 0.6f);
            }
            DeathSost = true;
        }
        if(col.tag == "destroyall")
        {
            keysost = true;
            Destroy(gameObject, 0.6f);
            DeathSost = true;
        }
    }
}
