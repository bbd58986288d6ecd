/*
 * While the Shift button is held, fades the sprite color of every object tagged Respawn toward
 * gray. After release it fades them back toward white, and the shadow flag carries the held state
 * between frames.
 */
using UnityEngine;

public class BlackBackground : MonoBehaviour
{
    public GameObject[] objs;
    public bool shadow = false;
    private Color _gray = new Color(0.4f, 0.4f, 0.4f);
    private Color _old = Color.white;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (CnControls.CnInputManager.GetButtonDown("Shift"))
        {
            shadow = true;
        }

        if (CnControls.CnInputManager.GetButtonUp("Shift"))
        {
            shadow = false;
        }

        if (shadow)
        {
            objs = GameObject.FindGameObjectsWithTag("Respawn");
            foreach (GameObject g in objs)
            {
                // Color.Lerp clamps its factor to 0..1. At Time.time 2 each frame moves the color
                // 20% of the remaining way to gray, and from 10 seconds on it jumps straight
                // there.
                g.GetComponent<SpriteRenderer>().color = Color.Lerp(g.GetComponent<SpriteRenderer>().color, _gray, Time.time * .1f);
            }
        }
        if (!shadow)
        {
            objs = GameObject.FindGameObjectsWithTag("Respawn");
            foreach (GameObject g in objs)
            {
                g.GetComponent<SpriteRenderer>().color = Color.Lerp(g.GetComponent<SpriteRenderer>().color, _old, Time.time * .1f);
            }
        }
    }
}
