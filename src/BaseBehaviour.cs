using UnityEngine;
using Chronos;

/// <summary>
/// Base for scripts that run on their object's own time: time is the object's Chronos timeline.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
    public Timeline time
    {
        get { return GetComponent<Timeline>(); }
    }
}
