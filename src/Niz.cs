/*
 * Slides this object up while the laver component on kn reports sost, and down otherwise, but only
 * while its Chronos timeline time is positive.
 */
using UnityEngine;

public class Niz : MonoBehaviour
{
    public bool sost = false;
    public float speed;
    public GameObject kn;
    void Start()
    {

    }

    void FixedUpdate()
    {
        var timeline = GetComponent<Chronos.Timeline>();
              
        if (timeline.time > 0)
        {
            if (kn.GetComponent<laver>().sost)
            {
                // With speed 2 and a fixed step of 0.02, each step moves the object 0.04 units.
                transform.Translate(Vector2.up * timeline.fixedDeltaTime * speed);
            }
            if (!kn.GetComponent<laver>().sost)
            {
                transform.Translate(Vector2.down * timeline.fixedDeltaTime * speed);
            }
        }       
    }

}
