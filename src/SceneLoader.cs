/*
 * Loads the scene named by scene through Transition.LoadLevel, fading for duration seconds in
 * color, on a Player-tagged trigger or a direct call. If vklrekl is false and a Unity ad is ready,
 * the ad is shown first.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SceneLoader : MonoBehaviour
{

    public bool vklrekl = false;
    public string scene = "<Insert scene name>";
    public float duration = 1f;
    public Color color = Color.black;  

    protected void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_GAME_ID", false);
        }
        else
        {
            Debug.Log("ddd");
        }
    }

    public void PerformTransition()
    {
        if (!vklrekl)
        {
            if (Advertisement.IsReady())
            {                
                Advertisement.Show();               
            }  
        }                       
        // The load runs whether or not an ad was shown.
        Transition.LoadLevel(scene, duration, color);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            PerformTransition();
        }
    }
}
