/*
 * Spins about z by angle times time.deltaTime each frame and keeps the object at its parent's
 * origin.
 */
using UnityEngine;


public class rotate : BaseBehaviour
{

    public float angle;

    void Update()
    {

        gameObject.transform.Rotate(0, 0, angle * time.deltaTime);

        gameObject.transform.localPosition = Vector3.zero;
    }

}
