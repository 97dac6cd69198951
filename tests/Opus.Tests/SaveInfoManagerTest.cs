/*
 * Works SaveInfoManager directly, with no scene built by the test. It checks CheckScan's
 * classification and streak over a run of scans, read back from the save file. It also checks
 * InitPlayerInfo's reset, which keeps purchases and a few lasting flags from an old player and
 * starts the rest over.
 */
using SolvoVik.Utilities;
using UnityEngine;
using Xunit;

public class SaveInfoManagerTest : Stage
{
    /// <summary>
    /// Makes a bare StarBase whose id and name are "Star" plus the key, with the given type.
    /// </summary>
    static StarBase Star(EnumStarType type, int key)
    {
        var star = new GameObject("Star" + key).AddComponent<StarBase>();
        star.starGoogleData = new StarGoogleData { starId = "Star" + key, starName = "Star" + key, starType = type };
        star.starBaseData = new StarBaseData { starKey = key };
        return star;
    }

    [Fact]
    public void CheckScanClassifiesTheStarAndCountsTheStreak()
    {
        var save = Singleton<SaveInfoManager>.Instance;
        // A fresh player has no streak type yet.
        save.InitPlayerInfo();
        Assert.Equal(SubStarType.NONE, save.playerInfo.rowScanType);

        // Traced: Dead gives BAD with a streak of 1, a second Dead keeps BAD at 2, and the ringed
        // dead star switches to NORMAL and restarts at 1.
        Assert.Equal(SubStarType.BAD, save.CheckScan(Star(EnumStarType.Dead, 1), "Dead One"));
        Assert.Equal(1, save.playerInfo.rowScanCount);
        Assert.Equal(SubStarType.BAD, save.CheckScan(Star(EnumStarType.Dead, 2), "Dead Two"));
        Assert.Equal(2, save.playerInfo.rowScanCount);

        Assert.Equal(SubStarType.NORMAL, save.CheckScan(Star(EnumStarType.DeadWithPlanet, 3), "Ringed"));
        Assert.Equal(SubStarType.NORMAL, save.playerInfo.rowScanType);
        Assert.Equal(1, save.playerInfo.rowScanCount);

        // The same FoundSolar star is scanned twice: the streak grows to 2, while its name is
        // stored only once.
        Assert.Equal(SubStarType.SOLAR_PLANET, save.CheckScan(Star(EnumStarType.FoundSolar, 4), "Solar_PlanetB"));
        Assert.Equal(SubStarType.SOLAR_PLANET, save.CheckScan(Star(EnumStarType.FoundSolar, 4), "Solar_PlanetB"));
        Assert.Equal(2, save.playerInfo.rowScanCount);
        Assert.Single(save.playerInfo.scanedSolarPlanet);

        // A Lisa star starts a new streak of 1, and its name is kept.
        Assert.Equal(SubStarType.LISA_STAR, save.CheckScan(Star(EnumStarType.FoundLisa, 5), "LisaStar1"));
        Assert.Equal(1, save.playerInfo.rowScanCount);
        Assert.Contains("LisaStar1", save.playerInfo.scanedLisaStar);

        // CheckScan saved the game: the streak and the scanned names come back from the save file
        save.playerInfo = null;
        Assert.True(save.LoadGame());
        Assert.Equal(SubStarType.LISA_STAR, save.playerInfo.rowScanType);
        Assert.Equal(1, save.playerInfo.rowScanCount);
        Assert.Contains("Solar_PlanetB", save.playerInfo.scanedSolarPlanet);
        // The voltage state is still the BLACKOUT that a fresh player starts with.
        Assert.Equal(VoltageState.BLACKOUT, save.playerInfo.roomVoltageState);
    }

    [Fact]
    public void InitPlayerInfoKeepsPurchasesAcrossAReset()
    {
        var save = Singleton<SaveInfoManager>.Instance;
        save.InitPlayerInfo();
        save.AddProduct(EnumProduct.FULL_GAME);
        // DOG is added unpaid, then updated to paid; HAT_LISA stays unpaid.
        save.AddProduct(EnumProduct.DOG, false);
        save.UpdateProduct(EnumProduct.DOG);
        save.AddProduct(EnumProduct.HAT_LISA, false);
        save.playerInfo.isFoundEarth = true;
        save.playerInfo.isGetRedeem = true;
        save.AddDirectorTalk("DirectorTalk_1");
        save.AddRoom("Tile02_PlanetsRoom");
        save.AddProgress(EnumGameProgress.HEROINE_SHOW);
        save.playerInfo.roomVoltageState = VoltageState.NORMAL;
        save.playerInfo.renameStarCount = 3;
        // Saved, so the reset below works on a player loaded from the file.
        save.SaveGame();

        // the main menu's reset: the saved player starts over
        save.playerInfo = null;
        Assert.True(save.LoadGame());
        var old = save.playerInfo;
        // Given the old player, the reset carries over purchases, the Earth and redeem flags and
        // the director talks; rooms, voltage, progress and the rename count start over.
        save.InitPlayerInfo(old);
        var now = save.playerInfo;

        Assert.NotSame(old, now);
        Assert.Equal(3, now.products.Count);
        Assert.True(now.products[EnumProduct.FULL_GAME]);
        Assert.True(now.products[EnumProduct.DOG]);
        Assert.False(now.products[EnumProduct.HAT_LISA]);
        Assert.True(now.isFoundEarth);
        Assert.True(now.isGetRedeem);
        Assert.Contains("DirectorTalk_1", now.directorTalks);

        Assert.Equal(new[] { ConstValue.FIRSTROOM_NAME }, now.rooms);
        Assert.Equal(ConstValue.FIRSTROOM_NAME, now.currentRoom);
        Assert.Equal(VoltageState.BLACKOUT, now.roomVoltageState);
        Assert.False(save.CheckProgress(EnumGameProgress.HEROINE_SHOW));
        // A fresh player starts with the title tutorial's progress key.
        Assert.True(save.CheckProgress(EnumGameProgress.TUTORIAL_TITLE));
        Assert.Equal(0, now.renameStarCount);
        // Collections are rebuilt with the first zone's slots.
        Assert.True(now.collectionInfos[(int)EnumMissionLevel.M1].ContainsKey("M1_1"));

        // a reset without the old player keeps nothing
        save.InitPlayerInfo();
        Assert.Empty(save.playerInfo.products);
        Assert.False(save.playerInfo.isFoundEarth);
    }
}
