/*
 * A lever the player toggles with Z while standing in its trigger. Update mirrors sost into the
 * Animator bool of the same name every frame. The AudioSource component is enabled on press and
 * disabled on release. knopkaUP reads sost to pick which marker its platform moves toward.
 */
using UnityEngine;
using CnControls;
using Chronos;

public class laver : MonoBehaviour {


    public bool sost;
    public bool voshol;
    public GameObject leversound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



        if (sost)
        {
            GetComponent<Animator>().SetBool("sost", true);
        }
        if (!sost)
        {
            GetComponent<Animator>().SetBool("sost", false);
        }





        if (voshol)
        {
            if (CnInputManager.GetButtonDown("Z"))
            {
                // voshol gates the toggle, so Z flips the lever only while the player is inside.
                sost = !sost;
                gameObject.GetComponent<AudioSource>().enabled = true;
                //аудиоклип
            }
            if (CnInputManager.GetButtonUp("Z"))
            {
                gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }

	}

    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.tag == "Player")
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
