/*
 * Walks the car shop from the main menu: browsing with Next, buying the second car, failing to buy
 * a dearer one, and going back. It checks the prices, stats, coins and which buttons can be used.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	static bool Interactable(string name)
	{
		return Shown(name).GetComponent<Button>().interactable;
	}

	[Fact]
	public void CarShopBrowsesBuysAndSelectsCars()
	{
		Start("PlayerName=Alice", "Coins=20000");
		Run("click MainSceneController.OnPlay", "wait 2", "wait 1");
		Assert.False(Interactable("BtnPre"));
		Run("click Shop.Next", "wait 3");
		Assert.Equal("10000", TextOf("CS_BuyText"));
		Assert.Equal("200", TextOf("CarTopSpeedText"));
		Assert.Equal("Muscle car", TextOf("CS_Sportscar"));
		// A top speed of 200 fills the bar to 0.2.
		Assert.Equal(0.2f, Shown("CarTopSpeedLoadingBar").GetComponent<Image>().fillAmount, 3);
		Assert.True(Interactable("BtnPre"));

		Run("click Shop.BuyCarFunc");
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
		// Buying takes 10000 of the 20000 coins and sets Car02 to 0. The shop then offers Play
		// instead of Buy.
		Assert.Equal(0, PlayerPrefs.GetInt("Car02"));
		Assert.True(Shown("CS_PlayObj").activeSelf);
		Assert.False(Shown("CS_BuyBtn").activeSelf);

		Run("click Shop.Next", "click Shop.Next", "click Shop.Next", "click Shop.BuyCarFunc");
		Assert.False(Interactable("BtnNext"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
		Assert.True(Shown("NotEnoughCoinsScreen").activeSelf);
		Run("click FirstScene.AllScreenCloseFunc NotEnoughCoinsScreen");
		Assert.False(Shown("NotEnoughCoinsScreen").activeSelf);

		Assert.Contains("scene 1 MainScreen", Run("click Shop.OnClick_BackBtn", "wait 2"));
		Assert.Contains("scene 3 LevelScene", Run("click MainSceneController.OnPlay", "wait 2", "click Shop.ONSelect_Car", "wait 2"));
	}
}
