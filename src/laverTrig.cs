/*
 * Keeps voshol true while the player is inside this trigger and flips sost each time a
 * laverTrig-tagged object enters. An exit never flips sost back, so each entry counts once.
 */
using UnityEngine;
using Chronos;
using CnControls;
public class laverTrig : MonoBehaviour
{
    public bool sost;
    public bool voshol;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
    }
    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "laverTrig")
        {
            sost = !sost;
        }
        if (obj.tag == "Player")
        {
            voshol = true;
        }
    }
    void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.tag == "Player")
        {
            voshol = false;
        }
    }
}
