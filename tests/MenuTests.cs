/*
 * Tests of the menu screens that tap through the game with GameTest's Tap, which fails if a button
 * is missing and then runs one second of frames, so each check sees the state a second after the
 * last tap. Checks read the top screen's name, the coin label, PlayerPrefs keys and the tagged
 * console lines the game prints, which Printed returns and then clears. Several tests seed
 * PlayerPrefs with Solve or SetInt before the first tap, so menus built on that tap read the
 * seeded values. Where a test needs the state just one frame after a tap, it calls scene.Tap and
 * Engine.Frame directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuOpensWithDefaultsAndMusic()
    {
        Assert.Equal("MainMenu", Screen);
        // Coins reads 100 with no saved "Coins" key, the same default every
        // PlayerPrefs.GetInt("Coins", 100) in these tests falls back to.
        Assert.Equal("100", Coins);
        Assert.Contains("[music] on", Printed());
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Grey", "Locked"));
        Assert.Equal("Themes/Grey/Background", SpritePath(scene.gameMenu.mmBackground));
        Assert.StartsWith("MenuImages/Grey/", SpritePath(scene.gameMenu.image3));
    }

    [Fact]
    public void RateBlinksAndPlayPunchesFromTwoSecondsEverySecond()
    {
        // Each list entry is one Engine.Frame, so the indices below are frame counts. The rate
        // sprite alternates at frames 30, 60 and 90. The play button stays at scale 1 through
        // frame 117, swells past 1.05 from frame 119, is back at exactly 1 somewhere in frames 176
        // to 181 and swells again from 180, leaving a frame or two of slack at each edge.
        List<string> _rates = new List<string>();
        List<float> _scales = new List<float>();
        for (int i = 0; i < 240; i++)
        {
            Engine.Frame();
            _rates.Add(scene.gameMenu.rate.sprite.name);
            _scales.Add(scene.gameMenu.play.transform.localScale.x);
        }
        Assert.Equal("Rate2", _rates[30]);
        Assert.Equal("Rate1", _rates[60]);
        Assert.Equal("Rate2", _rates[90]);
        Assert.All(_scales.GetRange(0, 118), _x => Assert.Equal(1f, _x));
        Assert.Contains(_scales.GetRange(119, 60), _x => _x > 1.05f);
        Assert.Contains(_scales.GetRange(176, 6), _x => _x == 1f);
        Assert.Contains(_scales.GetRange(180, 59), _x => _x > 1.05f);
    }

    [Fact]
    public void ExitAsksThenQuitsOrStays()
    {
        bool _quit = false;
        // Subscribing to Application.quitting checks that the quit really reaches the application,
        // not only that "[quit]" is printed.
        Application.quitting += () => _quit = true;
        Tap("exit");
        Assert.Equal("ExitMenu", Screen);
        // Opening the exit screen shows an interstitial, which
        // RemovedAdsStopInterstitialsButNotRewardedAds shows is skipped once "RemoveAds" is "Yes".
        Assert.Contains("[ad] chartboost", Printed());
        Tap("no");
        Assert.Equal("MainMenu", Screen);
        Tap("exit", "emBack");
        Assert.Equal("MainMenu", Screen);
        Tap("exit", "yes");
        Assert.Contains("[quit]", Printed());
        Assert.True(_quit);
    }

    [Fact]
    public void ShopBackReturnsWhereItCameFrom()
    {
        Tap("mmShop");
        Assert.Equal("ShopMenu", Screen);
        Assert.Equal("100", Coins);
        Tap("spmBack");
        Assert.Equal("MainMenu", Screen);
        Tap("themes", "tmShop");
        Assert.Equal("ShopMenu", Screen);
        Tap("spmBack");
        Assert.Equal("ThemeMenu", Screen);
        Tap("tmBack");
        EnterLevel(1);
        // Alphabet1 is placed before leaving, so the final check proves that a trip to the shop
        // keeps the level in progress, with the tile still in Row8's first slot.
        Tap("Alphabet1", "shop");
        Assert.Equal("ShopMenu", Screen);
        Tap("spmBack");
        Assert.Equal("GamePlay", Screen);
        Assert.Equal("Alphabet1", scene.gamePlay.slots.Find("Row8").GetChild(0).GetChild(0).name);
    }

    [Fact]
    public void FreeCoinsComeFromARewardedAdOneAtATime()
    {
        Tap("ads");
        Assert.Contains("[ad] admob", Printed());
        Assert.Equal(110, PlayerPrefs.GetInt("Coins", 100));
        Tap("mmShop");
        Assert.Equal("110", Coins);
        // scene.Tap plus one frame shows the label counting up: it reads 111 while the saved total
        // is already 120, and matches it after a second.
        scene.Tap("coins10");
        Engine.Frame();
        Assert.Equal("111", Coins);
        Assert.Equal(120, PlayerPrefs.GetInt("Coins", 100));
        Engine.Run(1f);
        Assert.Equal("120", Coins);
        Assert.Equal(120, PlayerPrefs.GetInt("Coins", 100));
    }

    [Fact]
    public void UnpaidPurchaseLeavesCoinsAlone()
    {
        // With answerPaid false the store declines both products, so neither the saved coins nor
        // "RemoveAds" change.
        Tap("mmShop", "coins200", "blockAds");
        string _printed = Printed();
        Assert.Contains("[store] lr.coins200 declined", _printed);
        Assert.Contains("[store] lr.removeads declined", _printed);
        Assert.Equal("100", Coins);
        Assert.Equal(100, PlayerPrefs.GetInt("Coins", 100));
        Assert.Equal("No", PlayerPrefs.GetString("RemoveAds", "No"));
    }

    [Fact]
    public void PaidPurchaseAddsCoinsAndRemovesAds()
    {
        UnityPurchasing.answerPaid = true;
        Tap("mmShop");
        // After one frame the label has moved from 100 only to 110, and after a second it shows
        // the full 300, so the 200 coins are saved at once and the label catches up.
        scene.Tap("coins200");
        Engine.Frame();
        Assert.Equal("110", Coins);
        Engine.Run(1f);
        Assert.Equal("300", Coins);
        Assert.Equal(300, PlayerPrefs.GetInt("Coins", 100));
        // The settings screen's RemoveAds button goes through the same paid store and saves
        // "RemoveAds" as "Yes".
        Tap("spmBack", "settings", "RemoveAds");
        Assert.Equal("Yes", PlayerPrefs.GetString("RemoveAds", "No"));
    }

    [Fact]
    public void SettingsSwitchesSaveAndMusicFollows()
    {
        Tap("settings", "soundKnob");
        Assert.Equal("Off", PlayerPrefs.GetString("Sound", "On"));
        Assert.Equal("Knob2", scene.gameMenu.soundKnob.GetComponent<Animation>().playing);
        // Clears output, so the next check sees only the music and notify taps; with sound
        // switched off they print no "[sound]" line.
        Printed();
        Tap("musicKnob", "notifyKnob");
        string _printed = Printed();
        Assert.DoesNotContain("[sound]", _printed);
        Assert.Contains("[music] off", _printed);
        Assert.False(scene.soundManager.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Off", PlayerPrefs.GetString("Notify", "On"));
        Tap("sgmBack", "settings");
        // Reopening settings puts the music knob at x -36.5, the position it is given while
        // "Music" is "Off".
        Assert.Equal(-36.5f, scene.gameMenu.musicKnob.transform.localPosition.x);
        Tap("musicKnob");
        Assert.Contains("[music] on", Printed());
        Assert.Equal("Knob1", scene.gameMenu.musicKnob.GetComponent<Animation>().playing);
        Assert.Equal("On", PlayerPrefs.GetString("Music", "On"));
    }

    [Fact]
    public void LinkButtonsOpenTheirPages()
    {
        Tap("rate", "more", "stats", "settings", "Rate", "Like");
        // stats and settings print no "[url]" line, so the four found are rate, more, Rate and
        // Like in that order, and the main menu's rate opens the same page as the settings' Rate.
        string[] _urls = System.Array.FindAll(Printed().Split('\n'), _line => _line.StartsWith("[url]"));
        Assert.Equal(4, _urls.Length);
        Assert.Contains("details?id=com.example.pictureword.game", _urls[0]);
        Assert.Contains("developer?id=Example+Studio", _urls[1]);
        Assert.Equal(_urls[0], _urls[2]);
    }

    [Fact]
    public void PacksUnlockWithTheirSolvedCounts()
    {
        // Pack 1 holds levels 1 to 10 and pack 2 holds 11 to 20, so pack 2 shows 11, 12 and 15 as
        // "3/10". The test reads child 1 of a cell as its open mark: pack 2 is open because pack 1
        // is complete, and pack 3 stays closed, so tapping it leaves the screen on PackMenu.
        Solve(1, 12);
        Solve(15, 15);
        Tap("play");
        Transform _cells = PackCells;
        Assert.True(_cells.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.False(_cells.GetChild(1).GetChild(2).gameObject.activeSelf);
        Assert.False(_cells.GetChild(2).GetChild(1).gameObject.activeSelf);
        Assert.Equal("10/10", _cells.GetChild(0).GetComponentInChildren<Text>().text);
        Assert.Equal("3/10", _cells.GetChild(1).GetComponentInChildren<Text>().text);
        Tap("Pack3");
        Assert.Equal("PackMenu", Screen);
    }

    [Fact]
    public void LevelGridTicksSolvedLevels()
    {
        Solve(1, 3);
        Tap("play", "Pack1");
        Assert.Equal("LevelMenu", Screen);
        // Only the tapped pack's grid is active, and lmBack hides it again.
        Assert.True(GridShown(1));
        Assert.False(GridShown(2));
        Transform _grid = Menu(5).transform.GetChild(1);
        Assert.True(_grid.Find("Level3").GetChild(0).gameObject.activeSelf);
        Assert.False(_grid.Find("Level4").GetChild(0).gameObject.activeSelf);
        Tap("lmBack");
        Assert.Equal("PackMenu", Screen);
        Assert.False(GridShown(1));
    }

    [Fact]
    public void ThemesPreviewBuySwitchAndSendToShopWhenShort()
    {
        // Blue costs 200, so 450 leaves 250, and 250 is too little for the 1000 theme, which opens
        // the shop without spending. Tapping Blue first only previews it; ThemeId changes only on
        // the tap after buying.
        PlayerPrefs.SetInt("Coins", 450);
        Tap("themes", "Blue");
        Assert.Equal("Themes/Blue/Background", SpritePath(scene.gameMenu.tmBackground));
        Assert.Equal("Grey", PlayerPrefs.GetString("ThemeId", "Grey"));
        Tap("200");
        Assert.Equal("250", Coins);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Blue", "Locked"));
        Tap("Blue");
        Assert.Equal("Blue", PlayerPrefs.GetString("ThemeId", "Grey"));
        Assert.True(Menu(6).transform.Find("Blue").GetChild(0).gameObject.activeSelf);
        Assert.False(Menu(6).transform.Find("Grey").GetChild(0).gameObject.activeSelf);
        Assert.Equal("Themes/Blue/Background", SpritePath(scene.gameMenu.mmBackground));
        Tap("1000");
        Assert.Equal("ShopMenu", Screen);
        Assert.Equal(250, PlayerPrefs.GetInt("Coins", 100));
        Tap("spmBack");
        Assert.Equal("ThemeMenu", Screen);
    }

    [Fact]
    public void OnlyTheLeadingRunOfSolvedLevelsUnlocksPacks()
    {
        // Level 10 is unsolved, so pack 2 stays closed although levels 11 to 30 are solved, while
        // pack 1's count still shows 9/10.
        Solve(1, 9);
        Solve(11, 30);
        Tap("play");
        Transform _cells = PackCells;
        Assert.True(_cells.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.False(_cells.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.Equal("9/10", _cells.GetChild(0).GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void PacksTenToTwelveOpenTheirOwnGrids()
    {
        Solve(1, 119);
        Tap("play");
        foreach (int _pack in new[] { 10, 11, 12 })
        {
            Tap("Pack" + _pack);
            Assert.True(GridShown(_pack));
            // Pack n's grid starts at level 10n-9: Level91, Level101 and Level111 for packs 10, 11
            // and 12.
            Assert.Equal("Level" + (10 * _pack - 9), Menu(5).transform.GetChild(_pack).GetChild(0).name);
            Tap("lmBack");
        }
    }

    [Fact]
    public void RemovedAdsStopInterstitialsButNotRewardedAds()
    {
        // With "RemoveAds" set to "Yes", no ad is printed on the exit screen, the shop or level
        // entry, but coins10 still shows its rewarded ad and pays 10.
        PlayerPrefs.SetString("RemoveAds", "Yes");
        Tap("exit", "no", "mmShop");
        Assert.DoesNotContain("[ad]", Printed());
        Tap("coins10");
        Assert.Contains("[ad] admob", Printed());
        Assert.Equal("110", Coins);
        Assert.Equal(110, PlayerPrefs.GetInt("Coins", 100));
        Tap("spmBack");
        EnterLevel(1);
        Assert.DoesNotContain("[ad]", Printed());
    }
}
