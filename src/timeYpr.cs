/*
 * Player time controls. Holding Shift lerps the Group B clock to -1 and makes the player
 * kinematic; releasing it lerps the clock back to 1 and restores physics. C toggles a slowring
 * prefab at MestoRing. Every frame the script also keeps this object's timeline time at 1 or
 * above, and removes the ring when the clamp fires or sost is off.
 */
using UnityEngine;
using Chronos;
using UnityStandardAssets._2D;
using CnControls;

public class timeYpr : MonoBehaviour {


    public GameObject sprite;
    public Transform MestoRing;
    public Transform Charackter;

    public GameObject[] players;

    public GameObject flash;

    public GameObject ring;
    bool paused;
    public GameObject prefab;
    public bool sost;
    public bool timeMinus;

    public bool shadow;
    public GameObject cont;

    public float speed;
	// Use this for initialization
	void Start () 
    {

    }
	
	// Update is called once per frame
	void Update () 
    {
        var global = Timekeeper.instance.Clock("Group B");
        var timeline = GetComponent<Timeline>();

        if (timeline.time < 0)
        {
            timeline.time = 0;
        }

        // The two clamps chain together. For example, -0.5 is first raised to 0 and then to 1, and
        // the ring is scheduled for destruction.
        if (timeline.time < 1)
        {
            timeline.time = 1;
            ring = GameObject.Find("slowring(Clone)");
            Destroy(ring, 0.1f);
        }

        if (CnInputManager.GetButtonDown("Shift"))
        {
            shadow = true;
            // здесь задаём часам плавный переход из текущего значения в новое. 0.01f - время перехода.
            global.LerpTimeScale(-1, 0.01f);
            
            global.paused = false;
            
            timeline.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;


            Clock vnevremeniClock = Timekeeper.instance.Clock("vnevremeni");
            vnevremeniClock.paused = false;

        }

        if (CnInputManager.GetButtonUp("Shift"))
        {
            shadow = false;
            timeline.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            // gravityScale is reset to 1 on release, whatever it was before Shift was held.
            timeline.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
            global.LerpTimeScale(1, 0.01f);

        }

        if (CnInputManager.GetButtonDown("C"))
        {
            sost = !sost;

            // A ring spawns only when no object named slowring(Clone) exists. The name lookups
            // match only if the prefab is named slowring, because Instantiate appends (Clone).
            if (sost == true && !GameObject.Find("slowring(Clone)"))
            {
                Instantiate(prefab, MestoRing.transform.position, Quaternion.identity);
            }

            

        }

        if(sost == false)
        {
            ring = GameObject.Find("slowring(Clone)");
            Destroy(ring, 0.1f);
        }

    }
}
