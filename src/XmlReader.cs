/*
 * Fetches a settings XML at startup, keeps a copy under the persistent data path, reads tuning
 * values and star thresholds from it, then loads the next scene. A download whose root is not
 * GameData is ignored and any earlier GameData.xml is used instead; with no file at all, built-in
 * thresholds fill the same list.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System.Collections.Generic;

public class XmlReader : MonoBehaviour
{

	public string url = "https://files.example/gamedata.xml";

    XmlDocument downloaded_Doc = new XmlDocument { XmlResolver = null };
    XmlDocument local_Doc = new XmlDocument { XmlResolver = null };

    /// <summary>
    /// These defaults remain when no GameData.xml exists; otherwise Start overwrites both from the
    /// file.
    /// </summary>
    public static int spawnTimeDecreaseBY = 10;

	public static float timeIntervalAnimation = 7;

    void Awake()
    {

		// This replaces the inspector value, so development builds read the test config and
		// release builds the live one.
		if (Debug.isDebugBuild)
		{
			url = "http://game-config.example/cs_test/gamedata.xml";
		}
		else
		{
			url = "http://game-config.example/cs/gamedata.xml";
		}
	}

    IEnumerator Start()
    {
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			Debug.Log ("error");
		}
		else
		{
			File.WriteAllBytes(Application.persistentDataPath + "/GameData_new.xml", www.bytes);
			while (!File.Exists(Application.persistentDataPath + "/GameData_new.xml"))
			{
				yield return null;
			}

			// A body that is not the game data (a portal or error page) is skipped like a failed fetch.
			bool isXml = true;
			try { downloaded_Doc.Load(Application.persistentDataPath + "/GameData_new.xml"); }
			catch (XmlException) { isXml = false; }
			if (!isXml || downloaded_Doc.DocumentElement.Name != "GameData")
			{
				Debug.Log ("error");
			}
			else if (!PlayerPrefs.HasKey("GameData"))
			{
				// The key only marks that a first copy was saved; every later valid download also
				// overwrites GameData.xml.
				PlayerPrefs.SetInt("GameData",1);
				downloaded_Doc.Save (Application.persistentDataPath + "/GameData.xml");
				while (!File.Exists(Application.persistentDataPath + "/GameData.xml"))
				{
					yield return null;
				}
			}
			else
			{
				//Add new file only if it does not exist
				if(!File.Exists(Application.persistentDataPath+"/GameData.xml"))
				{
					downloaded_Doc.Save (Application.persistentDataPath + "/GameData.xml");
					while (!File.Exists(Application.persistentDataPath + "/GameData.xml"))
					{
						yield return null;
					}
				}
				downloaded_Doc.Save (Application.persistentDataPath + "/GameData.xml");
				while (!File.Exists(Application.persistentDataPath + "/GameData.xml"))
				{
					yield return null;
				}
			}
		}



		if(File.Exists(Application.persistentDataPath+"/GameData.xml"))
		{
			local_Doc.Load (Application.persistentDataPath + "/GameData.xml");
			spawnTimeDecreaseBY = int.Parse (local_Doc.GetElementsByTagName ("SpawnTimeDecreaseBY") [0].InnerText);
			// InvariantCulture makes "7.5" parse the same whatever decimal separator the device
			// locale uses.
			timeIntervalAnimation = float.Parse (local_Doc.GetElementsByTagName ("TimeIntervalBetweenNotificationAnimation") [0].InnerText, System.Globalization.CultureInfo.InvariantCulture);

			// 7 cities by 10 days gives 70 entries appended city by city, so entry
			// (city-1)*10+(day-1) belongs to that day, since Stars receives only the city number.
			// Each Day element's first three children are the one-, two- and three-star values in
			// that order.
			for (int i=1; i<=7; i++) {
				for (int j=1; j<=10; j++) {
                    XmlElement curElement = local_Doc.DocumentElement["LevelData"]["City" + i]["Day" + j];
                    int oneStar = int.Parse(curElement.ChildNodes[0].InnerText);
                    int twoStar = int.Parse(curElement.ChildNodes[1].InnerText);
                    int threeStar = int.Parse(curElement.ChildNodes[2].InnerText);
                    GamePublic.msSingleton.starsPerLevel.Add (new Stars(i, oneStar, twoStar, threeStar));
				}
			}
			// The temporary download is removed only when a kept file exists and all its values
			// parsed.
			File.Delete (Application.persistentDataPath + "/GameData_new.xml");
		} else {

			for (int i=1; i<=7; i++) {
				for (int j=1; j<=10; j++) {
                    // Thresholds grow with the day, so day 3 of any city needs 30, 60 and 90.
                    int oneStar = 10 * j;
                    int twoStar = 20 * j;
                    int threeStar = 30 * j;
					GamePublic.msSingleton.starsPerLevel.Add (new Stars(i,oneStar,twoStar,threeStar));
				}
			}
		}
		// This runs on every path, so the next scene loads even when the fetch failed.
		Application.LoadLevel(Application.loadedLevel + 1);
    }
}
