/*
 * Runs one dock slot that makes items on a timer. BuyItem queues orders up to a cap, and Update
 * counts each order down from GamePublic.itemBuy_time while filling the progress bar, then marks
 * one item ready. What the slot does depends on its GameObject name: DockItem1 and DockItem3 show
 * a drip object and switch the cup sprite between empty and full, while DockItem2, 4 and 5 only
 * set the progress bar. setDisableItem strips the slot so it ignores further buys and updates.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	/// <summary>
	/// numItem counts ready items. numOrderItem counts queued orders, including the one being
	/// timed.
	/// </summary>
	public int numItem;
	public bool isBuy;
	public int numOrderItem;
	public UIProgressBar progressBar;
	/// <summary>
	/// Seconds left on the current order. It counts down only while isBuy is true and numItem is 0.
	/// </summary>
	private float timeLeft;

	public bool isDisableItem;

	private GameObject coffeeDrop, cocaDrop;

	private string coffeeSprite ="coffe" , coffeeFullSprite= "coffefull";
	private string cocaSprite ="coca" , cocaFullSprite= "coca-full";

	void Start () {
		numItem = 0;
		numOrderItem = 0;
		isBuy = false;

		// This shared flag is also cleared each time the coffee or coca slot shows as empty.
		GamePublic.remove_drink_process_bar = false;

		switch(this.gameObject.name)
		{
			case "DockItem1":
				 // The first child's first child is the drip object. It stays hidden until an
				 // order starts counting.
				 coffeeDrop = this.gameObject.transform.GetChild(0).GetChild(0).gameObject;
				 coffeeDrop.SetActive(false);
				break;
			case "DockItem3":
				 cocaDrop = this.gameObject.transform.GetChild(0).GetChild(0).gameObject;
				 cocaDrop.SetActive(false);
				break;
		}


		updateNumitem (numItem);
		// A child named exactly "Progress Bar" must exist. setDisableItem spares that child so
		// this reference stays valid.
		progressBar =  this.gameObject.transform.FindChild("Progress Bar").gameObject.GetComponent<UIProgressBar>();

	}

	public void setDisableItem()
	{
		foreach(Transform child in this.gameObject.transform)
		{
			if (child.gameObject.name != "Progress Bar")
			{
				GameObject.Destroy(child.gameObject);
			}
		}
		isDisableItem = true;
	}

	/// <summary>
	/// The ready sound plays only for a positive count, so resetting to 0 makes no sound.
	/// </summary>
	public void updateNumitem(int num)
	{
		if (num > 0)
		{
			AudioClip sound = (AudioClip) Resources.Load("Sound/drink_ready", typeof(AudioClip));
			NGUITools.PlaySound (sound);
		}
		numItem = num;
		UILabel countLabel = this.gameObject.transform.FindChild("countLabel").gameObject.GetComponent<UILabel>();
		if (progressBar)
			countLabel.text = string.Empty;
	}

	public void BuyItem()
	{
		if(isDisableItem)
			return;

		// The cap is 3 ready and queued items together. For example, with 1 ready and 2 queued,
		// another buy is ignored.
		if(numItem + numOrderItem >= 3)
			return;
			
		numOrderItem++;

		// If a timer is already running, the extra order waits in numOrderItem and the running
		// timer is not restarted.
		if(!isBuy)
		{
			timeLeft = GamePublic.itemBuy_time;
			isBuy = true;
		}

	}

	// Update is called once per frame
	void Update () 
	{
		// setDisableItem destroyed the children that the label updates below read.
		if(isDisableItem)
			return;
        // Timing pauses while an item is ready. The next queued order starts counting only when
        // numItem drops back to 0.
        if (isBuy && numItem == 0)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				if (numItem == 0)
					updateNumitem (numItem + 1);

				isBuy = false;
				timeLeft = 0;

				// When an order finishes and more remain, the timer restarts. With two orders, the
				// first finishes, numOrderItem drops to 1 and the timer is reset, but it will not
				// count down until the ready item is taken.
				numOrderItem--;
				if(numOrderItem > 0)
				{
					timeLeft = GamePublic.itemBuy_time;	
					isBuy = true;
				}
			}
			else
			{
                switch (this.gameObject.name)
                {
                    case "DockItem1":
					if(coffeeDrop)
						coffeeDrop.SetActive(true);
                            break;
                    case "DockItem3":
					if(cocaDrop)
						cocaDrop.SetActive(true);
                            break;                        
                }

				// The bar shows the fraction of time used. With itemBuy_time 4 and 1 s left, it
				// shows 0.75.
				progressBar.value = (GamePublic.itemBuy_time - timeLeft)/GamePublic.itemBuy_time;
			}
		}
		else
		{	
			switch(this.gameObject.name)
			{
				case "DockItem1":
					// At level 0 the cup sprite and its overlays are left unchanged.
					if (GamePublic.current_level != 0)
					{
						// Child index 2 is the cup sprite. Its children 0 and 1 are the empty and
						// full overlays, and only one is shown at a time.
						GameObject cupSprite = this.gameObject.transform.GetChild(2).gameObject;
						if(numItem > 0)
						{
							coffeeDrop.SetActive(false);
							cupSprite.GetComponent<UISprite>().spriteName = coffeeFullSprite;
							cupSprite.transform.GetChild(0).gameObject.SetActive(false);
							cupSprite.transform.GetChild(1).gameObject.SetActive(true);
							
							progressBar.value = 1;
						}
						else
						{
							cupSprite.GetComponent<UISprite>().spriteName = coffeeSprite;
							cupSprite.transform.GetChild(1).gameObject.SetActive(false);
							cupSprite.transform.GetChild(0).gameObject.SetActive(true);
							GamePublic.remove_drink_process_bar = false;
							progressBar.value = 0;
						}
					}
					break;
				case "DockItem3":
					if (GamePublic.current_level != 0)
					{
						GameObject cupSprite = this.gameObject.transform.GetChild(2).gameObject;
						if(numItem > 0)
						{
							cocaDrop.SetActive(false);
							cupSprite.GetComponent<UISprite>().spriteName = cocaFullSprite;
							cupSprite.transform.GetChild(0).gameObject.SetActive(false);
							cupSprite.transform.GetChild(1).gameObject.SetActive(true);
							
							 progressBar.value = 1;
						}
						else
						{
							cupSprite.GetComponent<UISprite>().spriteName = cocaSprite;
							cupSprite.transform.GetChild(1).gameObject.SetActive(false);
							cupSprite.transform.GetChild(0).gameObject.SetActive(true);
							GamePublic.remove_drink_process_bar = false;
							progressBar.value = 0;
						}
					}
					break;
				case "DockItem2":
					if(numItem > 0)
					{
						progressBar.value = 1;
					}
					else
					{
						progressBar.value = 0;
					}
					break;
				case "DockItem4":
					if(numItem > 0)
					{
						progressBar.value = 1;
					}
					else
					{
						progressBar.value = 0;
					}
					break;
				case "DockItem5":
					if(numItem > 0)
					{
						progressBar.value = 1;
					}
					else
					{
						progressBar.value = 0;
					}
					break;
			}
		}
	}
		
}
