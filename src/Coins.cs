/*
 * Counts pickups tagged Iteam1, Iteam2 or Iteam3 that touch this object. Every frame it turns that
 * count into star flags for the current level, and it marks the level completed on contact with a
 * portal.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

    public int collectCoins;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
       // Stars are cumulative, so a count of 2 sets star_1 and star_2. A count of 0 or above 3
       // matches no branch and writes nothing.
       if (collectCoins == 3)
       {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
       }

       else
       if (collectCoins == 2)
       {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
        }

       else
       if (collectCoins == 1)
       {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Iteam1")
        {
            collectCoins = collectCoins + 1;
        }
        else
        if (col.tag == "Iteam2")
        {
            collectCoins = collectCoins + 1;
        }
        else
        if (col.tag == "Iteam3")
        {
            collectCoins = collectCoins + 1;
        }


        // This is checked separately from the pickup tags, so a portal marks completion whatever
        // the coin count is.
        if (col.tag == "portal")
        {
            MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        }
    }
}
