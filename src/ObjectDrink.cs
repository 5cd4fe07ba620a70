/// <summary>
/// Holds one ingredient's icon, name and ids, and fills in its price, upgrade cost and XP values
/// for its current upgrade level. The constructor stores its four arguments and gets the level from
/// GamePublic.getUpgradeFor, keyed by Constants.FOOD_INGREDIENT and the ingredient id as text. It
/// then calls getFoodCoinPrice, which looks the values up from a fixed table by ingredient id (1 to
/// 6) and level (0 to 4). Any other id or level matches no case, so a new object keeps zero in
/// every numeric field.
/// </summary>
public class ObjectDrink
{
	public int   idTad;
	public int   idIngredient;  
	public string iconPath;
	public string nameIngredient;

	/// <summary>
	/// Upgrade level that selects the inner switch case; only 0 to 4 are handled.
	/// </summary>
	public int   idUpgrade;
	public int upgradePrice;
	/// <summary>
	/// Set by the table with priceGemToUpgrade; for example, ingredient 1 at level 0 gets 300 coins
	/// and 0 gems.
	/// </summary>
	public int priceCoinToUpgrade;
	public int priceGemToUpgrade;
	public int xpGain;
	public int currentPrice;
	public int ingredientPrice;

	public ObjectDrink (int idTad, int idIngredient, string iconPath, string nameIngredient)
	{
		this.idTad = idTad;
		this.idIngredient = idIngredient;
		this.iconPath = iconPath;
		this.nameIngredient = nameIngredient;

		// This must run before getFoodCoinPrice, because the switch reads idUpgrade and would
		// otherwise see its default of 0.
		idUpgrade = GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, idIngredient.ToString ());

		// The constructor is the only caller shown, so if the level changes later, set idUpgrade
		// and call this again to refresh the prices.
		getFoodCoinPrice ();
	}

	/// <summary>
	/// Nested lookup: the outer switch picks the ingredient and the inner switch picks the level.
	/// There is no default branch, so an unmatched pair leaves every field as it was.
	/// </summary>
	public void getFoodCoinPrice ()
	{
		// At every level, currentPrice equals ingredientPrice and upgradePrice is one higher.
		// For example, level 1 gives 5 and 6.
		switch (idIngredient) {
		// Ingredient 1 is the only one whose level 1 coin cost is 900. Levels 0 and 1 need no
		// gems, and gems start at level 2.
		case 1:
			switch (idUpgrade) {
			case 0: 
				// 1 LV 4 INGR
				priceCoinToUpgrade = 300;
                priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 1: 
				// 2 LV 5 INGR
				priceCoinToUpgrade = 900;
                priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 2:
				// 3 LV 6 INGR
				priceCoinToUpgrade = 1700;
                priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 3:
				// 4 LV 7 INGR 
				priceCoinToUpgrade = 3500;
                priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			// For every ingredient, level 4 repeats level 3 exactly, so upgrading past 3 changes
			// no price or XP value.
			case 4:
				// 5
				priceCoinToUpgrade = 3500;
                priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			}
			break;
		// Ingredient 2 matches ingredient 1 except for coins at levels 0 and 1, which are 400 and
		// 700 instead of 300 and 900.
		case 2:
			switch (idUpgrade) {
			case 0: 
				// 1 LV 4 INGR
				priceCoinToUpgrade = 400;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 4;				
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 1: 
				// 2 LV 5 INGR
				priceCoinToUpgrade = 700;
				priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 5;	
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 2:
				// 3 LV 6 INGR
				priceCoinToUpgrade = 1700;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 3:
				// 4 LV 7 INGR 
				priceCoinToUpgrade = 3500;
                priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			case 4:
				// 5
				priceCoinToUpgrade = 3500;
                priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			}
			break;
		// Ingredient 3 differs from ingredient 1 only at level 1, which costs 800 coins instead of
		// 900.
		case 3:
			switch (idUpgrade) {
			case 0: 
				// 1 LV 4 INGR
				priceCoinToUpgrade = 300;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 1: 
				// 2 LV 5 INGR
				priceCoinToUpgrade = 800;
				priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 2:
				// 3 LV 6 INGR
				priceCoinToUpgrade = 1700;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 3:
				// 4 LV 7 INGR 
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			case 4:
				// 5
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			}
			break;
		// Ingredient 4 gives more XP at low levels (2, 3 and 5 for levels 0 to 2), while its
		// prices follow the shared 4 to 8 pattern.
		case 4:
			switch (idUpgrade) {
			case 0: 
				// 1 LV 4 INGR
				priceCoinToUpgrade = 400;
				priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 1: 
				// 2 LV 5 INGR
				priceCoinToUpgrade = 1000;
				priceGemToUpgrade = 0;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 2:
				// 3 LV 6 INGR
				priceCoinToUpgrade = 1700;
				priceGemToUpgrade = 2;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 3:
				// 4 LV 7 INGR 
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			case 4:
				// 5
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			}
			break;
		// Ingredient 5 has the highest level 0 coin cost of ingredients 1 to 5 (500). From level 2
		// on it matches the others.
		case 5:
			switch (idUpgrade) {
			case 0: 
				// 1 LV 4 INGR
				priceCoinToUpgrade = 500;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 1: 
				// 2 LV 5 INGR
				priceCoinToUpgrade = 1000;
				priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 2:
				// 3 LV 6 INGR
				priceCoinToUpgrade = 1700;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 3:
				// 4 LV 7 INGR 
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			case 4:
				// 5
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			}
			break;
		// Ingredient 6 is the costliest. Gems are required from level 1 (2, then 4 and 7), and
		// levels 3 and 4 cost 4500 coins and give 8 XP.
		case 6:
			switch (idUpgrade) {
			case 0: 
				// 1 LV 4 INGR
				priceCoinToUpgrade = 600;
				priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 1: 
				// 2 LV 5 INGR
				priceCoinToUpgrade = 1000;
				priceGemToUpgrade = 2;
				xpGain = 4;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 2:
				// 3 LV 6 INGR
				priceCoinToUpgrade = 2000;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 3:
				// 4 LV 7 INGR 
				priceCoinToUpgrade = 4500;
				priceGemToUpgrade = 7;
				xpGain = 8;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			case 4:
				// 5
				priceCoinToUpgrade = 4500;
				priceGemToUpgrade = 7;
				xpGain = 8;
				ingredientPrice = 7;
				currentPrice = 7;
				upgradePrice = 8;
				break;
			}
			break;
		}	
	}
}
