/*
 * Plain component holding a city's coin and gem prices, without logic.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class CityItemManager : MonoBehaviour {

	public bool isAvaiableCity;
	
	public string cityID;

	public int coinBuy;

	public int gemBuy;

	public Sprite saleSprite;
}
