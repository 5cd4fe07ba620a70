/*
 * Holds the shop data for one food ingredient and fills in its upgrade costs and sale prices from
 * a fixed table. The constructor stores the ids, icon path and name, then asks
 * GamePublic.getUpgradeFor for the ingredient's current upgrade level. It passes the
 * FOOD_INGREDIENT key and the ingredient id as a string. It then calls getFoodCoinPrice, which
 * picks the values by ingredient id (1 to 7) and upgrade level (0 to 4). Any other id or level
 * leaves the price fields unchanged, so a new object keeps them at 0.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class ObjectFood {

	public int idTad;
	public int idIngredient;
	public string iconPath;
	public string nameIngredient;
	/// <summary>
	/// Set only in the constructor, and the price fields are not recomputed on their own: after
	/// changing this level, call getFoodCoinPrice again to bring them in line.
	/// </summary>
	public int idUpgrade;
	public int priceCoinToUpgrade;
	public int priceGemToUpgrade;
	public int xpGain;
	public int currentPrice;
	public int upgradePrice;
	public int ingredientPrice;

	public ObjectFood(int idTad, int idIngredient, string iconPath, string nameIngredient){
		this.idTad = idTad;
		this.idIngredient = idIngredient;
		this.iconPath = iconPath;
		this.nameIngredient = nameIngredient;
		// This must run before getFoodCoinPrice, because the inner switch reads idUpgrade;
		// reversing the two lines would always look up level 0 values (the field default).
		this.idUpgrade = GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, idIngredient.ToString());
		getFoodCoinPrice ();
	}

	/// <summary>
	/// The outer switch selects the ingredient and the inner switch selects its upgrade level; each
	/// matched branch assigns all six price fields. In every branch, ingredientPrice equals
	/// currentPrice. For example, ingredient 1 at level 2 gives 1500 coins and 2 gems to upgrade, 3
	/// xp, a price of 5 and 6 after the next upgrade.
	/// </summary>
	public void getFoodCoinPrice(){
		switch (this.idIngredient){
		case 1:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 300;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 3;
				// currentPrice is the sale price now and upgradePrice the price after the next
				// upgrade; across levels 0 to 3 each is one above the level before, for example 3
				// and 4, then 4 and 5.
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 700;
				priceGemToUpgrade = 1;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 1500;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			// Level 4 repeats the level 3 values in every ingredient, so upgradePrice stays 7 at
			// the top level even though no further price is defined.
			case 4:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			break;
		// Ingredients 2 and 5 share the same table from level 1 upward: 800, 1700, then 3500
		// coins. They differ only at level 0, where the upgrade costs 400 coins here and 500 for
		// ingredient 5.
		case 2:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 400;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 3;
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 800;
				priceGemToUpgrade = 1;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 1700;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 4:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			break;
		// Ingredient 3 uses exactly the same values as ingredient 6: 400, 700, 1500 and 3500 coins
		// to upgrade.
		case 3:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 400;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 3;
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 700;
				priceGemToUpgrade = 1;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 1500;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 4:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			break;
		// Ingredient 4 is the costliest table. It charges 600, 1000, 2000 and 4500 coins and 0, 2,
		// 3 and 7 gems, and it gives more xp than the others (2, 3, 5 and 8). Its sale prices
		// still follow the shared 3 to 7 ladder.
		case 4:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 600;
				priceGemToUpgrade = 0;
				xpGain = 2;
				ingredientPrice = 3;
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 1000;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 2000;
				priceGemToUpgrade = 3;
				xpGain = 5;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 4500;
				priceGemToUpgrade = 7;
				xpGain = 8;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 4:
				priceCoinToUpgrade = 4500;
				priceGemToUpgrade = 7;
				xpGain = 8;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			break;
		case 5:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 500;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 3;
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 800;
				priceGemToUpgrade = 1;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 1700;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 4:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			break;
		case 6:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 400;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 3;
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 700;
				priceGemToUpgrade = 1;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 1500;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 4:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			break;
		// Ingredient 7 matches ingredient 1 except at level 0, where the upgrade costs 500 coins
		// instead of 300.
		case 7:
			switch (idUpgrade) {
			case 0:
				priceCoinToUpgrade = 500;
				priceGemToUpgrade = 0;
				xpGain = 1;
				ingredientPrice = 3;
				currentPrice = 3;
				upgradePrice = 4;
				break;
			case 1:
				priceCoinToUpgrade = 700;
				priceGemToUpgrade = 1;
				xpGain = 2;
				ingredientPrice = 4;
				currentPrice = 4;
				upgradePrice = 5;
				break;
			case 2:
				priceCoinToUpgrade = 1500;
				priceGemToUpgrade = 2;
				xpGain = 3;
				ingredientPrice = 5;
				currentPrice = 5;
				upgradePrice = 6;
				break;
			case 3:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			case 4:
				priceCoinToUpgrade = 3500;
				priceGemToUpgrade = 4;
				xpGain = 5;
				ingredientPrice = 6;
				currentPrice = 6;
				upgradePrice = 7;
				break;
			}
			// An id outside 1 to 7 matches no case and reaches this point without assigning
			// anything.
			break;
		}
	}
}
