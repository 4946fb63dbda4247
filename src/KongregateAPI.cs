using UnityEngine;


/// <summary>
/// Bridge to the Kongregate page script. User details are filled in only after the page calls back.
/// </summary>
public class KongregateAPI : MonoBehaviour
{
    // A static reference to ensure only one instance exists.
    public static KongregateAPI Instance { get; private set; }


    // These properties are only set once Connected is true.
    public static System.Boolean Connected { get; private set; }

    public static System.Int32 UserId { get; private set; }
    public static System.String Username { get; private set; }
    public static System.String GameAuthToken { get; private set; }
    
    
    //--------------------
    // Unity Messages
    //--------------------
    
    void Start()
    {
        // Check whether or not an instance of this object already exists.
        if (Instance == null)
        {
            // If not, ensure this is the only instance.
            Instance = this;
            // Only the first instance to start connects. Later copies do nothing here.
            Connect();
        }
    }

    
    //--------------------
    // Methods
    //--------------------

    public void Connect()
    {
        Connect(this);
    }

    public static void Connect(KongregateAPI APIInstance)
    {
        // Check to see if they've sent a KongregateAPI instance.
        if (APIInstance == null)
        {
            Debug.LogWarning("Attempting to connect with a null KongregateAPI instance.");
            return;
        }

        // Check whether or not an instance of this object already exists.
        if (Instance == null)
        {
            Instance = APIInstance;
        }


        // Check to see if we are already connected.
        if (!Connected)
        {
            // Application.ExternalEval() is the same thing as using JavaScript.Eval() in UnityScript.
            Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined') {kongregateUnitySupport.initAPI('" + Instance.gameObject.name + "', 'OnKongregateAPILoaded');}"); // Kongregate only lets you connect once, so this will only work the first time.
        }
        else
        {
            Debug.LogWarning("You are attempting to connect to Kongregate's API multiple times. You only need to connect once.");
        }
    }


    /// <summary>
    /// Before the callback sets Connected, stats are not sent. They are only logged as a warning
    /// and dropped.
    /// </summary>
    public static void Submit(System.String statisticName, System.Int32 value)
    {
        // Check to see if we're connected to the Kongregate API.
        if(Connected)
        {
            Application.ExternalCall("kongregate.stats.submit", statisticName, value);
        }
        else
        {
            Debug.LogWarning("You are attempting to submit a statistic without being connected to Kongregate's API. Connect first, then submit.");
        }
    }
    
    
    //--------------------
    // API Interface
    //--------------------

    // This should only be called from JavaScript running in the browser.
    void OnKongregateAPILoaded(System.String userInfoString)
    {
        if (!Connected)
        {
            Connected = true;
            // Expects "id|name|token". Fewer than three fields throws, and a non-numeric id makes
            // Convert.ToInt32 throw.
            System.String[] userInfoParams = userInfoString.Split('|');
            UserId = System.Convert.ToInt32(userInfoParams[0]);
            Username = userInfoParams[1];
            GameAuthToken = userInfoParams[2]; // Keep this a secret! Only used for extra server-side verification , which is unnecessary 99% of the time, but can be used to help prevent spoofing scores.
        }
    }
}
