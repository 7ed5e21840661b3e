using UnityEngine;

public class AdInterval : MonoBehaviour
{
    public const float INTERVAL = 15f;

    private enum AdServer
    {
        ADMOB = 0,
        MERLIMADS = 1
    }

    public BannerLoader SolreniaAds = null;
    private AdServer adServer = AdServer.MERLIMADS;

    private float nextAd = 0;

    //Singletone
    private static AdInterval _instance = null;

    public static AdInterval instance
    {
        get
        {
            if (_instance == null)
            {
                // Stays null when no AdInterval exists in the loaded scenes.
                _instance = FindObjectOfType<AdInterval>();
            }

            return _instance;
        }
    }

    #region MonoBehaviour methods

    /// <summary>
    /// Unity's default method, triggered before any Start method
    /// </summary>
    private void Awake()
    {
        // Singletone way to save this on all scenes
        // If no instance, we set this as instance and save it on all scenes
        if (_instance == null)
        {
            _instance = this;
            // Keeps this object across scene loads, and later copies destroy themselves in the
            // branch below.
            DontDestroyOnLoad(this);
        }
        // If theres an instance aleady and its different, we kill this one
        else if (this != _instance)
        {
            GameObject.Destroy(gameObject);
        }
    }

    // <summary>
    /// Unity's default method, use for update or runtime operations
    /// </summary>
    private void Update()
    {
        // Time.time counts seconds from startup and nextAd starts at 0, so the first frame already
        // switches server and runs a cycle.
        if (Time.time > nextAd)
        {
            // The server flips before the check. Starting at MERLIMADS means the first cycle takes
            // the ADMOB branch, and the two then alternate every INTERVAL seconds.
            ChangeAdServer();
            if (adServer == AdServer.MERLIMADS)
            {
                // Activating an inactive banner counts as showing it, so ShowSolreniaAds is called
                // only once the banner is already active.
                if (!SolreniaAds.gameObject.activeInHierarchy)
                {
                    SolreniaAds.gameObject.SetActive(true);
                }
                else
                {
                    SolreniaAds.ShowSolreniaAds();
                }
                nextAd = Time.time + INTERVAL;
            }
            else
            {
                SolreniaAds.HideSolreniaAds();
                nextAd = Time.time + INTERVAL;
            }
        }
    }

    #endregion

    #region Methods
    private void ChangeAdServer()
    {
        if (adServer == AdServer.MERLIMADS)
        {
            adServer = AdServer.ADMOB;
        }
        else
        {
            adServer = AdServer.MERLIMADS;
        }
    }

    #endregion
}
