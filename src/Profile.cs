/*
 * Keeps player statistics in PlayerPrefs behind static properties and tracks play time with one
 * persistent instance. Each frame adds that frame's duration to a counter, and every 20 seconds
 * UpdateTime moves the whole seconds into TimeSpent and resets the counter. The first Profile
 * survives scene loads and later ones destroy themselves, so time is counted only once.
 */
using UnityEngine;
using Prime31;

public class Profile : MonoBehaviour
{

    public static Profile profile;

    private float timeSinceGameStarted;

    private void Awake()
    {
        if (profile == null)
        {
            DontDestroyOnLoad(gameObject);
            profile = this;
        }
        else if (profile != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // The first call comes after 20 seconds and then every 20 seconds; the method is looked up
        // by name, so the string must match UpdateTime.
        InvokeRepeating("UpdateTime", 20.0f, 20.0f);
    }

    // Update is called once per frame
    void Update()
    {
        timeSinceGameStarted += Time.deltaTime;
    }

    public static string UserName
    {
        // Reads fall back to "Player" when no name has been stored.
        get { return PlayerPrefs.GetString("UserName", "Player"); }
        set
        {
            PlayerPrefs.SetString("UserName", value);
            // Saving on every set writes the value to disk at once rather than at quit;
            // TotalCustomersServed and MarketProfits skip this step.
            PlayerPrefs.Save();
        }
    }

    public void UpdateDistance(int value)
    {
        // Goes through the property, so the new total is stored and saved immediately.
        DistanceTravelled += value;
    }

    public static int DistanceTravelled
    {
        get { return PlayerPrefs.GetInt("distance", 0); }
        set
        {
            PlayerPrefs.SetInt("distance", value);
            PlayerPrefs.Save();
        }
    }

    public static int WinCount
    {
        get { return PlayerPrefs.GetInt("win", 0); }
        set
        {
            PlayerPrefs.SetInt("win", value);
            PlayerPrefs.Save();
        }
    }

    public static int LoseCount
    {
        get { return PlayerPrefs.GetInt("lose", 0); }
        set
        {
            PlayerPrefs.SetInt("lose", value);
            PlayerPrefs.Save();
        }
    }

    public static int TimeSpent
    {
        get { return PlayerPrefs.GetInt("TimeSpent", 0); }
        set
        {
            PlayerPrefs.SetInt("TimeSpent", value);
            PlayerPrefs.Save();
        }
    }

    public static int CarsOwned
    {
        get { return PlayerPrefs.GetInt("CarsOwned", 0); }
        set
        {
            PlayerPrefs.SetInt("CarsOwned", value);
            PlayerPrefs.Save();
        }
    }

    public static int SignalsBroken
    {
        get { return PlayerPrefs.GetInt("SignalsBroken", 0); }
        set
        {
            PlayerPrefs.SetInt("SignalsBroken", value);
            PlayerPrefs.Save();
        }
    }

    public static int Crashes
    {
        get { return PlayerPrefs.GetInt("Crashes", 0); }
        set
        {
            PlayerPrefs.SetInt("Crashes", value);
            PlayerPrefs.Save();
        }
    }

    public static int RevivesUsed
    {
        get { return PlayerPrefs.GetInt("RevivesUsed", 0); }
        set
        {
            PlayerPrefs.SetInt("RevivesUsed", value);
            PlayerPrefs.Save();
        }
    }

    private void UpdateTime()
    {
        UpdateTimeSpent(timeSinceGameStarted);
        // The cast drops the fraction: 20.7 seconds adds 20 to TimeSpent, and the 0.7 is lost with
        // the reset.
        timeSinceGameStarted = 0;
    }

    public int UpdateTimeSpent(float value)
    {
        TimeSpent += (int)value;
        return TimeSpent;
    }
    public static float WinPercent()
    {
        // Float division avoids integer truncation: 30 wins give 30 / 75 * 100 = 40.
        float value = WinCount / 75.0f * 100;
        return value;
    }

    public static int TotalCustomersServed
    {
        get { return PlayerPrefs.GetInt("TotalCustomersServed", 0); }
        set { PlayerPrefs.SetInt("TotalCustomersServed", value); }
    }

    public static int TrucksOwned
    {
        get
        {
            int owned = 0;
            // Counts the first four entries of CarProperties._instance.Cars, which must therefore
            // hold at least four cars.
            for (int i = 0; i < 4; i++)
            {
                if (CarProperties._instance.Cars[i]._IsCarUnlocked)
                {
                    owned = owned + 1;
                }
            }
            return owned;
        }
    }

    public static int MarketProfits
    {
        get { return PlayerPrefs.GetInt("MarketProfits", 0); }
        set { PlayerPrefs.SetInt("MarketProfits", value); }
    }

}
