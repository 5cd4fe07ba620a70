/*
 * Shows one day cell of a daily reward strip: the day number, the gem count with singular wording
 * for day 1, and textures loaded from Resources for reached, next and locked days.
 */
using UnityEngine;

public class CellCBManager : MonoBehaviour {
	public UILabel daylabel;
	public UILabel daygems;
	public UITexture typeTexture;
	public GameObject lockTexture;
	public GameObject tomorrowTexture;
	
	void Start () {
	}

	public void setActiveWithDay(bool isActive, int day, bool isTomorrow) {
		UITexture background = gameObject.GetComponent<UITexture>();
		daylabel.text = "DAY "+day;
		
		if(day == 1)
			daygems.text = day+" GEM";
		else
			daygems.text = day+" GEMS";

		if (isActive) {
			background.mainTexture = Resources.Load("ComeBack/Background_on") as Texture;
            typeTexture.mainTexture = Resources.Load("ComeBack/icon-tick", typeof(Texture)) as Texture;

			lockTexture.SetActive(false);
			tomorrowTexture.SetActive(false);
		} else {
			if (isTomorrow) {
				background.mainTexture = Resources.Load("ComeBack/Background_off") as Texture;
				// Icons are picked by day minus one, so day 3 uses ComeBack/gem2 when it is the
				// next day and ComeBack/gems2-off otherwise.
				typeTexture.mainTexture = Resources.Load("ComeBack/gem"+(day-1), typeof(Texture)) as Texture;
				lockTexture.SetActive(true);
				tomorrowTexture.SetActive(true);
			} else {
				background.mainTexture = Resources.Load("ComeBack/Background_off") as Texture;
				typeTexture.mainTexture = Resources.Load("ComeBack/gems"+(day-1)+"-off", typeof(Texture)) as Texture;
				lockTexture.SetActive(true);
				tomorrowTexture.SetActive(false);	
			}
			typeTexture.MakePixelPerfect();
		}

	}

	void Update () {
	}
}
