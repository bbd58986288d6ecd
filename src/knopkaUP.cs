using UnityEngine;
using Chronos;

/// <summary>
/// Platform that slides toward endMarker while the linked lever is on and back to startMarker when
/// it is off.
/// </summary>
public class knopkaUP : MonoBehaviour {
    public GameObject kn;
    public Transform startMarker;//стартовое положение=0
    public Transform endMarker;//конечное положение = 1
    public float speed;//переменная скорости, через инспектор можно будет ток каги менять

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        var timeline = GetComponent<Chronos.Timeline>();
        // Clamps negative timeline time, so the platform is never rewound past its start.
        if(timeline.time < 0)
        {
            timeline.time = 0;
        }
        if (timeline.time > 0)
        {
            // kn must carry a laver component or this throws.
            if (kn.GetComponent<laver>().sost == true)
            {
                // MoveTowards never overshoots, so the platform stops exactly on the marker.
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, endMarker.position, speed * timeline.deltaTime);
            }
            if (kn.GetComponent<laver>().sost == false)
            {
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, startMarker.position, speed * timeline.deltaTime);
            }
        }
    }
}
