using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	void OpenShop()
	{
		Boot();
		Tap( "ShopButton" );
		PlayerCommands.Wait( 0.2f );
		Assert.True( Shown( "ShopNonAdDialog" ) );
	}

	// job 6: the shop shows the store price or "Purchased"; close button and back key close it
	[Fact]
	public void ShopShowsPriceOrPurchasedAndClosesByButtonAndBackKey()
	{
		OpenShop();
		Assert.Equal( "$0.99", Text( "PriceText" ) );
		Tap( "ShopCloseButton" );
		PlayerCommands.Wait( 0.1f );
		Assert.False( Shown( "ShopNonAdDialog" ) || Shown( "ShopBackground" ) );
		AdManager.Instance.NotAvailableAd();
		Tap( "ShopButton" );
		Assert.Equal( "Purchased", Text( "PriceText" ) );
		PlayerCommands.Key( KeyCode.Escape );
		PlayerCommands.Wait( 0.2f );
		Assert.False( Shown( "ShopNonAdDialog" ) || Shown( "ShopBackground" ) || Shown( "Message" ) );
	}

	// job 7: an unpaid purchase fails; a purchase the store reports turns ads off
	[Fact]
	public void BuyFailsUnpaidAndSucceedsOnceOwned()
	{
		OpenShop();
		Tap( "BuyButton" );
		Assert.Equal( "Purchase failed", Text( "Message" ) );
		Assert.True( AdManager.gsAvailableAdFlg );
		Tap( "DialogButton0" );
		GoogleIAB.MarkOwned( SceneBuilder.PRODUCT_ID );
		Tap( "BuyButton" );
		Assert.Contains( "successful", Text( "Message" ) );
		Assert.Equal( "Purchased", Text( "PriceText" ) );
		Assert.False( AdManager.gsAvailableAdFlg );
		EngineHost.Quit();
		Boot();
		Assert.False( AdManager.gsAvailableAdFlg );
		AdManager.Instance.ShowBanner( AdManager.BANNER_POS.TOP, true );
		AdManager.Instance.ShowTextPopUp();
		Assert.False( Printed( "shown" ) );
	}

	// job 8: a restore with nothing owned fails; an owned product turns ads off
	[Fact]
	public void RestoreFailsWithNothingOwnedAndSucceedsOnceOwned()
	{
		OpenShop();
		Tap( "RestoreButton" );
		Assert.Contains( "Unable to", Text( "Message" ) );
		Assert.True( AdManager.gsAvailableAdFlg );
		Tap( "DialogButton0" );
		GoogleIAB.MarkOwned( SceneBuilder.PRODUCT_ID );
		Tap( "RestoreButton" );
		Assert.Contains( "restored purchase", Text( "Message" ) );
		Assert.Equal( "Purchased", Text( "PriceText" ) );
		Assert.False( AdManager.gsAvailableAdFlg );
	}

	// job 9: the agreement in Japanese; its close returns to the shop dialog
	[Fact]
	public void TermsOfUseShowsTheJapaneseAgreementAndClosesBackToTheShop()
	{
		Boot( SystemLanguage.Japanese );
		Tap( "ShopButton" );
		Tap( "TermsOfUseButton" );
		Assert.StartsWith( "第1条（利用規約について）", Text( "TermsText" ) );
		Assert.False( Shown( "ShopNonAdDialog" ) );
		Tap( "TermsCloseButton" );
		Assert.False( Shown( "TermsText" ) );
		Assert.True( Shown( "ShopNonAdDialog" ) && Shown( "ShopBackground" ) );
	}
}
