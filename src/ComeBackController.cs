/*
 * Shows a come-back reward popup once per calendar day. On Start it loads the saved streak count
 * and last claim date, and destroys the popup if a claim was already recorded today. Otherwise it
 * resets the streak after a gap of more than one day or after seven days, marks each day cell,
 * then saves the incremented count and today's date. closeDialog then pays gems equal to that
 * count.
 */
using System;
using UnityEngine;

public class ComeBackController : MonoBehaviour {

	private int dayPlay;

	void Start () {
		dailyBonusCheck123 ();
	}

	void dailyBonusCheck123(){
		dayPlay = 0;
		DateTime lastDatePlayGame = new DateTime ();
		lastDatePlayGame = DateTime.FromOADate(0);
		// With no saved streak, the count stays 0 and the date stays far in the past, so the gap
		// check below resets the streak.
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=DailyBonus")) {
			dayPlay = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=DailyBonus");
			lastDatePlayGame = DateTime.FromOADate(ES2.Load<double>(GamePublic.sceneObjectFile + "?tag=DateBonus"));
		} 
		
		DateTime currentDate = DateTime.Now;
		
		if (lastDatePlayGame.Day == currentDate.Day && lastDatePlayGame.Month == currentDate.Month && lastDatePlayGame.Year == currentDate.Year) {
			// Already claimed today: the popup closes unpaid.
			Destroy(gameObject);
		} else {
			// need to update
			//if new day is 2 or more apart from  last day of game play --> reset back to day 1.
			if ((currentDate.Date - lastDatePlayGame.Date).TotalDays > 1) {
				dayPlay = 0;
			}
			
			// This wraps the week, so a saved count of 7 starts again at day 1.
			if(dayPlay >= 7){
				dayPlay = 0;
			}
			
			foreach (Transform child in gameObject.transform) {
				if (child.gameObject.tag == "CellComeBack") {
					// The day number is the last character of the cell name, for example "Cell3"
					// gives 3, so each cell name must end in one digit.
					int currentDay = int.Parse(child.gameObject.name.Substring(child.name.Length - 1));
					
					Debug.Log("forrrr:" + dayPlay + "   " + child.gameObject.tag + "==" + dayPlay  + "=="  + currentDay);
					
					CellCBManager cell = child.gameObject.GetComponent<CellCBManager>();
					
					bool state = false;
					// With dayPlay 2, cells 1 to 3 get state true and cell 4 gets isToday.
					if(currentDay - 1 <= dayPlay)
						state = true;
					
					bool isToday = false;
					if(currentDay - 1 == dayPlay+1)
						isToday = true;
					
					cell.setActiveWithDay(state, currentDay, isToday);
				}
			}

			// The saved date makes later launches today take the destroy branch above.
			dayPlay ++;
			ES2.Save<int>(dayPlay, GamePublic.sceneObjectFile + "?tag=DailyBonus");
			ES2.Save<double>(currentDate.ToOADate(), GamePublic.sceneObjectFile + "?tag=DateBonus");
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the gem grant below still runs; on day 3 it
	/// pays 3 gems.
	/// </summary>
	public void closeDialog(){
		Destroy(gameObject);
		GamePublic.addGems (dayPlay);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
