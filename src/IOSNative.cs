using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;

public class IOSNative : MonoBehaviour
{
    private static IOSNative _instance;

    public GameObject Toast, Alert;

    public Text lbl_toast, lbl_alert;

    private bool suiche;

    public static IOSNative instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // If we don't currently have a game control...
        if (_instance == null)
        {
            // ...set this one to be it...
            _instance = this;
            // ...and make it persistent across scenes.
            DontDestroyOnLoad(this);
        }
        // Otherwise, if we do, kill this thing...
        else if (this != _instance)
            Destroy(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The toast's visibility is reapplied every frame from this flag, so setting Toast active
        // elsewhere is undone next frame.
        if(suiche)
        {
            Toast.SetActive(true);
        }
        else
        {
            Toast.SetActive(false);
        }

    }


    public void ActivarAlertIOS(string text)
    {
        lbl_alert.text = text;
        // Nothing here hides the alert again; the game must close it.
        Alert.SetActive(true);
    }


    public void ActivarToasIOS(string text)
    {
        lbl_toast.text = text;
        suiche = true;
        StopAllCoroutines();
        StartCoroutine(tiempotoast(1.5f));
    }

    IEnumerator tiempotoast(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        suiche = false;
    }
}
