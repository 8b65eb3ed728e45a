/*
 * Loads the patience breakdown table once per run and copies it into the static GameplayConstants
 * arrays. The first instance survives scene loads, and later copies destroy themselves. Start
 * fetches the JSON from the remote address when the device reports connectivity and falls back to
 * the bundled PatienceBreakdown resource on a request error or when offline. Both paths end in
 * ParseData.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class PatienceBreakReader : MonoBehaviour
{
    /// <summary>
    /// Holds the surviving instance, and each new copy is compared against it in Awake.
    /// </summary>
    private static PatienceBreakReader instance;
    public JSONNode data;

    private string dataJSON;

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Reachability only says that a network exists, so LoadOnline still handles a failed
        // request.
        if (Application.internetReachability != NetworkReachability.NotReachable)
            StartCoroutine(LoadOnline());
        else
            LoadOffline();
    }

    IEnumerator LoadOnline()
    {
        string URL = RALVENIXGameConstants.FT_PatienceBreak;
        WWW www = new WWW(URL);
        yield return www;

        if (www.error == null)
        {
            dataJSON = www.text;
            Debug.Log("Patience GOING ONLINE!!!");
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
            // This is the same bundled text asset that LoadOffline reads, so both failure cases
            // parse identical data.
            TextAsset res = (TextAsset)Resources.Load("PatienceBreakdown", typeof(TextAsset));
            dataJSON = res.text;
        }

        // dataJSON is set on both branches, so parsing always has text to work on.
        data = JSON.Parse(dataJSON);
        ParseData();
    }

    void LoadOffline()
    {
        TextAsset res = (TextAsset)Resources.Load("PatienceBreakdown");
        dataJSON = res.text;

        data = JSON.Parse(dataJSON);
        ParseData();
    }

    void ParseData()
    {
        // JSON keys count sets from 1 while the arrays count from 0: set0Item1 is filled from
        // set1Item1, set1Item1 from set2Item1, and so on up to set5.
        for (int i = 0; i < GameplayConstants.set0Item1.Length; i++)
        {
            // Each loop copies as many values as the target array already holds, so the array
            // sizes in GameplayConstants, not the JSON, decide how many entries are read.
            GameplayConstants.set0Item1[i] = data["set1Item1"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set0Item2.Length; i++)
        {
            GameplayConstants.set0Item2[i] = data["set1Item2"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set0Item3.Length; i++)
        {
            GameplayConstants.set0Item3[i] = data["set1Item3"][i].AsFloat;
        }


        for (int i = 0; i < GameplayConstants.set1Item1.Length; i++)
        {
            GameplayConstants.set1Item1[i] = data["set2Item1"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set1Item2.Length; i++)
        {
            GameplayConstants.set1Item2[i] = data["set2Item2"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set1Item3.Length; i++)
        {
            GameplayConstants.set1Item3[i] = data["set2Item3"][i].AsFloat;
        }


        for (int i = 0; i < GameplayConstants.set2Item1.Length; i++)
        {
            GameplayConstants.set2Item1[i] = data["set3Item1"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set2Item2.Length; i++)
        {
            GameplayConstants.set2Item2[i] = data["set3Item2"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set2Item3.Length; i++)
        {
            GameplayConstants.set2Item3[i] = data["set3Item3"][i].AsFloat;
        }


        for (int i = 0; i < GameplayConstants.set3Item1.Length; i++)
        {
            GameplayConstants.set3Item1[i] = data["set4Item1"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set3Item2.Length; i++)
        {
            GameplayConstants.set3Item2[i] = data["set4Item2"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set3Item3.Length; i++)
        {
            GameplayConstants.set3Item3[i] = data["set4Item3"][i].AsFloat;
        }


        for (int i = 0; i < GameplayConstants.set4Item1.Length; i++)
        {
            GameplayConstants.set4Item1[i] = data["set5Item1"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set4Item2.Length; i++)
        {
            GameplayConstants.set4Item2[i] = data["set5Item2"][i].AsFloat;
        }

        for (int i = 0; i < GameplayConstants.set4Item3.Length; i++)
        {
            GameplayConstants.set4Item3[i] = data["set5Item3"][i].AsFloat;
        }

        // Requires set4Item3 to hold at least three entries; the label says SET 5 because it
        // follows the JSON key numbering.
        Debug.Log("SET 5 ITEM 3: " + GameplayConstants.set4Item3[2]);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
