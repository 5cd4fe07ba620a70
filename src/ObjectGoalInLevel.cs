/// <summary>
/// Coin goals of one day: level is the city, day is 0 to 9.
/// </summary>
public class ObjectGoalInLevel {

	public int level;
	public int day;
	public int oneStar;
	public int twoStar;
	public int threeStar;

	public ObjectGoalInLevel(int level, int day, int oneStar, int twoStar, int threeStar) {
		this.level = level;
		this.day = day;
		this.oneStar = oneStar;
		this.twoStar = twoStar;
		this.threeStar = threeStar;
	}
}
