/*
 * On start, plays nombreVideo + ".mp4" full screen over black, cancelable by input, and then loads
 * the scene named escena.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class PlayVideoScript : MonoBehaviour {

    public string escena;
    public string nombreVideo;

    // Use this for initialization
    void Start()
    {
        Handheld.PlayFullScreenMovie(nombreVideo+".mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
        SceneManager.LoadScene(escena);
    }
}
