using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Rows are indexed by word length minus one, so the eight-letter answer STARFISH lives in
    /// Row(8), which is child 7.
    /// </summary>
    private Transform Row(int _length)
    {
        return scene.gamePlay.slots.GetChild(_length - 1);
    }

    /// <summary>
    /// The content of the level-complete panel is its second child, index 1; the asserts below
    /// reach into it by child index.
    /// </summary>
    private Transform Panel
    {
        get { return scene.gamePlay.levelCompletePanel.transform.GetChild(1); }
    }

    /// <summary>
    /// Joins the row's hint texts in order, writing "_" for each empty one so that positions stay
    /// countable: with only the first letter revealed, STARFISH reads "S_______". Texts under
    /// inactive children are left out, since GetComponentsInChildren skips them.
    /// </summary>
    private string Hints(int _length)
    {
        string _hints = "";
        foreach (Text _text in scene.gamePlay.hints.GetChild(_length - 1).GetComponentsInChildren<Text>())
        {
            _hints += _text.text.Length == 0 ? "_" : _text.text;
        }
        return _hints;
    }

    [Fact]
    public void EnteringALevelLaysOutItsPicturesSlotsAndTiles()
    {
        EnterLevel(1);
        Assert.Equal("GamePlay", Screen);
        // Entering a level prints an admob ad line.
        Assert.Contains("[ad] admob", Printed());
        Assert.Equal(1, PlayerPrefs.GetInt("LevelId", 0));
        Assert.Equal("LevelImages/STAR", SpritePath(scene.gamePlay.images.GetChild(0)));
        Assert.Equal("LevelImages/FISH", SpritePath(scene.gamePlay.images.GetChild(1)));
        Assert.True(Row(8).gameObject.activeSelf);
        Assert.False(Row(7).gameObject.activeSelf);
        string _tags = "";
        string _letters = "";
        for (int i = 0; i < 8; i++)
        {
            _tags += Row(8).GetChild(i).tag;
            _letters += scene.gamePlay.alphabets.GetChild(i).tag;
        }
        Assert.Equal("STARFISH", _tags);
        Assert.Equal("STARFISH", _letters);
    }

    [Fact]
    public void WrongAnswerFailsAndRightAnswerCompletesWithAnAdEverySecondLevel()
    {
        EnterLevel(1);
        Answer(8, false);
        Assert.Contains("[sound] Fail", Printed());
        Assert.Equal("WrongBar", scene.gamePlay.slotsBar.sprite.name);
        Assert.False(scene.gamePlay.levelCompletePanel.activeSelf);
        // Tapping a tile after the wrong answer turns the bar back from WrongBar to Bar.
        Tap("Alphabet1");
        Assert.Equal("Bar", scene.gamePlay.slotsBar.sprite.name);
        Assert.Equal("Alphabet1", scene.gamePlay.alphabets.GetChild(0).name);
        for (int i = 2; i <= 8; i++)
        {
            Tap("Alphabet" + i);
        }
        Answer(8, true);
        string _printed = Printed();
        Assert.Contains("[sound] Success", _printed);
        Assert.DoesNotContain("[ad] unity", _printed);
        Assert.Equal("Solved", PlayerPrefs.GetString("Level1", "Unsolved"));
        // Coins default to 100, so 110 means this solve paid 10.
        Assert.Equal(110, PlayerPrefs.GetInt("Coins", 100));
        Assert.True(scene.gamePlay.levelCompletePanel.activeSelf);
        Assert.Equal("H", Panel.GetChild(2).GetChild(7).GetChild(7).GetComponent<Image>().sprite.name);
        Assert.True(Panel.GetChild(6).GetComponent<Button>().interactable);
        Assert.Equal("", Panel.GetChild(7).GetChild(0).GetComponent<Animation>().playing);
        // Level 1 showed no unity ad and level 2 shows one, which is the every-second-level rule
        // in the test name.
        Tap("Next");
        Answer(9, true);
        Assert.Contains("[ad] unity", Printed());
        Tap("Rate");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.lr.pics", Printed());
    }

    [Fact]
    public void NextLevelOpensTheFirstUnsolvedLevelAfresh()
    {
        // With level 2 already solved, Next skips it and opens level 3.
        Solve(2, 2);
        EnterLevel(1);
        Answer(8, true);
        Tap("Next");
        Assert.False(scene.gamePlay.levelCompletePanel.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelId", 0));
        Assert.Equal("110", Coins);
        Assert.Equal("LevelImages/GOLD", SpritePath(scene.gamePlay.images.GetChild(0)));
        Assert.Equal(14, scene.gamePlay.alphabets.childCount);
        Assert.True(Row(8).gameObject.activeSelf);
        Assert.Equal(0, Row(8).GetChild(0).childCount);
        Assert.Equal(0f, Panel.GetChild(3).localScale.x);
        Assert.False(Panel.GetChild(6).GetComponent<Button>().interactable);
    }

    [Fact]
    public void HintsChargeTheirPriceAndSendToTheShopWhenShort()
    {
        EnterLevel(1);
        Tap("SkipLevel");
        Assert.Equal("ShopMenu", Screen);
        // The first SkipLevel tap found too few coins and opened the shop; funding 1000 coins lets
        // the same level go on.
        PlayerPrefs.SetInt("Coins", 1000);
        Tap("spmBack");
        Assert.Equal("1000", Coins);
        Tap("HintAlphabet");
        Assert.Equal("S_______", Hints(8));
        // The first hint tap reveals one letter for 35 coins (1000 to 965); the two picture
        // reveals together take 965 down to 825.
        Assert.Equal("965", Coins);
        Tap("Image1/Reveal");
        Assert.Equal("STAR____", Hints(8));
        Tap("Image2/Reveal");
        Assert.Equal("STARFISH", Hints(8));
        Assert.Equal("825", Coins);
        Tap("DeleteAlphabet");
        Assert.Equal("815", Coins);
        // Deleting one of the 14 tiles costs 10 and hides it, so only 13 buttons are still
        // collected.
        Assert.Equal(13, scene.gamePlay.alphabets.GetComponentsInChildren<Button>().Length);
        Tap("SkipLevel");
        // Skipping costs 150 (815 to 665).
        Assert.Equal("665", Coins);
        // 4 seconds is 240 frames, enough for the skip's timed completion to run.
        Engine.Run(4f);
        Assert.Equal("Solved", PlayerPrefs.GetString("Level1", "Unsolved"));
        Tap("Ads");
        // The Ads tap leaves 20 more coins than there were after the skip (665 to 685).
        Assert.Equal(685, PlayerPrefs.GetInt("Coins", 100));
    }

    [Fact]
    public void DeleteNeverTakesAnAnswerTile()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        EnterLevel(1);
        for (int i = 0; i < 8; i++)
        {
            Tap("DeleteAlphabet");
        }
        for (int i = 1; i <= 14; i++)
        {
            Assert.Equal(i <= 8, scene.gamePlay.alphabets.Find("Alphabet" + i).gameObject.activeSelf);
        }
        // Eight deletes at 10 coins each: 1000 - 80 = 940. Alphabet1 to Alphabet8 hold the answer
        // letters, so only tiles 9 to 14 are removed.
        Assert.Equal(940, PlayerPrefs.GetInt("Coins", 100));
    }

    [Fact]
    public void SkipAfterPlacingTilesCompletesTheLevel()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        EnterLevel(1);
        // Two tiles are placed by hand before the skip, and the skip must still fill all eight
        // slots.
        Tap("Alphabet3", "Alphabet1", "SkipLevel");
        Engine.Run(4f);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(1, Row(8).GetChild(i).childCount);
        }
        Assert.Equal("Solved", PlayerPrefs.GetString("Level1", "Unsolved"));
        // 860 is 1000, less the 150 skip price, plus 10.
        Assert.Equal(860, PlayerPrefs.GetInt("Coins", 100));
        Assert.True(scene.gamePlay.levelCompletePanel.activeSelf);
    }

    [Fact]
    public void BackFromALevelShowsItsOwnGridWithTicks()
    {
        EnterLevel(1);
        Answer(8, true);
        Tap("back");
        Assert.Equal("LevelMenu", Screen);
        Assert.True(GridShown(1));
        Assert.True(Menu(5).transform.GetChild(1).Find("Level1").GetChild(0).gameObject.activeSelf);
        Assert.Equal(14, scene.gamePlay.alphabets.childCount);
    }

    [Fact]
    public void BackFromLevels20And120ShowsTheirOwnGrids()
    {
        Solve(1, 119);
        foreach (int _level in new[] { 20, 120 })
        {
            EnterLevel(_level);
            Tap("back");
            // The grid index is level / 10, so level 20 shows grid 2 and level 120 shows grid 12,
            // while the grid below it stays hidden.
            Assert.True(GridShown(_level / 10));
            Assert.False(GridShown(_level / 10 - 1));
            // Backs out to the start so the next pass can enter a level again.
            Tap("lmBack", "pmBack");
        }
    }

    [Fact]
    public void SettingsFromALevelReturnToTheLevel()
    {
        PlayerPrefs.SetString("Sound", "Off");
        EnterLevel(1);
        Tap("Alphabet1", "settings");
        Assert.Equal("SettingsMenu", Screen);
        // With Sound saved as Off, the knob sits at x = -36.5.
        Assert.Equal(-36.5f, scene.gameMenu.soundKnob.transform.localPosition.x);
        Tap("sgmBack");
        Assert.Equal("GamePlay", Screen);
        // The tile placed before opening settings is still in its slot.
        Assert.Equal(1, Row(8).GetChild(0).childCount);
    }
}
