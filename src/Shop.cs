/*
 * Runs the shop screen: it lists six shield purchases in two kinds of three tiers each, starts
 * store purchases, and scrolls the panel vertically with a pan gesture. Awake creates the pan
 * recognizer, and OnEnable then subscribes it and calls LoadInventory. LoadInventory fills prices
 * from the store SKUs, writes each owned product to PlayerPrefs, and then sets each slot's label,
 * buy button and price from those keys. When a purchase completes, the same inventory pass runs
 * again to redraw the slots.
 */
using UnityEngine;
using Vectrosity;

public class Shop : MonoBehaviour
{
	/// <summary>
	/// Slots 0 to 2 are the extra shield tiers and slots 3 to 5 are the bonus shield tiers.
	/// equippedGO, buyButtons and buyAmounts are all read with the same index, so each needs at
	/// least six entries.
	/// </summary>
	public TextMesh[] equippedGO;
	public GameObject[] buyButtons;
	public TextMesh[] buyAmounts;



    public AudioClip sound;
    public InAppBilling inappBilling;

	private TKPanRecognizer recognizerPan;
	/// <summary>
	/// Vertical bounds for the panel's world position: Pan clamps to them and PanComplete snaps to
	/// one of them.
	/// </summary>
	private float minY = 75;
	private float maxY = 130;

	void Awake()
	{		
		// Created here so that OnEnable, which Unity calls after Awake, has a recognizer to
		// subscribe to.
		recognizerPan = new TKPanRecognizer();
	}


	// Item Purchased START
	void OnShopItem1()
	{
		// This only starts the store purchase; ownership is recorded later, when inventory is
		// reloaded, not here.
		GoogleIAB.purchaseProduct( Settings.InAppPurchases.retrowars_1extrashield.ToString() );

		GameLogger.AddMessage("item1");
	}

	void OnShopItem2()
	{
		GoogleIAB.purchaseProduct( Settings.InAppPurchases.retrowars_2extrashield.ToString() );

		GameLogger.AddMessage("item2");
	}

	void OnShopItem3()
	{
		GoogleIAB.purchaseProduct( Settings.InAppPurchases.retrowars_3extrashield.ToString() );

		GameLogger.AddMessage("item3");
	}

	void OnShopItem4()
	{
		GoogleIAB.purchaseProduct( Settings.InAppPurchases.retrowars_1bonusshield.ToString() );

		GameLogger.AddMessage("item4");
	}

	void OnShopItem5()
	{
		GoogleIAB.purchaseProduct( Settings.InAppPurchases.retrowars_2bonusshield.ToString() );

		GameLogger.AddMessage("item5");
	}

	void OnShopItem6()
	{
		GoogleIAB.purchaseProduct( Settings.InAppPurchases.retrowars_3bonusshield.ToString() );

		GameLogger.AddMessage("item6");
	}
	// Item Purchase END

	// Scroll Page START
	void Pan( TKPanRecognizer recognizer )
	{
		// to scroll only along the horizontal axis, change y to x	
		transform.position += new Vector3( 0, recognizer.deltaTranslation.y ) / 10;
		// The clamp is applied after the move: with y at 128 and a drag of 50, the step is 5,
		// giving 133, which is cut to 130.
		Vector3 tempPos = transform.position;
		tempPos.y = Mathf.Clamp( transform.position.y, minY, maxY );
		transform.position = tempPos;
	}
	
	void PanComplete( TKPanRecognizer recognizer )
	{
		// Snap the menu to the top or bottom depending on the pan direction.
		if (recognizer.deltaTranslation.y > 0) {
			// A positive drag snaps to maxY, and a zero or negative drag goes to minY; each tween
			// takes one second.
			iTween.MoveTo(gameObject, iTween.Hash("y", maxY, "time", 1f));
		} else {
			iTween.MoveTo(gameObject, iTween.Hash("y", minY, "time", 1f));
		}
	}
    // Scroll Page END

    private void LoadInventory()
    {
        // Without billing nothing below runs, so labels and buttons keep their scene state, even
        // for purchases already saved in PlayerPrefs.
        if (!inappBilling.billingSupported) return;


        SetPriceOfSkus();

        // Every owned product the store reports is written to PlayerPrefs, and no key is deleted
        // here, so ownership saved earlier stays even if it is absent from this list.
        var purchaseMade = inappBilling.GetPurchases();

        foreach (var purchase in purchaseMade)
        {
            SavePurchaseToPlayerPrefs(purchase.productId);
        }

        //Extra Shield 1
        //EQUIPPED 1
        if (PlayerPrefs.HasKey("retrowars_1extrashield"))
        {
            equippedGO[0].text = "purchased";
            buyButtons[0].SetActive(false);
            buyAmounts[0].gameObject.SetActive(false);
            //EQUIPPED 2
            equippedGO[1].text = string.Empty;
            buyButtons[1].SetActive(true);
            buyAmounts[1].gameObject.SetActive(true);
        }

        //Extra Shield 2
        //EQUIPPED 2
        if (PlayerPrefs.HasKey("retrowars_2extrashield"))
        {
            equippedGO[1].text = "purchased";
            buyButtons[1].SetActive(false);
            buyAmounts[1].gameObject.SetActive(false);
            //EQUIPPED 3
            equippedGO[2].text = string.Empty;
            buyButtons[2].SetActive(true);
            buyAmounts[2].gameObject.SetActive(true);
        }

        //Extra Shield 3
        //EQUIPPED 3
        if (PlayerPrefs.HasKey("retrowars_3extrashield"))
        {
            equippedGO[2].text = "purchased";
            buyButtons[2].SetActive(false);
            buyAmounts[2].gameObject.SetActive(false);
        }

        //Bonus Shield 1
        //EQUIPPED 1
        if (PlayerPrefs.HasKey("retrowars_1bonusshield"))
        {
            equippedGO[3].text = "purchased";
            buyButtons[3].SetActive(false);
            buyAmounts[3].gameObject.SetActive(false);
            //EQUIPPED 2
            equippedGO[4].text = string.Empty;
            buyButtons[4].SetActive(true);
            buyAmounts[4].gameObject.SetActive(true);
        }

        //Bonus Shield 2
        //EQUIPPED 2
        if (PlayerPrefs.HasKey("retrowars_2bonusshield"))
        {
            equippedGO[4].text = "purchased";
            buyButtons[4].SetActive(false);
            buyAmounts[4].gameObject.SetActive(false);
            //EQUIPPED 3
            equippedGO[5].text = string.Empty;
            buyButtons[5].SetActive(true);
            buyAmounts[5].gameObject.SetActive(true);
        }

        //Bonus Shield 3
        //EQUIPPED 3
        if (PlayerPrefs.HasKey("retrowars_3bonusshield"))
        {
            equippedGO[5].text = "purchased";
            buyButtons[5].SetActive(false);
            buyAmounts[5].gameObject.SetActive(false);
        }
    }

	void OnEnable()
	{
		// listen for events on our recognizers
		recognizerPan.gestureRecognizedEvent += Pan;
		recognizerPan.gestureCompleteEvent += PanComplete;

		// add the recognizers to the TouchKit manager
		TouchKit.addGestureRecognizer( recognizerPan );

        // This runs on every enable, so prices and ownership are refreshed each time the shop
        // opens.
        LoadInventory();
        // Find returns null when no active object has this name, and the chained call would then
        // throw.
        GameObject.Find("VectorCam").GetComponent<Camera>().enabled = false;
	}
	
	void OnDisable()
	{
		// stop listening for events on our recognizers
		recognizerPan.gestureRecognizedEvent -= Pan;
		recognizerPan.gestureCompleteEvent -= PanComplete;

		// remove the recognizers from being tracked
		TouchKit.removeAllGestureRecognizers();
	}	

    private void SetPriceOfSkus()
    {
        var skus = inappBilling.GetSkus();

        foreach (var sku in skus)
        {
            // Matches by the enum member's name; SKUs with other ids are skipped, and the price
            // string is shown exactly as the store gives it.
            if (sku.productId == Settings.InAppPurchases.retrowars_1extrashield.ToString())
            {
                buyAmounts[0].text = sku.price;
            }
            else if (sku.productId == Settings.InAppPurchases.retrowars_2extrashield.ToString())
            {
                buyAmounts[1].text = sku.price;
            }
            else if (sku.productId == Settings.InAppPurchases.retrowars_3extrashield.ToString())
            {
                buyAmounts[2].text = sku.price;
            }
            else if (sku.productId == Settings.InAppPurchases.retrowars_1bonusshield.ToString())
            {
                buyAmounts[3].text = sku.price;
            }
            else if (sku.productId == Settings.InAppPurchases.retrowars_2bonusshield.ToString())
            {
                buyAmounts[4].text = sku.price;
            }
            else if (sku.productId == Settings.InAppPurchases.retrowars_3bonusshield.ToString())
            {
                buyAmounts[5].text = sku.price;
            }
        }
    }

	private void SavePurchaseToPlayerPrefs(string productId)
	{
		// Stores 1 under a key equal to the product id; LoadInventory only checks that the key
		// exists, and unknown ids write nothing.
		if (productId == "retrowars_1extrashield")
		{
			PlayerPrefs.SetInt("retrowars_1extrashield", 1);
		}
		else if (productId == "retrowars_2extrashield")
		{
			PlayerPrefs.SetInt("retrowars_2extrashield", 1);
		}
		else if (productId == "retrowars_3extrashield")
		{
			PlayerPrefs.SetInt("retrowars_3extrashield", 1);
		}
		else if (productId == "retrowars_1bonusshield")
		{
			PlayerPrefs.SetInt("retrowars_1bonusshield", 1);
		}
		else if (productId == "retrowars_2bonusshield")
		{
			PlayerPrefs.SetInt("retrowars_2bonusshield", 1);
		}
		else if (productId == "retrowars_3bonusshield")
		{
			PlayerPrefs.SetInt("retrowars_3bonusshield", 1);
		}

	}

    private void OnPurchaseComplete(GooglePurchase purchase)
    {
        
        // After ads are turned off and the sound plays, LoadInventory redraws the slots so the
        // bought tier shows as purchased and the next tier becomes buyable.
        ChartBoost.TurnOffAds();
        audio.PlayOneShot(sound);
        LoadInventory();
    }
}
