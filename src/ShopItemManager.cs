/*
 * An empty component that adds no fields or behaviour to its object.
 */
using UnityEngine;

public class ShopItemManager : MonoBehaviour {
}
