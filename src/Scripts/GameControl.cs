using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class GameControl : MonoBehaviour
{
    public jumpPoint[] JumpPoints;
    public int GameType;
	public int currentJP =0;
	public bool restarted = false;
	public static bool Sfx;
	public string[] JPNames;

    public static String userName = "Noname";

    public virtual void Awake()
    {

        DontDestroyOnLoad(transform.gameObject);
    }
    
    public virtual void Start()
    {
        LoadDATA();
        StartCoroutine(InternetScoresLoad());
    }
    
    public virtual void SaveDATA()
    {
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
        if (PlayerPrefs.HasKey("PlayerData"))
        {
            var i = 0;
            string PTJ = null;
            PTJ = PlayerPrefs.GetString("PlayerData");
            var PYas = PTJ.Split("#"[0]);
            i = 0;

            JumpPoints[i].idcode = PYas[0];

            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[1]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[2]);
            i = 1;

            JumpPoints[i].idcode = PYas[3];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[4]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[5]);
            JumpPoints[i].ringPaths[2].ringCleared = int.Parse(PYas[6]);
            i = 2;

            JumpPoints[i].idcode = PYas[7];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[8]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[9]);
            i = 3;

            JumpPoints[i].idcode = PYas[10];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[11]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[12]);
            i = 4;

            JumpPoints[i].idcode = PYas[13];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[14]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[15]);
            i = 5;

            JumpPoints[i].idcode = PYas[16];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[17]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[18]);
            i = 6;

            JumpPoints[i].idcode = PYas[19];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[20]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[21]);
            i = 7;

            JumpPoints[i].idcode = PYas[22];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[23]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[24]);
            i = 8;

            JumpPoints[i].idcode = PYas[25];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[26]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[27]);
            i = 9;

            JumpPoints[i].idcode = PYas[28];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[29]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[30]);
            i = 10;

            JumpPoints[i].idcode = PYas[31];
            i = 11;

            JumpPoints[i].idcode = PYas[32];
            i = 12;

            JumpPoints[i].idcode = PYas[33];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[34]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[35]);
            i = 13;

            JumpPoints[i].idcode = PYas[36];
            JumpPoints[i].ringPaths[0].ringCleared = int.Parse(PYas[37]);
            JumpPoints[i].ringPaths[1].ringCleared = int.Parse(PYas[38]);
            i = 14;

            JumpPoints[i].idcode = PYas[39];
        }
    }
    
    public virtual IEnumerator InternetScoresLoad()
    {
        WWWForm form = new WWWForm();

        form.AddField("Down", "YOUR_DOWNLOAD_KEY");

        WWW download = new WWW("http://www.scores-host.example/dareup/MPX.php", form);

        yield return download;

        if (!string.IsNullOrEmpty(download.error))
        {
            print("Error submitting data...");
            yield break;
        }

        string userInfo = download.text;

        string[] priorityCache = userInfo.Split("#"[0]);

        {
            var i = 0;

            JumpPoints[i].idcode = priorityCache[1];
            JPNames[i] = priorityCache[0];

            i = 1;
            JumpPoints[i].idcode = priorityCache[3];
            JPNames[i] = priorityCache[2];

            i = 2;
            JumpPoints[i].idcode = priorityCache[5];
            JPNames[i] = priorityCache[4];

            i = 3;
            JumpPoints[i].idcode = priorityCache[7];
            JPNames[i] = priorityCache[6];

            i = 4;
            JumpPoints[i].idcode = priorityCache[9];
            JPNames[i] = priorityCache[8];

            i = 5;
            JumpPoints[i].idcode = priorityCache[11];
            JPNames[i] = priorityCache[10];

            i = 6;
            JumpPoints[i].idcode = priorityCache[13];
            JPNames[i] = priorityCache[12];

            i = 7;
            JumpPoints[i].idcode = priorityCache[15];
            JPNames[i] = priorityCache[14];

            i = 8;
            JumpPoints[i].idcode = priorityCache[17];
            JPNames[i] = priorityCache[16];

            i = 9;
            JumpPoints[i].idcode = priorityCache[19];
            JPNames[i] = priorityCache[18];

            i = 10;
            JumpPoints[i].idcode = priorityCache[21];
            JPNames[i] = priorityCache[20];

            i = 11;
            JumpPoints[i].idcode = priorityCache[23];
            JPNames[i] = priorityCache[22];

            i = 12;
            JumpPoints[i].idcode = priorityCache[25];
            JPNames[i] = priorityCache[24];

            i = 13;
            JumpPoints[i].idcode = priorityCache[27];
            JPNames[i] = priorityCache[26];

            i = 14;
            JumpPoints[i].idcode = priorityCache[29];
            JPNames[i] = priorityCache[28];
        }
    }

    public virtual IEnumerator InternetScoresSave(string a,string b)
    {       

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

        print(download.text);
    }
}
