/*
 * Keeps the player's progress for each jump point and the jump point names across scenes, and
 * syncs them with local storage and a remote server. Start first restores progress from
 * PlayerPrefs. It then starts a download that overwrites each jump point's idcode and fills
 * JPNames once the request succeeds. SaveDATA and LoadDATA share one '#'-separated layout with
 * fixed positions, so they must change together, and both assume JumpPoints has at least 15
 * entries with the ring-path counts used below. InternetScoresSave posts one pair of values plus
 * the user name, and the menu scripts reach this component through the object tagged
 * pointsControl.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Order matters: SaveDATA, LoadDATA and both server routines address entries 0 to 14 by fixed
    /// position.
    /// </summary>
    public jumpPoint[] JumpPoints;
    /// <summary>
    /// Set by the main menu: 0 for its first play item, 1 for its second.
    /// </summary>
    public int GameType;
	public int currentJP =0;
	public bool restarted = false;
	/// <summary>
	/// Static so the menu scripts can read and toggle it without a reference; the options screen
	/// copies it into its own AudioSource's mute flag.
	/// </summary>
	public static bool Sfx;
	/// <summary>
	/// Filled by InternetScoresLoad from the even-numbered reply fields, so it needs at least 15
	/// slots.
	/// </summary>
	public string[] JPNames;

    /// <summary>
    /// Passed through MyGame.write and sent as SNAME when saving scores.
    /// </summary>
    public static String userName = "Noname";

    public virtual void Awake()
    {

        // Keeps this object and its values alive across Application.LoadLevel calls; the menu
        // scripts fall back to scene 0 when they cannot find it.
        DontDestroyOnLoad(transform.gameObject);
    }
    
    public virtual void Start()
    {
        // Loading runs before the download starts, so a successful download replaces the stored
        // idcodes; if it fails, the stored values stay.
        LoadDATA();
        StartCoroutine(InternetScoresLoad());
    }
    
    public virtual void SaveDATA()
    {
        // Builds 40 fields, each ended by '#'. Point 1 stores three ring paths, points 0, 2-9, 12
        // and 13 store two, and points 10, 11 and 14 store only their idcode. Each ringCleared is
        // written as text that LoadDATA reads back with int.Parse.
        var DATA = "";
        int i;
        i = 0;

        DATA += (JumpPoints[i].idcode + "#");

        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 1;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[2].ringCleared.ToString() + "#";
        i = 2;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 3;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 4;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 5;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 6;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 7;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 8;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 9;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 10;

        DATA += (JumpPoints[i].idcode + "#");
        i = 11;

        DATA += (JumpPoints[i].idcode + "#");
        i = 12;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 13;

        DATA += (JumpPoints[i].idcode + "#");
        DATA += JumpPoints[i].ringPaths[0].ringCleared.ToString() + "#";
        DATA += JumpPoints[i].ringPaths[1].ringCleared.ToString() + "#";
        i = 14;

        DATA += (JumpPoints[i].idcode + "#");

        PlayerPrefs.SetString("PlayerData", DATA);
    }
    
    public virtual void LoadDATA()
    {
        // Without a saved key, the values set in the Inspector are left as they are.
        if (PlayerPrefs.HasKey("PlayerData"))
        {
            var i = 0;
            string data = PlayerPrefs.GetString("PlayerData");
            // "#"[0] is the char '#'. Because every field ends with '#', the split adds an empty
            // last element (index 40), which is ignored. Too few fields throws
            // IndexOutOfRangeException, and a non-numeric ring field throws FormatException;
            // either leaves earlier entries already overwritten.
            var fields = data.Split("#"[0]);
            i = 0;

            // Indices follow SaveDATA's layout: 0-2 for point 0 and 3-6 for point 1. Points 2-9
            // take three each, through 30. Single idcodes sit at 31 and 32, points 12 and 13 use
            // 33-38, and point 14 uses 39.
            JumpPoints[i].idcode = fields[0];

            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[1]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[2]);
            i = 1;

            JumpPoints[i].idcode = fields[3];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[4]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[5]);
            JumpPoints[i].ringPaths[2].ringCleared = int.Parse(fields[6]);
            i = 2;

            JumpPoints[i].idcode = fields[7];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[8]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[9]);
            i = 3;

            JumpPoints[i].idcode = fields[10];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[11]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[12]);
            i = 4;

            JumpPoints[i].idcode = fields[13];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[14]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[15]);
            i = 5;

            JumpPoints[i].idcode = fields[16];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[17]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[18]);
            i = 6;

            JumpPoints[i].idcode = fields[19];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[20]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[21]);
            i = 7;

            JumpPoints[i].idcode = fields[22];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[23]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[24]);
            i = 8;

            JumpPoints[i].idcode = fields[25];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[26]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[27]);
            i = 9;

            JumpPoints[i].idcode = fields[28];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[29]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[30]);
            i = 10;

            JumpPoints[i].idcode = fields[31];
            i = 11;

            JumpPoints[i].idcode = fields[32];
            i = 12;

            JumpPoints[i].idcode = fields[33];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[34]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[35]);
            i = 13;

            JumpPoints[i].idcode = fields[36];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(fields[37]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(fields[38]);
            i = 14;

            JumpPoints[i].idcode = fields[39];
        }
    }
    
    public virtual IEnumerator InternetScoresLoad()
    {
        // Posts one form field and expects a '#'-separated reply of name/idcode pairs for jump
        // points 0 to 14.
        WWWForm form = new WWWForm();

        form.AddField("Down", "YOUR_DOWNLOAD_KEY");

        WWW download = new WWW("http://www.scores-host.example/dareup/MPX.php", form);

        // Yielding the WWW suspends the coroutine until the request finishes, so the reply is read
        // only after it arrives.
        yield return download;

        // On any request error the coroutine stops before touching JumpPoints or JPNames.
        if (!string.IsNullOrEmpty(download.error))
        {
            print("Error submitting data...");
            yield break;
        }

        string userInfo = download.text;

        // Pairs are read by position: for point i, scores[2i] becomes JPNames[i] and scores[2i+1]
        // its idcode, so point 3 takes scores[6] and scores[7]. A reply with fewer than 30 fields
        // throws IndexOutOfRangeException partway through.
        string[] scores = userInfo.Split("#"[0]);

        {
            var i = 0;

            JumpPoints[i].idcode = scores[1];
            JPNames[i] = scores[0];

            i = 1;
            JumpPoints[i].idcode = scores[3];
            JPNames[i] = scores[2];

            i = 2;
            JumpPoints[i].idcode = scores[5];
            JPNames[i] = scores[4];

            i = 3;
            JumpPoints[i].idcode = scores[7];
            JPNames[i] = scores[6];

            i = 4;
            JumpPoints[i].idcode = scores[9];
            JPNames[i] = scores[8];

            i = 5;
            JumpPoints[i].idcode = scores[11];
            JPNames[i] = scores[10];

            i = 6;
            JumpPoints[i].idcode = scores[13];
            JPNames[i] = scores[12];

            i = 7;
            JumpPoints[i].idcode = scores[15];
            JPNames[i] = scores[14];

            i = 8;
            JumpPoints[i].idcode = scores[17];
            JPNames[i] = scores[16];

            i = 9;
            JumpPoints[i].idcode = scores[19];
            JPNames[i] = scores[18];

            i = 10;
            JumpPoints[i].idcode = scores[21];
            JPNames[i] = scores[20];

            i = 11;
            JumpPoints[i].idcode = scores[23];
            JPNames[i] = scores[22];

            i = 12;
            JumpPoints[i].idcode = scores[25];
            JPNames[i] = scores[24];

            i = 13;
            JumpPoints[i].idcode = scores[27];
            JPNames[i] = scores[26];

            i = 14;
            JumpPoints[i].idcode = scores[29];
            JPNames[i] = scores[28];
        }
    }

    public virtual IEnumerator InternetScoresSave(string a,string b)
    {       

        // Must be run with StartCoroutine; calling it directly only creates the iterator and sends
        // nothing.
        WWWForm form = new WWWForm();

        form.AddField("IDFORCE", a);
        form.AddField("SFORCE", b);
        form.AddField("SNAME", MyGame.write(userName));

        WWW download = new WWW("http://www.scores-host.example/dareup/MBX.php", form);

        yield return download;

        if (!string.IsNullOrEmpty(download.error))
        {
            print("Error submitting data...");
            yield break;
        }

        // The server's reply is only printed; nothing in this class reads it.
        print(download.text);
    }
}
