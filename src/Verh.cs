/*
 * Slides this object left while the laver component on kn reports sost, and right otherwise, but
 * only while its Chronos timeline time is positive.
 */
using UnityEngine;

public class Verh : MonoBehaviour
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
                // Using the timeline's fixedDeltaTime keeps the motion in step with its clock's
                // time scale.
                transform.Translate(Vector2.left * timeline.fixedDeltaTime * speed);
            }
            if (!kn.GetComponent<laver>().sost)
            {
                transform.Translate(Vector2.right * timeline.fixedDeltaTime * speed);
            }
        }
    }

}
