/*
 * Shows an indicator for each collected pickup and removes the pickup. Tags Iteam1, Iteam2 and
 * Iteam3 map to pic[0], pic[1] and pic[2], so pic needs at least three entries.
 */
using UnityEngine;

public class Iteam : MonoBehaviour {

    public GameObject[] pic;
    public bool sost1 = false;

    private AudioSource SoundFX;

    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Iteam1")
        {

            pic[0].SetActive(true);
            Destroy(col.gameObject);
        }
        else
        if (col.tag == "Iteam2")
        {
            pic[1].SetActive(true);
            Destroy(col.gameObject);
        }
        else
        if (col.tag == "Iteam3")
        {
            pic[2].SetActive(true);
            Destroy(col.gameObject);
        }
    }
}
