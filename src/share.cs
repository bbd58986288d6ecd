/*
 * Captures the screen once rendering has finished and saves it as a PNG in the app's persistent
 * data folder. Outside the editor, it then sends that file with a text message through an Android
 * ACTION_SEND intent started from the current Unity activity. ShareMe is the entry point, and it
 * runs ShareScreenshot as a coroutine because the capture has to wait for WaitForEndOfFrame.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Chronos;


public class share : MonoBehaviour {

    public void ShareMe()
    {
        StartCoroutine(ShareScreenshot());
    }

    public IEnumerator ShareScreenshot()
    {
        string shareText = "Правда не ложь?" + "\n";
        string gameLink = "Скачай игру на андроид, узнай 100 невероятных фактов!!! " + '\n' + "https://play.google.com/store/apps/details?id=com.ZalvaRexStudios.Pravda";
        string subject = "Правда не ложь";
      
        
        // wait for graphics to render
        yield return new WaitForEndOfFrame();
        
        // create the texture
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // put buffer into texture
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        
        // convert texture to PNG
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // The texture is destroyed as soon as its PNG bytes exist, so repeated shares do not each
        // keep a screen-sized texture alive.
        Destroy(screenTexture);
        
        // save our image
        string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        // The file name is the local time to the second, so two shares within the same second
        // write to the same file.
        System.IO.File.WriteAllBytes(destination, dataToSave);

        // In the editor the screenshot is still written, but none of the Android calls run.
        if(!Application.isEditor)
        {
            //block of code for sharing the screenshot on Android
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            // This later setType call replaces text/plain, so the intent carries image/jpeg.
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
    }

}
