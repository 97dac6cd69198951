using System.Linq;
using PeltaroServices;
using Prime31;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using UnityEngine;
using Xunit;

// The shop, the paywall and the version choice, reached from the room of a saved game; purchases go through the
// Android store path (PELTARO IAPManager, Alipay, the IAP verify server), where only a test's AddPaidDeal holds one.
public class ShopTest : Stage
{
    /// <summary>
    /// Store skus; prices, paid deals and the checks below are all keyed by them.
    /// </summary>
    const string FullGameSku = "IAP_FullGame";
    const string SkinSku = "IAP_Skin_Dark_Emeth";
    const string HatSku = "IAP_Hat_Emeth";

    // A saved game past the intro, continued from the menu into the room.
    void EnterRoom(params EnumGameProgress[] progress)
    {
        // Progress is added before SavedGame writes the save, so the booted scene reads it from
        // disk.
        SavedGame(save =>
        {
            foreach (var p in progress)
            {
                save.AddProgress(p);
            }
        });
        ContinueIntoTheRoom();
    }

    // The store holds a paid deal of that sku for this device's account of the verify server.
    static string HoldPurchase(string sku)
    {
        // Call after SavedGame, which sets up the device id the deal is filed under. Returns the
        // deal's id, which later requests carry.
        return PeltaroServer.AddPaidDeal(Singleton<SaveInfoManager>.Instance.DeviceId, sku);
    }

    static PlayerInfo Saved()
    {
        // Read from the save file, not memory, so the checks see what was actually written.
        return Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey);
    }

    static UIRootController UIRoot
    {
        get { return TSRootBehaviour<UIRootController>.Instance; }
    }

    [Fact]
    public void TheShopOpensFromTheRoomAndListsItsItemsWithPrices()
    {
        EnterRoom();
        // Set after the room is up but before the shop opens, since the price is read when the
        // shop is shown.
        IAP.StandInPrices[FullGameSku] = "$4.99";
        Play("tap iapBtn", "wait 1");
        string game = PlayerLoop.Show();
        Assert.Contains("shopPrefab(Clone)/titleText: Game", game);
        Assert.Contains("titleText: Full Game", game);
        Assert.Contains("showText: Unlock the whole journey to find Earth.", game);
        // The store's "$4.99" is shown with a USD prefix.
        Assert.Contains("btnBuyPrice: USD $4.99", game);
        Assert.DoesNotContain("Dark Coat", game);

        // every cosmetic the room can show, with its price
        Play("tap iconFashion", "wait 1");
        string fashion = PlayerLoop.Show();
        Assert.Contains("shopPrefab(Clone)/titleText: Fashion", fashion);
        foreach (string title in new[] { "Emeth's Antenna", "Emeth's Dark Coat", "Emeth's Rocket Hat", "Emeth's Robot Helmet",
            "Emeth's Robot Armor", "Lisa's Projector Crown", "Lisa's Stars", "The Dog" })
        {
            Assert.Contains("shopItemPrefab(Clone)/titleText: " + title + "\n", fashion);
        }
        // The eight cosmetics above, each with one line ending in its price.
        Assert.Equal(8, fashion.Split('\n').Count(line => line.EndsWith("btnBuyPrice: USD $0.99")));
        Assert.DoesNotContain("Full Game", fashion);

        Play("tap closeBtn", "wait 1");
        Assert.DoesNotContain("shopPrefab", PlayerLoop.Show());
        Assert.True(UIRoot.roomHUDCtrl.gameObject.activeInHierarchy);
    }

    [Fact]
    public void BuyOrdersAtTheStoresPriceEndsUnpaidAndGrantsNothing()
    {
        SavedGame(null);
        IAP.StandInPrices[FullGameSku] = "$4.99";
        ContinueIntoTheRoom();
        Play("tap iapBtn", "wait 1", "tap btns_0", "wait 2");

        // The order carries the price without its currency sign: "$4.99" becomes "4.99".
        Assert.Contains(PeltaroServer.Received, c => c.Path.Contains("/alipay/order/") && c.Body.Contains(FullGameSku) && c.Body.Contains("\"price\": \"4.99\""));
        Assert.Contains("Alipay Pay FAILED", output.ToString());
        Assert.Empty(Saved().products);
        Assert.False(Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME));
    }

    [Fact]
    public void TheStoreLinkOpensItsUrl()
    {
        EnterRoom();
        Play("tap iapBtn", "wait 1");

        // the Misc category holding the store links has no tab: its item's link button is pressed as the prefab wired it
        UIShopItemBaseCtrl link = UIRoot.shopCtrl.GetComponentsInChildren<UIShopItemBaseCtrl>(true)
            .Single(item => item.googleData.id == ConstValue.IAP_STORE_OPUS2);
        link.btns[3].onClick.Invoke();

        Assert.Contains("OpenURL: https://www.solvovik.example/opus2?from=opus1&p=Android&l=EN", output.ToString());
    }

    [Fact]
    public void ThePaywallShowsTheStoresPriceStopsTheWayToSpaceAndStaysShut()
    {
        // With PAYWALL in the progress, the way to space opens the paywall instead.
        EnterRoom(EnumGameProgress.PAYWALL);
        IAP.StandInPrices[FullGameSku] = "$4.99";
        Play("tap goToSpaceBtn", "wait 1");
        Assert.Contains("paywallPrefab(Clone)/windowShopTrans/shopItemPrefab(Clone)/titleText: Full Game", PlayerLoop.Show());
        Assert.Contains("paywallPrefab(Clone)/windowShopTrans/shopItemPrefab(Clone)/btnBuyPrice: USD $4.99", PlayerLoop.Show());
        Assert.False(UIRoot.roomHUDCtrl.gameObject.activeInHierarchy);

        // its Buy ends unpaid; its shop button leads to the shop, whose close goes back to the room
        Play("tap btns_0", "wait 2", "tap shopBtn", "wait 1");
        Assert.Contains("shopPrefab(Clone)/titleText: Game", PlayerLoop.Show());
        Play("tap closeBtn", "wait 1");
        Assert.DoesNotContain("paywallPrefab", PlayerLoop.Show());
        Assert.True(UIRoot.roomHUDCtrl.gameObject.activeInHierarchy);

        // Closing the shop didn't clear the paywall: it comes back on the next try and space stays
        // shut.
        Play("tap goToSpaceBtn", "wait 3");
        Assert.Contains("paywallPrefab(Clone)/windowShopTrans/shopItemPrefab(Clone)/titleText: Full Game", PlayerLoop.Show());
        Assert.False(UIRoot.spaceHUDCtrl.gameObject.activeInHierarchy);
        Assert.Empty(Saved().products);
    }

    [Fact]
    public void AFullGameTheStoreHoldsOpensThePaywallAndHidesItsItem()
    {
        EnterRoom(EnumGameProgress.PAYWALL);
        HoldPurchase(FullGameSku);
        // The wait gives the shop time to ask the store for held deals.
        Play("tap goToSpaceBtn", "wait 1", "tap shopBtn", "wait 2");

        // the shop finds the paid deal: thanks, and the FULL_GAME item is gone
        string shop = PlayerLoop.Show();
        Assert.Contains("storyText: Thank you for your support!", shop);
        Assert.DoesNotContain("Full Game", shop);
        Assert.True(Saved().products[EnumProduct.FULL_GAME]);

        // the thanks read, the paywall lets go
        Play("tap storyNextBtn", "wait 1", "tap storyNextBtn", "wait 1");
        Assert.DoesNotContain("paywallPrefab", PlayerLoop.Show());
        Assert.DoesNotContain("shopPrefab", PlayerLoop.Show());
        Play("tap goToSpaceBtn", "wait 5");
        Assert.DoesNotContain("paywallPrefab", PlayerLoop.Show());
        Assert.False(UIRoot.roomHUDCtrl.gameObject.activeInHierarchy);
        Assert.True(UIRoot.spaceHUDCtrl.gameObject.activeInHierarchy);
    }

    [Fact]
    public void CosmeticsTheStoreHoldsAreWornAndTakenOffFromTheShop()
    {
        EnterRoom();
        HoldPurchase(SkinSku);
        HoldPurchase(HatSku);
        RoomAvatarController emeth = TSRootBehaviour<GameController>.Instance.roomCtrl.heroCtrl;
        Play("tap iapBtn", "wait 2", "tap storyNextBtn", "wait 1", "tap storyNextBtn", "wait 1", "tap iconFashion", "wait 1");

        // bought, they are worn at once: the coat as Emeth's skin, the antenna on his head's anchor
        GameObject hat = emeth.GetAnchor(EnumAvatarAnchor.HEAD).Find("IAP_Antenna(Clone)").gameObject;
        Assert.True(hat.activeSelf);
        Assert.Equal(EnumAvatarSkin.SKIN_3P, emeth.GetNowSkin());
        Assert.True(Saved().products[EnumProduct.SKIN_DARK_EMETH]);

        // the antenna's row comes first: its Unequip, then its Equip
        Play("tap btns_2", "wait 1");
        Assert.False(hat.activeSelf);
        // The hat's saved flag goes false on Unequip and true again on Equip, so it follows what
        // is worn.
        Assert.False(Saved().products[EnumProduct.HAT_EMETH]);
        // Taking the hat off leaves the coat on.
        Assert.Equal(EnumAvatarSkin.SKIN_3P, emeth.GetNowSkin());

        Play("tap btns_1", "wait 1");
        Assert.True(hat.activeSelf);
        Assert.True(Saved().products[EnumProduct.HAT_EMETH]);
    }

    [Fact]
    public void PlayOnANewGameOffersTheVersionWhoseUnlockOpensTheShopThatClosesBackToIt()
    {
        Boot.BuildScene();
        // A fresh boot asks for the language first, then shows the menu.
        Play("wait 4.5", "tap Language_EN", "wait 9", "tap playBtn", "wait 1");
        Assert.NotNull(GameObject.Find("freeBtn"));
        Assert.DoesNotContain("Choose a mode", PlayerLoop.Show());

        Play("tap unlockBtn", "wait 1");
        Assert.Contains("shopPrefab(Clone)/titleText: Game", PlayerLoop.Show());
        Play("tap closeBtn", "wait 1");
        Assert.DoesNotContain("shopPrefab", PlayerLoop.Show());
        Assert.NotNull(GameObject.Find("freeBtn"));
    }

    [Fact]
    public void TheSkuMapsToTheProductIdAndBackByTheCatalogueRows()
    {
        Boot.BuildScene();
        // Each catalogue row maps its product id to its sku and back.
        Assert.Equal(FullGameSku, IAPCN.Instance.ExchangeOpusIdToCISsku("com.solvovik.opus01.unlockcomplete"));
        Assert.Equal("com.solvovik.opus01.unlockcomplete", IAPCN.Instance.ExchangeCISskuToOpusId(FullGameSku));
        Assert.Equal("com.solvovik.opus01.skindarkemeth", IAPCN.Instance.ExchangeCISskuToOpusId(SkinSku));

        // a row without a product id (a store link) and a sku not in the catalogue map to nothing
        Assert.Null(IAPCN.Instance.ExchangeCISskuToOpusId(ConstValue.IAP_STORE_OPUS2));
        // A product id given as a sku is not found: each direction looks up its own column.
        Assert.Null(IAPCN.Instance.ExchangeCISskuToOpusId("com.solvovik.opus01.unlockcomplete"));
        Assert.Null(IAPCN.Instance.ExchangeOpusIdToCISsku(string.Empty));
    }

    [Fact]
    public void ADealIsProcessedOnceOnly()
    {
        EnterRoom();
        string deal = HoldPurchase(SkinSku);
        // The first visit processes the deal and shows the thanks; closing and reopening must find
        // it already handled.
        Play("tap iapBtn", "wait 2", "tap storyNextBtn", "wait 1", "tap storyNextBtn", "wait 1", "tap closeBtn", "wait 1");
        Play("tap iapBtn", "wait 5");

        // One processed report and one unprocessed log line over both visits, and no thanks the
        // second time.
        Assert.Single(PeltaroServer.Received, c => c.Path.EndsWith("/IAP_Processed") && c.Body.Contains(deal));
        Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("Unprocessed IAP TransactionID:" + deal));
        Assert.DoesNotContain("storyText", PlayerLoop.Show());
    }
}
