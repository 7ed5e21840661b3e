using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in the static Level, which must be set before this object is enabled.
/// </summary>
public class LondingLevel : MonoBehaviour
{

    // The name of the level to load
    public static string Level;

    // The progress of loading this frame. Updated by the coroutine
    private int loadProgress = 0;

    // Use this for initialization
    void OnEnable()
    {
        // Start our subroutine to load the next level
        StartCoroutine(DisplayLoadingScreen());
    }

    //// Our subroutine to display the loading screen / how we load the next level
    IEnumerator DisplayLoadingScreen()
    {
        // Start the loading operation as an async operation
        AsyncOperation async = SceneManager.LoadSceneAsync(Level);

        // While the level is loading, update our progress bar
        while (!async.isDone)
        {
            // Percent from 0 to 100, truncated, so a progress of 0.899 gives 89.
            loadProgress = (int)(async.progress * 100);

            // Yield to the loading scene to give it time to render and update the GUI based on the progress
            yield return null;
        }
    }
}
