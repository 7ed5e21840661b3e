/*
 * On Start, a coroutine asks the device location service for one fix and reports progress or
 * failure in the status text. It then posts the latitude and longitude as form fields to a web
 * endpoint and shows the reply, or its error, in the location text. Once the service has been
 * started, each exit path stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class GetLocation : MonoBehaviour
{

    public Text status;
    public Text location;

    private void Start()
    {
        RequestLocation();
    }

    public void RequestLocation()
    {
        StartCoroutine(IERequestLocation());
    }

    private IEnumerator IERequestLocation()
    {
        status.text = "Requesting...";
        if (!Input.location.isEnabledByUser)
        {
            status.text = "Service not available";
            yield break;
        }

        Input.location.Start();
        // Polls once a second, for at most 20 seconds, while the service is still initializing.
        int maxWait = 20;
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }

        // After the twentieth wait maxWait is 0 whatever the status then is, so a fix that arrives
        // in that last second still shows "Timed out".
        if (maxWait < 1)
        {
            status.text = "Timed out";
            Input.location.Stop();
            yield break;
        }

        if (Input.location.status == LocationServiceStatus.Failed)
        {
            status.text = "Unable to determine device location";
            Input.location.Stop();
            yield break;
        }
        else
        {
            status.text = "Location: " + Input.location.lastData.latitude + " , " + Input.location.lastData.longitude;
            // The coordinates are read before Stop. The upload coroutine goes on by itself, so
            // Stop runs without waiting for the server reply.
            StartCoroutine(IEGetLocation(Input.location.lastData.latitude.ToString(), Input.location.lastData.longitude.ToString()));
            Input.location.Stop();
        }
    }

    private IEnumerator IEGetLocation(string lat, string lng)
    {
        WWWForm form = new WWWForm();
        form.AddField("latitude", lat);
        form.AddField("longitude", lng);

        WWW www = new WWW("https://promo.solrenia.network/api/getlocation.php", form);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            location.text = www.text;
        }
        else
        {
            location.text = "Error: " + www.error;
        }
    }
}
