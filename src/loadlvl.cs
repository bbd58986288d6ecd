using UnityEngine;
using CnControls;
using UnityEngine.SceneManagement;

/// <summary>
/// Debug level switch: "Q" loads the lvlp scene and "W" loads the lvln scene.
/// </summary>
public class loadlvl : MonoBehaviour {
    public string lvlp;
    public string lvln;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(CnInputManager.GetButtonDown("Q"))
        {
            // The scene name must be in the build settings or loading fails.
            SceneManager.LoadScene(lvlp);
        }
        if (CnInputManager.GetButtonDown("W"))
        {
            SceneManager.LoadScene(lvln);
        }
    }
}
