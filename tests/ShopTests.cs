/*
 * Checks the shop through GoogleIAB's test hooks: prices put in GoogleIAB.prices show on the
 * cards, unpaid purchases fail and change nothing, and PayNextPurchaseForTest lets one purchase
 * through so its effects on the shop, PlayerPrefs, shields and ads can be seen.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	[Fact]
	public void TheShopShowsStorePricesRefusesUnpaidPurchasesScrollsAndSnapsAndGoesBack ()
	{
		// Only item 1 is given a store price; item 4 shows $0.99 without one.
		GoogleIAB.prices ["retrowars_1extrashield"] = "$1.99";
		Run ("wait 1", "tap 400 240");
		string shop = Run ("click ShoppingCardButton", "show");
		Assert.Contains ("buttons: ShopBackButton, BuyButton1, BuyButton4\n", shop);
		Assert.Contains ("text Price1 \"$1.99\"", shop);
		Assert.Contains ("text Price4 \"$0.99\"", shop);
		Run ("click BuyButton1", "click BuyButton4");
		Assert.True (Logged ("purchaseFailedEvent: payment declined for retrowars_1bonusshield"));
		Assert.False (PlayerPrefs.HasKey ("retrowars_1extrashield"));
		// A declined purchase leaves the shop's screen exactly as it was.
		Assert.Equal (shop, Show ());

		Transform list = Find ("ShopMenu").transform;
		// While dragging, the list follows the finger (95, then 100); 1.1 s after release it
		// settles at 130 or 75.
		Run ("drag 400 100 400 300");
		Assert.Equal (95f, list.position.y, 3);
		Run ("wait 1.1");
		Assert.Equal (130f, list.position.y, 3);
		Run ("drag 400 300 400 0");
		Assert.Equal (100f, list.position.y, 3);
		Run ("wait 1.1");
		Assert.Equal (75f, list.position.y, 3);

		Assert.Contains ("buttons: StartButton", Run ("click ShopBackButton", "show"));
		Run ("click StartButton", "wait 2.1");
		// The Shop button on the game-over menu also opens the shop, without a pause menu.
		LoseLastShield ();
		Assert.Contains ("buttons: ShopBackButton", Run ("click ShopButton", "show"));
		Assert.False (Find ("PauseMenu"));
	}

	[Fact]
	public void APaidPurchaseMarksTheItemOffersTheNextTierTurnsAdsOffAndAddsShieldsToTheFirstWave ()
	{
		Run ("wait 1", "tap 400 240", "click ShoppingCardButton");
		GoogleIAB.PayNextPurchaseForTest ();
		string shop = Run ("click BuyButton1", "show");
		Assert.Contains ("text Equipped1 \"purchased\"", shop);
		// Item 1 is marked purchased and its buy button gives way to item 2's.
		Assert.Contains ("buttons: ShopBackButton, BuyButton2, BuyButton4\n", shop);
		Assert.Equal (1, PlayerPrefs.GetInt ("retrowars_1extrashield"));
		Assert.True (Logged ("audio: purchase"));
		Run ("click ShopBackButton", "click StartButton", "wait 2.1");
		Assert.Equal (7, Manager.lives);
		Assert.Contains ("line Shields \"SHIELDS 7\"", Show ());
		Run ("click PauseButton");
		Assert.True (Logged ("ChartBoost: ads are off, no interstitial"));
	}
}
