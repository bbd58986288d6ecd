using UnityEngine;
using Chronos;
using CnControls;
/// <summary>
/// Holds no fields and does nothing each frame.
/// </summary>
public class laverSwitch : MonoBehaviour
{
    

    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
    }
}
