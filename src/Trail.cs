using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CnControls;
public class Trail : BaseBehaviour
{
    public bool shadow;
	public float spawnTime;
	void Start () {
		StartCoroutine(Spawn());
	}
	IEnumerator Spawn () {
        while (true)
        {
			// Waits on this object's own timeline, so the spawn interval stretches when its time
			// slows.
			yield return time.WaitForSeconds (spawnTime);
            // Each clone copies every component of this object, including this Trail, so the
            // copies' scripts and colliders are switched off below or they would act as second
            // players and spawn copies of their own. A copy stays at the scene root: under this
            // object, every later copy would copy the earlier ones with it.
            GameObject copy = Instantiate(gameObject);
            copy.GetComponent<SpriteRenderer>().sortingOrder = 1;
            // Color takes 0..1 channels; 255 is clamped to full white, and 0.15 alpha gives the
            // faint ghost look.
            copy.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0.15f);
            copy.GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().enabled = false;
            copy.GetComponent<UnityStandardAssets._2D.Platformer2DUserControl>().enabled = false;
            copy.GetComponent<CircleCollider2D>().enabled = false;
            copy.GetComponent<BoxCollider2D>().enabled = false;
            copy.GetComponent<timeYpr>().enabled = false;
            copy.GetComponent<Chronos.Timeline>().enabled = false;
            copy.GetComponent<Animator>().enabled = false;
            copy.GetComponent<Trail>().enabled = false;
            copy.GetComponent<Rigidbody2D>().isKinematic = true;
            copy.GetComponent<Chronos.CustomRecorder>().enabled = false;
            // Each ghost lasts 0.2 seconds, so with spawnTime of 0.05 about four are on screen at
            // once.
            Destroy(copy, 0.2f);
        }   
    }
    // Update is called once per frame
    void Update()
    {
        // Tracks the same "Shift" button that timeYpr uses to start and stop rewinding.
        if (CnInputManager.GetButtonDown("Shift"))
        {
            shadow = true;
        }
        if (CnInputManager.GetButtonUp("Shift"))
        {
            shadow = false;
        }
    }
}
