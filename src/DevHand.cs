/*
 * Slides this object back and forth between two markers while its Chronos Timeline time is
 * positive. The position is driven by that timeline's time, or by Unity's Time.time when
 * vneveremeni is set.
 */
using UnityEngine;
using Chronos;

public class DevHand : MonoBehaviour
{
    public Transform startMarker;
    public Transform endMarker;
    public float speed;
    public bool vneveremeni;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        var timeline = GetComponent<Chronos.Timeline>();

        if (timeline.time > 0)
        {
            if (vneveremeni == false)
            {
                // PingPong folds time times speed into 0..1 and back. For example, time 1.5 with
                // speed 1 gives 0.5, which is halfway between the markers.
                float time = Mathf.PingPong(timeline.time * speed, 1.0f);
                transform.position = Vector3.Lerp(startMarker.position, endMarker.position, time);

            }
            if (vneveremeni)
            {
                float time = Mathf.PingPong(Time.time * speed, 1.0f);
                transform.position = Vector3.Lerp(startMarker.position, endMarker.position, time);

            }
        }
    }
}
