/*
 * Runs the play screen of a two-picture word puzzle: it reads LevelId, Coins and ThemeId from
 * PlayerPrefs, shows the level's two pictures, activates the slot row that matches the answer's
 * length, and fills a bar of letter tiles named Alphabet1 to Alphabet14 with the answer's letters
 * followed by random decoys. Tapping a tile moves it between the bar and the first empty slot, and
 * Update checks every frame whether the filled slots spell the answer by comparing each tile's tag
 * with its slot's tag. Hints, letter removal and skipping spend coins through SetTotalCoins, which
 * saves the new total first and then animates the label. A solved level is saved, rewarded and
 * shown on the completion panel, and NextLevel then rebuilds the board. Tiles parked in slots must
 * be returned to the bar by ResetAlphabets before any rebuild, because the populate, shuffle and
 * save steps only reach tiles under alphabets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePlay : MonoBehaviour {

    /// <summary>
    /// Themed header images; ApplyTheme reloads each one from the current theme folder.
    /// </summary>
    public Image gpBackground, gpHeader, gpBack, gpCoinsBar, gpShop, gpSettings;

    public Text coins;

    /// <summary>
    /// Children 0 and 1 of images get the level pictures, and each frame's children 0 and 1 get the
    /// Border and Reveal sprites. Each Image under help is themed by its own object name.
    /// </summary>
    public Transform images, help;

    public Image slotsBar;

    /// <summary>
    /// One child per answer length: child k holds k + 1 letter slots, so a 4-letter answer uses
    /// child 3. Only the chosen row is active, and it is held as activeSlot.
    /// </summary>
    public Transform slots;

    /// <summary>
    /// Hint rows laid out like the slot rows, one per answer length; each child is a Text that
    /// shows a hinted letter over the matching slot.
    /// </summary>
    public Transform hints;

    /// <summary>
    /// Home position in the bar of each tile, indexed by tile number minus one, so Alphabet7 uses
    /// entry 6. SaveAlphabetsPositions fills it after every shuffle, and a tile returns here when
    /// it leaves a slot. The array size caps the bar at fourteen tiles.
    /// </summary>
    private Vector3[] anchoredPositions = new Vector3[14];

    /// <summary>
    /// The tile bar. Its direct children are buttons named Alphabet plus a number, each tagged with
    /// the letter its sprite shows, and while tiles are in the bar their sibling order follows that
    /// number.
    /// </summary>
    public Transform alphabets;

    public GameObject levelCompletePanel;
    public Image lcBackground, lcHeader, lcPanel, lcTitle, lcStatement, lcSlotsBar, lcCoinsEarned, lcAmount, lcNext, lcAds, lcRate;

    public GameMenu _gameMenu;

    /// <summary>
    /// activeSlot is the current answer's slot row, set by EnableKeySlot. hintSlot is the hint row
    /// in use; it stays null until a hint opens one and is cleared again when the level is left or
    /// finished.
    /// </summary>
    private Transform activeSlot, hintSlot;

    public GameObject gameMenu, gamePlay;

    /// <summary>
    /// Set by OnShop and OnSettings before leaving the screen, so that the next OnEnable keeps the
    /// board as it is instead of rebuilding it. OnEnable clears the flag it finds, checking the
    /// shop flag first.
    /// </summary>
    [HideInInspector]
    public bool gspRelation, gsgRelation;

    /// <summary>
    /// Subscribes to the ad reward, applies the theme and shows the saved coins on every enable,
    /// but rebuilds the level only when neither flag is set. In the rebuild, EnableKeySlot sets
    /// activeSlot for the answer length, the two populate calls fill the answer tiles and then the
    /// decoys, and ShuffleAlphabets comes last so the saved home positions are the shuffled ones.
    /// </summary>
    private void OnEnable()
    {
        AdsNetwork.IncentiveAdReward += GetCoinsReward;

        ApplyTheme(PlayerPrefs.GetString("ThemeId", "Grey"));

        coins.text = PlayerPrefs.GetInt("Coins", 100).ToString();

        if (!gspRelation && !gsgRelation)
        {
            PopulateImages(PlayerPrefs.GetInt("LevelId", 1));

            EnableKeySlot(PlayerPrefs.GetInt("LevelId", 1));

            PopulateKeyAlphabets(PlayerPrefs.GetInt("LevelId", 1));

            PopulateRandomAlphabets(PlayerPrefs.GetInt("LevelId", 1));

            ShuffleAlphabets();
        }
        else
        {
            if (gspRelation)
            {
                gspRelation = false;
            }
            else
            {
                if(gsgRelation)
                {
                    gsgRelation = false;
                }
            }
        }
    }

    /// <summary>
    /// Removes the handler added in OnEnable, so a disabled screen receives no coin rewards.
    /// </summary>
    private void OnDisable()
    {
        AdsNetwork.IncentiveAdReward -= GetCoinsReward;
    }

    /// <summary>
    /// Polls every frame. CheckSlotStatus uses the bar sprite's name as its state, so its sounds
    /// and the completion coroutine start once per state change rather than on every frame.
    /// </summary>
    private void Update()
    {
        CheckSlotStatus();
    }

    /// <summary>
    /// Every sprite comes from Resources at Themes/&lt;theme&gt;/&lt;name&gt;. The coin text colour
    /// is picked from the saved ThemeId, and a theme not listed here keeps the current colour.
    /// </summary>
    void ApplyTheme(string _theme)
    {
        gpBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/" + "Background");
        gpHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/" + "Bar");
        gpBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/" + "Back");
        gpCoinsBar.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/" + "CoinsBar");

        if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Grey"))
        {
            coins.color = new Color(0, 0, 0, 1f);
        }
        else
        {
            if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Blue"))
            {
                coins.color = new Color(0.15f, 0.25f, 0.30f, 1f);
            }
            else
            {
                if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Yellow"))
                {
                    coins.color = new Color(0.9f, 1.4f, 0.35f, 1f);
                }
                else
                {
                    if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Green"))
                    {
                        coins.color = new Color(0, 0.4f, 0.2f, 1f);
                    }
                    else
                    {
                        if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Red"))
                        {
                            coins.color = new Color(0, 0, 0, 1f);
                        }
                        else
                        {
                            if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Purple"))
                            {
                                coins.color = new Color(0, 0, 0.25f, 1f);
                            }
                        }
                    }
                }
            }
        }

        gpShop.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/" + "Shop");
        gpSettings.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/" + "Settings");

        // Each help image takes the sprite named after its own GameObject, so the object names
        // there must match file names in the theme folder.
        foreach (Image image in help.GetComponentsInChildren<Image>())
        {
            image.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + image.name);
        }

        slotsBar.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Bar");
    }

    /// <summary>
    /// Level n reads entry n - 1 of the picture keys, so LevelId 1 uses index 0.
    /// </summary>
    void PopulateImages(int _levelId)
    {
        images.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("LevelImages/" + _gameMenu.image1Key[_levelId - 1]);
        images.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("LevelImages/" + _gameMenu.image2Key[_levelId - 1]);

        for (int i = 0; i < images.childCount; i++)
        {
            images.GetChild(i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Border");
            images.GetChild(i).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Reveal");
        }
    }

    /// <summary>
    /// Hides every slot row and sets its position back to zero, undoing the offset that
    /// CheckSlotStatus applies, then activates the row for this answer. For example, the answer CAT
    /// has length 3, so slots child 2 becomes activeSlot and its slots are tagged C, A and T. Unity
    /// only accepts tags that are defined in the project, so each letter must exist as a tag.
    /// </summary>
    void EnableKeySlot(int _levelId)
    {
        for (int i = 0; i < slots.childCount; i++)
        {
            slots.GetChild(i).GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            slots.GetChild(i).gameObject.SetActive(false);
        }

        activeSlot = slots.GetChild(_gameMenu.levelKey[_levelId - 1].Length - 1);
        activeSlot.gameObject.SetActive(true);

        for (int i = 0; i < activeSlot.childCount; i++)
        {
            activeSlot.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Slot");
            activeSlot.GetChild(i).GetComponent<Image>().tag = _gameMenu.levelKey[_levelId - 1].Substring(i, 1);
        }
    }

    /// <summary>
    /// Gives the first N Images under alphabets the answer's letters in order, where N is the
    /// answer length, and tags each button with its sprite's name, which is that letter. The slot
    /// check compares these tags, so any tile showing the right letter matches a slot, whichever
    /// tile it is.
    /// </summary>
    void PopulateKeyAlphabets(int _levelId)
    {
        for (int i = 0; i < _gameMenu.levelKey[_levelId - 1].Length; i++)
        {
            alphabets.GetComponentsInChildren<Image>()[i].sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + _gameMenu.levelKey[_levelId - 1][i].ToString());
            alphabets.GetComponentsInChildren<Button>()[i].tag = alphabets.GetComponentsInChildren<Image>()[i].sprite.name;
        }
    }

    /// <summary>
    /// Fills the remaining tiles with random capital letters. Random.Range with int bounds excludes
    /// the upper one, so 65 to 90 gives A to Z. Decoys can repeat letters of the answer.
    /// </summary>
    void PopulateRandomAlphabets(int _levelId)
    {
        for (int i = _gameMenu.levelKey[_levelId - 1].Length; i < alphabets.childCount; i++)
        {
            alphabets.GetComponentsInChildren<Image>()[i].sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + ((char)Random.Range(65, 91)).ToString());
            alphabets.GetComponentsInChildren<Button>()[i].tag = alphabets.GetComponentsInChildren<Image>()[i].sprite.name;
        }
    }

    /// <summary>
    /// Returns every tile to the bar, shows any decoys that DeleteAlphabet hid and clears the
    /// hints, so the level starts clean when it is opened again. It then opens menu child 5 at the
    /// group that holds the current level.
    /// </summary>
    public void OnBack()
    {
        ResetAlphabets();

        for (int i = 0; i < alphabets.childCount; i++)
        {
            alphabets.GetChild(i).gameObject.SetActive(true);
        }

        // Empties every hint place before the row is hidden, so the next hint starts with no
        // letters shown.
        if (hintSlot != null)
        {
            for (int i = 0; i < hintSlot.childCount; i++)
            {
                hintSlot.GetChild(i).GetComponent<Text>().text = "";
            }

            hintSlot.gameObject.SetActive(false);
            hintSlot = null;
        }

        gamePlay.SetActive(false);

        gameMenu.SetActive(true);
        gameMenu.transform.GetChild(5).gameObject.SetActive(true);

        int _levelId = PlayerPrefs.GetInt("LevelId", 1);

        // Levels 1 to 10 use menu group 1. Level n is in group (n - 1) / 10 + 1: level 27 and
        // level 30 give group 3, level 120 group 12.
        if (_levelId >= 1 && _levelId <= 10)
        {
            gameMenu.transform.GetChild(5).GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            gameMenu.transform.GetChild(5).GetChild((_levelId - 1) / 10 + 1).gameObject.SetActive(true);
        }

        // Marks solved levels. Each level object is looked up in PlayerPrefs by its own name, so
        // that name must match the Level<n> key that EnableLevelCompletePanel writes. The loop
        // skips the first and last children of menu child 5.
        for (int i = 1; i < gameMenu.transform.GetChild(5).childCount - 1; i++)
        {
            for (int j = 0; j < gameMenu.transform.GetChild(5).GetChild(i).childCount; j++)
            {
                if (PlayerPrefs.GetString(gameMenu.transform.GetChild(5).GetChild(i).GetChild(j).name, "Unsolved").Equals("Solved"))
                {
                    gameMenu.transform.GetChild(5).GetChild(i).GetChild(j).GetChild(0).gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Leaves for the shop without resetting the board; gspRelation makes the next OnEnable skip
    /// the rebuild, so tiles stay where they were. Every paid action also comes here when the saved
    /// coins are too few.
    /// </summary>
    public void OnShop()
    {
        gamePlay.SetActive(false);

        gameMenu.SetActive(true);
        _gameMenu.ApplyThemeOnShopMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        gameMenu.transform.GetChild(2).gameObject.SetActive(true);
        gameMenu.transform.GetChild(2).GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
        gspRelation = true;
    }

    /// <summary>
    /// Works like OnShop but opens settings and sets gsgRelation. Only switches saved as Off have
    /// their knob moved, to x -36.5; switches saved as On are not repositioned here.
    /// </summary>
    public void OnSettings()
    {
        gamePlay.SetActive(false);

        gameMenu.SetActive(true);
        _gameMenu.ApplyThemeOnSettingsMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        gameMenu.transform.GetChild(3).gameObject.SetActive(true);

        if (PlayerPrefs.GetString("Sound", "On").Equals("Off"))
        {
            gameMenu.transform.GetChild(3).GetChild(1).GetChild(1).GetChild(1).GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(-36.5f, 0, 0);
        }
        if (PlayerPrefs.GetString("Music", "On").Equals("Off"))
        {
            gameMenu.transform.GetChild(3).GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(-36.5f, 0, 0);
        }
        if (PlayerPrefs.GetString("Notify", "On").Equals("Off"))
        {
            gameMenu.transform.GetChild(3).GetChild(1).GetChild(3).GetChild(1).GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(-36.5f, 0, 0);
        }

        gsgRelation = true;
    }

    /// <summary>
    /// Writes the first picture's word into the front of the hint row for this answer length. For
    /// example, if the picture words are SUN and FLOWER and the row has nine places, places 0 to 2
    /// get S, U and N. The tiles are then sent back to the bar, which shows the hint letters again,
    /// and 70 coins are charged.
    /// </summary>
    public void Reveal1stImage()
    {
        // Hint costs are checked against the saved coins, which SetTotalCoins writes before its
        // count-down, so a count-down still running cannot pay for a second hint.
        if (PlayerPrefs.GetInt("Coins", 100) >= 70)
        {
            if (hintSlot == null)
            {
                // The hint row is chosen by answer length in the same way as the slot row, child
                // length minus one.
                hintSlot = hints.GetChild(_gameMenu.levelKey[PlayerPrefs.GetInt("LevelId", 1) - 1].Length - 1);
                hintSlot.gameObject.SetActive(true);
            }

            for (int n = 0; n < _gameMenu.image1Key[PlayerPrefs.GetInt("LevelId", 1) - 1].Length; n++)
            {
                hintSlot.GetChild(n).GetComponent<Text>().text = _gameMenu.image1Key[PlayerPrefs.GetInt("LevelId", 1) - 1][n].ToString();
            }

            ResetAlphabets();

            StartCoroutine(SetTotalCoins(70, 70, 7, "Subtraction"));
        }
        else
        {
            OnShop();
        }
    }

    /// <summary>
    /// Fills the rest of the hint row, from the first picture word's length to the row's end, with
    /// the second picture's word: place n takes letter n minus that length. With SUN and FLOWER,
    /// place 3 gets F and place 8 gets R.
    /// </summary>
    public void Reveal2ndImage()
    {
        if (PlayerPrefs.GetInt("Coins", 100) >= 70)
        {
            if (hintSlot == null)
            {
                hintSlot = hints.GetChild(_gameMenu.levelKey[PlayerPrefs.GetInt("LevelId", 1) - 1].Length - 1);
                hintSlot.gameObject.SetActive(true);
            }

            for (int n = _gameMenu.image1Key[PlayerPrefs.GetInt("LevelId", 1) - 1].Length; n < hintSlot.childCount; n++)
            {
                hintSlot.GetChild(n).GetComponent<Text>().text = _gameMenu.image2Key[PlayerPrefs.GetInt("LevelId", 1) - 1][n - _gameMenu.image1Key[PlayerPrefs.GetInt("LevelId", 1) - 1].Length].ToString();
            }

            ResetAlphabets();

            StartCoroutine(SetTotalCoins(70, 70, 7, "Subtraction"));
        }
        else
        {
            OnShop();
        }
    }

    /// <summary>
    /// Hides one random decoy tile for 10 coins. Tiles Alphabet1 to AlphabetN hold the answer, so
    /// the draw runs from N + 1 to 14; for a 5-letter answer, Random.Range(6, 15) gives 6 to 14. A
    /// draw that hits a hidden or absent tile makes the method call itself again.
    /// CheckIfRandomAlphabetExist first confirms that a candidate is left, and when none is left
    /// nothing is charged.
    /// </summary>
    public void DeleteAlphabet()
    {
        if (PlayerPrefs.GetInt("Coins", 100) >= 10)
        {
            if (CheckIfRandomAlphabetExist(PlayerPrefs.GetInt("LevelId", 1)))
            {
                int _random = Random.Range(_gameMenu.levelKey[PlayerPrefs.GetInt("LevelId", 1) - 1].Length + 1, 15);

                GameObject _gameObject = null;
                if (alphabets.Find("Alphabet" + _random))
                {
                    _gameObject = alphabets.Find("Alphabet" + _random).gameObject;
                }

                if (_gameObject != null && _gameObject.activeSelf)
                {
                    _gameObject.SetActive(false);
                }
                else
                {
                    DeleteAlphabet();
                    return;
                }

                StartCoroutine(SetTotalCoins(10, 10, 1, "Subtraction"));
            }
        }
        else
        {
            OnShop();
        }
    }

    /// <summary>
    /// Transform.Find only searches direct children, so a decoy sitting in a slot counts as absent
    /// both here and in DeleteAlphabet.
    /// </summary>
    private bool CheckIfRandomAlphabetExist(int _levelId)
    {
        for (int i = _gameMenu.levelKey[_levelId - 1].Length + 1; i < 15; i++)
        {
            if (alphabets.Find("Alphabet" + i) && alphabets.Find("Alphabet" + i).gameObject.activeSelf)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Writes the answer's letter into the first empty place of the hint row and charges 35 coins
    /// only when such a place exists. When the row is already full nothing is charged, but the
    /// tiles are still reset. hintSlot is reassigned on every call, by answer length, so it is the
    /// same row that any earlier hint used.
    /// </summary>
    public void HintAlphabet()
    {
        if (PlayerPrefs.GetInt("Coins", 100) >= 35)
        {
            hintSlot = hints.GetChild(_gameMenu.levelKey[PlayerPrefs.GetInt("LevelId", 1) - 1].Length - 1);

            if (!hintSlot.gameObject.activeSelf)
            {
                hintSlot.gameObject.SetActive(true);
            }

            for (int i = 0; i < hintSlot.childCount; i++)
            {
                if (hintSlot.GetChild(i).GetComponent<Text>().text.Length == 0)
                {
                    hintSlot.GetChild(i).GetComponent<Text>().text = _gameMenu.levelKey[PlayerPrefs.GetInt("LevelId", 1) - 1][i].ToString();
                    StartCoroutine(SetTotalCoins(35, 35, 5, "Subtraction"));
                    break;
                }
            }

            ResetAlphabets();
        }
        else
        {
            OnShop();
        }
    }

    /// <summary>
    /// Charges 150 coins and solves the level by placing the answer tiles in the slots. The tiles
    /// first go back to the bar, then hint places that already show a letter are hidden up to the
    /// first empty one, just as a tile placed by hand hides the hint beneath it.
    /// </summary>
    public void SkipLevel()
    {
        if (PlayerPrefs.GetInt("Coins", 100) >= 150)
        {
            ResetAlphabets();

            if (hintSlot != null)
            {
                for (int i = 0; i < hintSlot.childCount; i++)
                {
                    if (hintSlot.GetChild(i).GetComponent<Text>().text.Length == 0)
                    {
                        break;
                    }
                    else
                    {
                        hintSlot.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }

            // With every tile back in the bar and sibling order kept by tile number, child 0 is
            // always the next answer tile, Alphabet1, Alphabet2 and so on. Moving it out makes
            // the next tile child 0. Once every slot is filled, CheckSlotStatus sees a correct
            // answer on the next frame and completes the level.
            for (int j = 0; j < activeSlot.childCount; j++)
            {
                Transform alphabet = alphabets.GetChild(0);
                alphabet.parent = activeSlot.GetChild(j);
                alphabet.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
                alphabet.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 60);
            }

            StartCoroutine(SetTotalCoins(150, 150, 10, "Subtraction"));
        }
        else
        {
            OnShop();
        }
    }

    public void GetCoins()
    {
        // Coins are not added here; they arrive when AdsNetwork raises IncentiveAdReward, which
        // GetCoinsReward handles while this screen is enabled.
        AdsNetwork.ShowIncentiveAd("admob");
    }

    private void GetCoinsReward()
    {

        // Adds 10 coins, animated as ten one-coin steps.
        StartCoroutine(SetTotalCoins(10, 10, 1, "Addition"));
    }

    /// <summary>
    /// Writes the saved total once, before the count-down starts, then animates the coin counter
    /// one step per frame. For example, (70, 70, 7) saves Coins minus 70, then takes ten steps of 7.
    /// The label and the saved value can differ while it runs.
    /// </summary>
    IEnumerator SetTotalCoins(int _coins, int _counter, int _jump, string _type)
    {
        // Only the first call has _counter equal to _coins, so the saved total changes once; the
        // recursive calls only move the label.
        if (_counter == _coins)
        {
            if (_type.Equals("Addition"))
            {
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 100) + _coins);
            }
            else
            {
                if (_type.Equals("Subtraction"))
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 100) - _coins);
                }
            }
        }

        // Each step waits a frame, parses the label, moves it by _jump and starts a new coroutine
        // for the next step, so the label must hold a plain integer. With (35, 35, 5) there are
        // seven steps, and the counter goes 35, 30 and so on down to 0.
        if (_counter > 0)
        {
            yield return new WaitForSeconds(0);

            _counter -= _jump;

            if (_type.Equals("Addition"))
            {
                coins.text = (int.Parse(coins.text) + _jump).ToString();
            }
            else
            {
                if (_type.Equals("Subtraction"))
                {
                    coins.text = (int.Parse(coins.text) - _jump).ToString();
                }
            }

            StartCoroutine(SetTotalCoins(_coins, _counter, _jump, _type));
        }
    }

    /// <summary>
    /// Sends each tile in activeSlot back to the bar. It shows the hint letter for that slot again,
    /// restores the tile's home position and full size of 100, and moves it before the first bar
    /// tile with a higher number, which keeps siblings ordered by number. For example, Alphabet5
    /// returning to a bar of Alphabet1 to 3 and Alphabet7 lands at index 3. activeSlot must already
    /// be set by EnableKeySlot.
    /// </summary>
    public void ResetAlphabets()
    {
        for (int i = 0; i < activeSlot.childCount; i++)
        {
            Transform alphabet = null;
            if (activeSlot.GetChild(i).childCount != 0)
            {
                alphabet = activeSlot.GetChild(i).GetChild(0);
            }

            if (alphabet != null)
            {
                if (hintSlot != null)
                {
                    hintSlot.GetChild(alphabet.parent.GetSiblingIndex()).gameObject.SetActive(true);
                }

                alphabet.parent = alphabets;
                alphabet.GetComponent<RectTransform>().anchoredPosition = anchoredPositions[int.Parse(alphabet.name.Substring("Alphabet".Length)) - 1];
                alphabet.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);

                for (int j = 0; j < alphabets.childCount; j++)
                {
                    if (int.Parse(alphabet.name.Substring("Alphabet".Length)) < int.Parse(alphabets.GetChild(j).name.Substring("Alphabet".Length)))
                    {
                        alphabet.SetSiblingIndex(j);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Swaps each tile's position with that of a randomly chosen tile, which may be itself. Only
    /// positions change and sibling order does not, so tile numbers and child order still agree.
    /// SaveAlphabetsPositions then records the new home positions.
    /// </summary>
    public void ShuffleAlphabets()
    {
        for (int i = 0; i < alphabets.childCount; i++)
        {
            int _random = Random.Range(0, alphabets.childCount);
            Vector3 _anchored = alphabets.GetChild(i).GetComponent<RectTransform>().anchoredPosition;
            alphabets.GetChild(i).GetComponent<RectTransform>().anchoredPosition = alphabets.GetChild(_random).GetComponent<RectTransform>().anchoredPosition;
            alphabets.GetChild(_random).GetComponent<RectTransform>().anchoredPosition = _anchored;
        }

        SaveAlphabetsPositions();
    }

    /// <summary>
    /// Records each tile's current position under its number. Only direct children of the bar are
    /// found, so this must run while all tiles are in the bar.
    /// </summary>
    private void SaveAlphabetsPositions()
    {
        for (int i = 1; i <= 14; i++)
        {
            if (alphabets.Find("Alphabet" + i) != null)
            {
                anchoredPositions[i - 1] = alphabets.GetChild(alphabets.Find("Alphabet" + i).GetSiblingIndex()).GetComponent<RectTransform>().anchoredPosition;
            }
        }
    }

    /// <summary>
    /// Each tile's button passes itself in. A tile whose parent's name contains Slot is in a slot,
    /// so it goes back to its home position and numbered place in the bar and the hint letter there
    /// shows again. Any other tile moves into the first empty slot, shrinks from 100 to 60 and
    /// hides the hint letter there. When every slot is full, the tap does nothing.
    /// </summary>
    public void OnAlphabetClick(Button _button)
    {
        if (!_button.transform.parent.name.Contains("Slot"))
        {
            int n = FindEmptySlot();
            if (n != -1)
            {
                if (hintSlot != null)
                {
                    hintSlot.GetChild(n).gameObject.SetActive(false);
                }

                _button.transform.parent = activeSlot.GetChild(n);

                _button.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
                _button.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 60);
            }
        }
        else
        {
            if (hintSlot != null)
            {
                hintSlot.GetChild(_button.transform.parent.GetSiblingIndex()).gameObject.SetActive(true);
            }

            _button.transform.parent = alphabets;

            _button.GetComponent<RectTransform>().anchoredPosition = anchoredPositions[int.Parse(_button.name.Substring("Alphabet".Length)) - 1];
            _button.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);

            for (int i = 0; i < alphabets.childCount; i++)
            {
                if (int.Parse(_button.name.Substring("Alphabet".Length)) < int.Parse(alphabets.GetChild(i).name.Substring("Alphabet".Length)))
                {
                    _button.transform.SetSiblingIndex(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the first slot with no tile, or -1 when all slots are full. A slot's
    /// tile is its only child.
    /// </summary>
    private int FindEmptySlot()
    {
        for (int i = 0; i < activeSlot.childCount; i++)
        {
            if (activeSlot.GetChild(i).childCount.Equals(0))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// When all slots are filled, compares each tile's tag with its slot's tag. The first mismatch
    /// shows WrongBar, and reaching the last slot without a mismatch shows CorrectBar and starts
    /// the completion coroutine. While a result shows, the bar grows from 100 to 180 high and the
    /// slot row moves to y -41; once a slot empties, both go back. Checking the current sprite name
    /// first keeps each change, sound and coroutine to once per state.
    /// </summary>
    private void CheckSlotStatus()
    {
        if (IsSlotFilled())
        {
            for (int i = 0; i < activeSlot.childCount; i++)
            {
                if (!activeSlot.GetChild(i).GetChild(0).tag.Equals(activeSlot.GetChild(i).tag))
                {
                    if (!slotsBar.sprite.name.Equals("WrongBar"))
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().FailSound();

                        slotsBar.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "WrongBar");
                        slotsBar.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 180);
                        slotsBar.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -209, 0);
                        activeSlot.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -41, 0);
                    }

                    break;
                }

                if (i == activeSlot.childCount - 1)
                {
                    if (!slotsBar.sprite.name.Equals("CorrectBar"))
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().SuccessSound();

                        slotsBar.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "CorrectBar");
                        slotsBar.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 180);
                        slotsBar.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -209, 0);
                        activeSlot.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -41, 0);

                        StartCoroutine(EnableLevelCompletePanel(PlayerPrefs.GetInt("LevelId", 1)));
                    }
                }
            }
        }
        else
        {
            if (!slotsBar.sprite.name.Equals("Bar"))
            {
                slotsBar.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Bar");
                slotsBar.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 100);
                slotsBar.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -250, 0);
                activeSlot.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }
    }

    private bool IsSlotFilled()
    {
        for (int i = 0; i < activeSlot.childCount; i++)
        {
            if (activeSlot.GetChild(i).childCount == 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Saves Level&lt;id&gt; as Solved and adds 10 coins to the saved total before the one-second
    /// pause. The coin label is not changed here; NextLevel refreshes it. The panel is then themed,
    /// one of nine title sprites is picked at random, and the slot row for the answer length shows
    /// one letter every quarter second.
    /// </summary>
    IEnumerator EnableLevelCompletePanel(int _levelId)
    {
        PlayerPrefs.SetString("Level" + _levelId, "Solved");
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 100) + 10);

        yield return new WaitForSeconds(1f);
        levelCompletePanel.SetActive(true);

        lcBackground.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Background");
        lcHeader.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Bar");
        lcPanel.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Panel");

        string[] texts = { "Awesome", "Divine", "Good", "Great", "Perfect", "Splendid", "Superb", "Victory", "Wow" };
        lcTitle.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + texts[Random.Range(0, texts.Length)]);
        lcTitle.SetNativeSize();
        lcStatement.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Statement");
        lcSlotsBar.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Bar");

        Transform slot = levelCompletePanel.transform.GetChild(1).GetChild(2).GetChild(_gameMenu.levelKey[_levelId - 1].Length - 1);
        slot.gameObject.SetActive(true);
        foreach (Image image in slot.GetComponentsInChildren<Image>())
        {
            image.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Slot");
        }

        lcCoinsEarned.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "CoinsEarned");
        lcAmount.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "+10");
        lcNext.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Next");
        lcAds.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Ads");
        lcRate.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Rate1");

        for (int i = 0; i < slot.childCount; i++)
        {
            yield return new WaitForSeconds(0.25f);
            slot.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + _gameMenu.levelKey[_levelId - 1][i].ToString());
        }

        yield return new WaitForSeconds(0.25f);
        // Scales up the panel's children from index 3 up to, but not including, the third from
        // last. NextLevel sets these to scale 0, so each grows from nothing.
        for (int i = 3; i < levelCompletePanel.transform.GetChild(1).childCount - 3; i++)
        {
            StartCoroutine(ScaleUp(levelCompletePanel.transform.GetChild(1).GetChild(i).GetComponent<RectTransform>()));
        }

        // Constant.adShownCount is shared static state: every second completion shows a
        // non-rewarded ad and sets the count back to 0.
        Constant.adShownCount++;
        if (Constant.adShownCount == 2)
        {
            AdsNetwork.ShowNonIncentiveAd("unity");
            Constant.adShownCount = 0;
        }
    }

    /// <summary>
    /// Grows the scale by 0.05 per frame, so starting from 0 it needs about twenty frames to pass
    /// 1. Each element that finishes enables the buttons from child 6 on and starts the effects on
    /// children 7 and 8, so that part runs once per scaled element.
    /// </summary>
    IEnumerator ScaleUp(RectTransform _rectTransform)
    {
        yield return new WaitForSeconds(0);

        _rectTransform.localScale = new Vector3(_rectTransform.localScale.x + 0.05f, _rectTransform.localScale.y + 0.05f, _rectTransform.localScale.z);

        if (_rectTransform.localScale.x <= 1)
        {
            StartCoroutine(ScaleUp(_rectTransform));
        }
        else
        {
            for (int i = 6; i < levelCompletePanel.transform.GetChild(1).childCount; i++)
            {
                levelCompletePanel.transform.GetChild(1).GetChild(i).GetComponent<Button>().interactable = true;
                if (i == 7)
                {
                    levelCompletePanel.transform.GetChild(1).GetChild(i).GetChild(0).GetComponent<Animation>().Play();
                }
                if (i == 8)
                {
                    StartCoroutine(AnimateRate(levelCompletePanel.transform.GetChild(1).GetChild(i).GetComponent<Image>()));
                }
            }
        }
    }

    IEnumerator AnimateRate(Image _image)
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Resets the completion panel and then loads the next level. The panel steps undo what the
    /// completion showed: slot rows get blank Slot sprites and are hidden, scaled children return
    /// to 0, and buttons are disabled until the next reveal finishes.
    /// </summary>
    public void NextLevel()
    {
        int _levelId = 1;

        // Picks the lowest level number from 1 to 120 not saved as solved. If all are solved,
        // _levelId stays 1.
        for (int i = 1; i <= 120; i++)
        {
            if (PlayerPrefs.GetString("Level" + i, "Unsolved").Equals("Unsolved"))
            {
                _levelId = i;
                break;
            }
        }

        levelCompletePanel.SetActive(false);

        for (int i = 0; i < levelCompletePanel.transform.GetChild(1).GetChild(2).childCount; i++)
        {
            if (levelCompletePanel.transform.GetChild(1).GetChild(2).GetChild(i).gameObject.activeSelf)
            {
                for (int j = 0; j < levelCompletePanel.transform.GetChild(1).GetChild(2).GetChild(i).childCount; j++)
                {
                    levelCompletePanel.transform.GetChild(1).GetChild(2).GetChild(i).GetChild(j).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + "Slot");
                }
            }

            levelCompletePanel.transform.GetChild(1).GetChild(2).GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 3; i < levelCompletePanel.transform.GetChild(1).childCount - 3; i++)
        {
            levelCompletePanel.transform.GetChild(1).GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(0, 0, 1);
        }

        for (int i = 6; i < levelCompletePanel.transform.GetChild(1).childCount; i++)
        {
            levelCompletePanel.transform.GetChild(1).GetChild(i).GetComponent<Button>().interactable = false;
            if (i == 7)
            {
                levelCompletePanel.transform.GetChild(1).GetChild(i).GetChild(0).GetComponent<Animation>().Stop();
            }
            if (i == 8)
            {
                StopCoroutine(AnimateRate(levelCompletePanel.transform.GetChild(1).GetChild(i).GetComponent<Image>()));
            }
        }

        // Read from the saved total, which already includes the 10-coin reward for the finished
        // level.
        coins.text = PlayerPrefs.GetInt("Coins", 100).ToString();
        PlayerPrefs.SetInt("LevelId", _levelId);

        // ResetAlphabets must run while activeSlot is still the old level's row, since
        // EnableKeySlot below replaces it. Reactivating every tile brings back decoys that
        // DeleteAlphabet hid.
        ResetAlphabets();

        for (int i = 0; i < alphabets.childCount; i++)
        {
            alphabets.GetChild(i).gameObject.SetActive(true);
        }

        if (hintSlot != null)
        {
            for (int i = 0; i < hintSlot.childCount; i++)
            {
                hintSlot.GetChild(i).GetComponent<Text>().text = "";
            }

            hintSlot.gameObject.SetActive(false);
            hintSlot = null;
        }

        // Same rebuild order as in OnEnable, with the shuffle and position save last.
        PopulateImages(PlayerPrefs.GetInt("LevelId", 1));

        EnableKeySlot(PlayerPrefs.GetInt("LevelId", 1));

        PopulateKeyAlphabets(PlayerPrefs.GetInt("LevelId", 1));

        PopulateRandomAlphabets(PlayerPrefs.GetInt("LevelId", 1));

        ShuffleAlphabets();
    }

    public void RateGame()
    {
        // Opens a fixed store address through Application.OpenURL and changes no game state.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lr.pics.to.word.search.mystery.word.guessing.game");
    }
}
