// Stand-in for the Transition package: the fade is not drawn here; the scene loads once the
// fade's duration of unscaled time has passed.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Transition
{
    public static void LoadLevel(string scene, float duration, Color color)
    {
        Debug.Log("Transition: fading to " + color + " over " + duration + " s");
        new GameObject("Transition").AddComponent<MonoBehaviour>().StartCoroutine(Fade(scene, Time.unscaledTime + duration));
    }

    static IEnumerator Fade(string scene, float end)
    {
        while (Time.unscaledTime < end)
            yield return null;
        SceneManager.LoadScene(scene);
    }
}
