/*
 * A projectile that moves left by its Chronos timeline's deltaTime in FixedUpdate and shows or
 * hides its first obj entry. Each hit on a destroy or vrag trigger flips between showing and
 * hiding. With vnevremeni set, the first such hit destroys it after 0.01 seconds.
 */
using UnityEngine;
using Chronos;
using UnityStandardAssets._2D;

public class yadro : MonoBehaviour {
    public float speed;
	public bool sost;
	public GameObject[] obj;
    public bool vnevremeni;
    public float angle;
    // Use this for initialization
    void Start () {
	
	}
	
	void FixedUpdate () 
    {
        var timeline = GetComponent<Chronos.Timeline>();
        if (timeline.time > 0)
        {
            transform.Translate(Vector2.left * timeline.deltaTime * speed);

            if (sost)
            {
                // The collider stays on while hidden, so a later hit can show the projectile again.
                timeline.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                // The loop runs once, so only obj[0] is shown or hidden. For example, with three
                // entries, obj[1] and obj[2] keep whatever state they had.
                for (var i = 0; i < 1; i++)
                {
                    obj[i].SetActive(false);
                }
            }

            if (!sost)
            {
                timeline.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                for (var i = 0; i < 1; i++)
                {
                    obj[i].SetActive(true);
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "destroy")
        {
			sost = !sost;
            if(vnevremeni)
            {
                Destroy(gameObject, 0.01f);
            }
        }
		if (col.tag == "vrag")
		{
			sost = !sost;
			
            if(vnevremeni)
            {
                Destroy(gameObject, 0.01f);
            }

		}
    }
}
