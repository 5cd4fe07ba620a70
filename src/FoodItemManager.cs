/*
 * Treats the children of its GameObject as a stack of items. removeItem hides the first active
 * child and remembers it so reActiveItem can restore just that one. Activity is tested with
 * activeInHierarchy, so while the parent is inactive no child counts as available.
 */
using UnityEngine;

public class FoodItemManager : MonoBehaviour {

    public GameObject lastRemoveItem;
    public bool isActive = false;
    public string closeSpriteName;

    void Start() {
        isActive = true;
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the loop can still enumerate every child.
    /// </summary>
    public void disableActive() {
        isActive = false;

        foreach (Transform p in this.gameObject.transform) {
            Destroy(p.gameObject);
        }
    }

    public void reActiveItem() {
        // Only the most recent removal is kept. An item destroyed by disableActive fails this
        // check and is skipped.
        if (lastRemoveItem) {
            lastRemoveItem.SetActive(true);
        }
    }

    public bool isAvailableItem() {
        foreach (Transform p in this.gameObject.transform) {
            if (p.gameObject.activeInHierarchy) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false when no child is active.
    /// </summary>
    public bool removeItem() {
        Debug.Log("remove ITEM");
        foreach (Transform p in this.gameObject.transform) {
            if (p.gameObject.activeInHierarchy) {
                Debug.Log("RR 1234");
                p.gameObject.SetActive(false);
                lastRemoveItem = p.gameObject;
                return true;
            }
        }
        return false;
    }

    public void activeAllItem() {
        foreach (Transform p in this.gameObject.transform) {
            p.gameObject.SetActive(true);
        }
    }

    public void removeAllItem() {
        foreach (Transform p in this.gameObject.transform) {
            Debug.Log("Removed item:" + p.name);
            p.gameObject.SetActive(false);
        }
    }

    public int getActiveChildCount() {
        int count = 0;

        foreach (Transform p in this.gameObject.transform) {
            if (p.gameObject.activeInHierarchy) {
                count++;
            }
        }

        return count;
    }

    void Update() {

    }
}
