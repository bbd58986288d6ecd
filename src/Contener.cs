/*
 * Each frame shows or hides persq and ui together according to sostq, so setting that flag
 * elsewhere is enough.
 */
using UnityEngine;

public class Contener : MonoBehaviour {

    public GameObject persq;
    public GameObject ui;
    public bool sostq = false;
    public bool sostw = false;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (sostq)
        {
            persq.SetActive(true);
            ui.SetActive(true);
        }
        if (!sostq)
        {
            persq.SetActive(false);
            ui.SetActive(false);
        }
	}
}
