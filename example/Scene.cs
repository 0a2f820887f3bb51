// Stand-in for the game's Unity scene, which is not here: builds the objects the scripts need,
// sets their public fields, binds each button's OnClick as the scene would, and starts them on the
// stand-in engine. The console start and the tests both build the game through this class.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Every lookup the class offers (Tap, TopScreen, CoinLabel, Show) walks the live hierarchy by name
/// and child order. The order of the Add calls in the Build methods therefore fixes the child index
/// of each object, and reordering them moves those indices.
/// </summary>
public class Scene
{
    /// <summary>
    /// Holds only the objects that Add made with no parent: the camera, the purchaser and the
    /// canvas. Unload destroys just these.
    /// </summary>
    private readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// The clip every button hands to SoundManager.ButtonClick. AddButton's listener reads this
    /// field when a button is clicked, not when it is built.
    /// </summary>
    private AudioClip click;

    public SoundManager soundManager { get; private set; }

    public Purchaser purchaser { get; private set; }

    public GameMenu gameMenu { get; private set; }

    public GamePlay gamePlay { get; private set; }

    /// <summary>
    /// Builds the scene with the canvas hidden, so the scripts wake only once every field is set,
    /// then shows it and runs the first frame.
    /// </summary>
    public static Scene Build()
    {
        Scene _scene = new Scene();
        _scene.BuildObjects();
        // Build returns only after this frame has run, so a caller never gets a scene whose
        // scripts have not started.
        Engine.Frame();
        return _scene;
    }

    private void BuildObjects()
    {
        // The camera is its own root, outside the canvas, so hiding or showing screens never
        // touches the music source or SoundManager on it.
        GameObject _camera = Add("Main Camera", null);
        _camera.AddComponent<AudioSource>().clip = new AudioClip { name = "Music" };
        soundManager = _camera.AddComponent<SoundManager>();
        soundManager.fail = new AudioClip { name = "Fail" };
        soundManager.success = new AudioClip { name = "Success" };
        click = new AudioClip { name = "Click" };

        // The purchaser also sits on its own root, so the shop buttons' lambdas reach it through
        // the purchaser property, whatever screen is shown.
        purchaser = Add("Purchaser", null).AddComponent<Purchaser>();

        GameObject _canvas = Add("Canvas", null);
        // The canvas is made inactive before any child is added, so every component below is
        // attached under a hidden parent until the last line of BuildObjects.
        _canvas.SetActive(false);
        GameObject _menuObject = Add("GameMenu", _canvas.transform);
        gameMenu = _menuObject.AddComponent<GameMenu>();
        GameObject _playObject = Add("GamePlay", _canvas.transform);
        // GamePlay starts hidden, and TopScreen checks it before the menus, so the first screen
        // reported is a menu.
        _playObject.SetActive(false);
        gamePlay = _playObject.AddComponent<GamePlay>();
        purchaser.gameMenu = gameMenu;
        gameMenu.gameMenu = _menuObject;
        gameMenu.gamePlay = _playObject;

        // These calls run in this order, which sets GameMenu's children: MainMenu is child 0, then
        // ExitMenu, ShopMenu, SettingsMenu, PackMenu, LevelMenu and ThemeMenu.
        BuildMainMenu(gameMenu, _menuObject.transform);
        BuildExitMenu(gameMenu, _menuObject.transform);
        BuildShopMenu(gameMenu, _menuObject.transform);
        BuildSettingsMenu(gameMenu, _menuObject.transform);
        BuildPackMenu(gameMenu, _menuObject.transform);
        BuildLevelMenu(gameMenu, _menuObject.transform);
        BuildThemeMenu(gameMenu, _menuObject.transform);
        // The loop starts at 1, so only MainMenu stays active. TopScreen takes the last active
        // child, so MainMenu is on top after the build.
        for (int i = 1; i < _menuObject.transform.childCount; i++)
        {
            _menuObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        BuildGamePlay(gamePlay, _playObject);
        // The canvas is shown only after every field and listener is set.
        _canvas.SetActive(true);
    }

    private void BuildMainMenu(GameMenu _m, Transform _parent)
    {
        _m.mmBackground = AddImage("MainMenu", _parent);
        Transform _main = _m.mmBackground.transform;
        // The screen object is the background image's own GameObject, so hiding mainMenu hides
        // everything built under it.
        _m.mainMenu = _main.gameObject;
        _m.mmHeader = AddImage("mmHeader", _main);
        _m.exit = AddButton("exit", _m.mmHeader.transform, _m.OnExit);
        _m.mmCoinsBar = AddImage("mmCoinsBar", _m.mmHeader.transform);
        // This label keeps Text's empty start text. It is the only Text under MainMenu, which is
        // how CoinLabel finds it.
        AddText("mmCoins", _m.mmCoinsBar.transform);
        _m.mmShop = AddButton("mmShop", _m.mmHeader.transform, _m.OnShop);
        _m.settings = AddButton("settings", _m.mmHeader.transform, _m.OnSettings);
        _m.image1 = AddImage("image1", _main);
        _m.image1.gameObject.AddComponent<Animation>();
        _m.image2 = AddImage("image2", _main);
        _m.image2.gameObject.AddComponent<Animation>();
        _m.image3 = AddImage("image3", _main);
        _m.image3.gameObject.AddComponent<Animation>();
        _m.play = AddButton("play", _main, _m.OnPlay);
        _m.themes = AddButton("themes", _main, _m.OnThemes);
        _m.ads = AddButton("ads", _main, _m.OnFree);
        _m.adsCircle = AddImage("adsCircle", _m.ads.transform);
        _m.rate = AddButton("rate", _main, _m.OnRate);
        _m.more = AddButton("more", _main, _m.OnMore);
        _m.stats = AddButton("stats", _main, _m.OnStats);
    }

    private void BuildExitMenu(GameMenu _m, Transform _parent)
    {
        _m.emBackground = AddImage("ExitMenu", _parent);
        _m.exitMenu = _m.emBackground.gameObject;
        _m.emHeader = AddImage("emHeader", _m.exitMenu.transform);
        // Each back button passes the screen it sits on to the shared OnBack. The lambda reads
        // _m.exitMenu at click time, and the field is set just above.
        _m.emBack = AddButton("emBack", _m.emHeader.transform, () => _m.OnBack(_m.exitMenu));
        _m.emPanel = AddImage("emPanel", _m.exitMenu.transform);
        _m.emTitle = AddImage("emTitle", _m.emPanel.transform);
        _m.emMessage = AddImage("emMessage", _m.emPanel.transform);
        _m.yes = AddButton("yes", _m.emPanel.transform, _m.OnYes);
        _m.no = AddButton("no", _m.emPanel.transform, _m.OnNo);
    }

    private void BuildShopMenu(GameMenu _m, Transform _parent)
    {
        _m.spmBackground = AddImage("ShopMenu", _parent);
        _m.shopMenu = _m.spmBackground.gameObject;
        _m.spmHeader = AddImage("spmHeader", _m.shopMenu.transform);
        _m.spmBack = AddButton("spmBack", _m.spmHeader.transform, () => _m.OnBack(_m.shopMenu));
        _m.spmCoinsBar = AddImage("spmCoinsBar", _m.spmHeader.transform);
        // Only the shop's coin label starts at "0"; those on the main and theme screens start
        // empty.
        AddText("spmCoins", _m.spmCoinsBar.transform).text = "0";
        _m.spmPanel = AddImage("spmPanel", _m.shopMenu.transform);
        Transform _panel = _m.spmPanel.transform;
        _m.spmTitle = AddImage("spmTitle", _panel);
        // coins10 is the one pack that goes to OnFree, like the main menu's ads button, rather
        // than to the purchaser.
        _m.coins10 = AddButton("coins10", _panel, _m.OnFree);
        _m.price1 = AddImage("price1", _m.coins10.transform);
        // Each paid pack passes its own product id constant. The lambda reads the purchaser
        // property when clicked.
        _m.coins200 = AddButton("coins200", _panel, () => purchaser.BuyConsumable(Purchaser.coins200ProductId));
        _m.price2 = AddImage("price2", _m.coins200.transform);
        _m.coins420 = AddButton("coins420", _panel, () => purchaser.BuyConsumable(Purchaser.coins420ProductId));
        _m.price3 = AddImage("price3", _m.coins420.transform);
        _m.coins1200 = AddButton("coins1200", _panel, () => purchaser.BuyConsumable(Purchaser.coins1200ProductId));
        _m.price4 = AddImage("price4", _m.coins1200.transform);
        _m.coins2600 = AddButton("coins2600", _panel, () => purchaser.BuyConsumable(Purchaser.coins2600ProductId));
        _m.price5 = AddImage("price5", _m.coins2600.transform);
        _m.coins7250 = AddButton("coins7250", _panel, () => purchaser.BuyConsumable(Purchaser.coins7250ProductId));
        _m.price6 = AddImage("price6", _m.coins7250.transform);
        // The shop's blockAds and the settings' RemoveAds row call the same purchase with the same
        // id.
        _m.blockAds = AddButton("blockAds", _panel, () => purchaser.BuyNonConsumable(Purchaser.removeAdsProductId));
        _m.price7 = AddImage("price7", _m.blockAds.transform);
    }

    /// <summary>
    /// The panel's rows 1 to 3 are Sound, Music and Notify; in each, child 1 is the switch bar and
    /// its child 0 the knob, which OnSwitch tells apart by the row's name.
    /// </summary>
    private void BuildSettingsMenu(GameMenu _m, Transform _parent)
    {
        _m.sgmBackground = AddImage("SettingsMenu", _parent);
        _m.settingsMenu = _m.sgmBackground.gameObject;
        _m.sgmHeader = AddImage("sgmHeader", _m.settingsMenu.transform);
        _m.sgmBack = AddButton("sgmBack", _m.sgmHeader.transform, () => _m.OnBack(_m.settingsMenu));
        _m.sgmPanel = AddImage("sgmPanel", _m.settingsMenu.transform);
        Transform _panel = _m.sgmPanel.transform;
        _m.sgmTitle = AddImage("sgmTitle", _panel);
        // Each row adds its icon, then its switch, then its title. That makes the switch child 1,
        // as the summary above needs; adding anything before the switch shifts it.
        Transform _sound = Add("Sound", _panel).transform;
        _m.soundIcon = AddImage("soundIcon", _sound);
        _m.soundSwitch = AddImage("soundSwitch", _sound);
        _m.soundKnob = AddKnob("soundKnob", _m.soundSwitch.transform);
        _m.soundTitle = AddImage("soundTitle", _sound);
        Transform _music = Add("Music", _panel).transform;
        _m.musicIcon = AddImage("musicIcon", _music);
        _m.musicSwitch = AddImage("musicSwitch", _music);
        _m.musicKnob = AddKnob("musicKnob", _m.musicSwitch.transform);
        _m.musicTitle = AddImage("musicTitle", _music);
        Transform _notify = Add("Notify", _panel).transform;
        _m.notifyIcon = AddImage("notifyIcon", _notify);
        _m.notifySwitch = AddImage("notifySwitch", _notify);
        _m.notifyKnob = AddKnob("notifyKnob", _m.notifySwitch.transform);
        _m.notifyTitle = AddImage("notifyTitle", _notify);
        // Rate, RemoveAds and Like are rows that are themselves buttons, unlike the three switch
        // rows, whose only button is the knob.
        Transform _rate = AddButton("Rate", _panel, _m.OnRate).transform;
        _m.rateIcon = AddImage("rateIcon", _rate);
        _m.rateTitle = AddImage("rateTitle", _rate);
        Transform _ads = AddButton("RemoveAds", _panel, () => purchaser.BuyNonConsumable(Purchaser.removeAdsProductId)).transform;
        _m.adsIcon = AddImage("adsIcon", _ads);
        _m.adsTitle = AddImage("adsTitle", _ads);
        Transform _like = AddButton("Like", _panel, _m.OnFacebook).transform;
        _m.likeIcon = AddImage("likeIcon", _like);
        _m.likeTitle = AddImage("likeTitle", _like);
    }

    private Image AddKnob(string _name, Transform _parent)
    {
        // _knob is declared first so the lambda captures the variable. It is read only when the
        // knob is clicked, by which point it holds the Image that AddButton returned.
        Image _knob = null;
        _knob = AddButton(_name, _parent, () => gameMenu.OnSwitch(_knob.gameObject));
        // Each of the three knobs carries its own Animation component.
        _knob.gameObject.AddComponent<Animation>();
        return _knob;
    }

    /// <summary>
    /// Child 1, its child 0 holds the cells Pack1 to Pack12: 0 name, 1 arrow (hidden), 2 lock,
    /// 3 played badge with its "n/10" text.
    /// </summary>
    private void BuildPackMenu(GameMenu _m, Transform _parent)
    {
        _m.pmBackground = AddImage("PackMenu", _parent);
        _m.packMenu = _m.pmBackground.gameObject;
        _m.pmHeader = AddImage("pmHeader", _m.packMenu.transform);
        _m.pmBack = AddButton("pmBack", _m.pmHeader.transform, () => _m.OnBack(_m.packMenu));
        _m.pmTitle = AddImage("pmTitle", _m.pmHeader.transform);
        // PackMenu's children are pmHeader (0) and pmScroll (1), and pmGrid is pmScroll's only
        // child. This is the path the summary above describes.
        Transform _grid = Add("pmGrid", Add("pmScroll", _m.packMenu.transform).transform).transform;
        // Pack1 to Pack12 become grid children 0 to 11, in number order.
        for (int i = 1; i <= 12; i++)
        {
            Image _cell = null;
            // Each pass declares its own _cell, so each lambda captures its own cell rather than
            // the last one made.
            _cell = AddButton("Pack" + i, _grid, () => _m.OnPack(_cell.gameObject));
            AddImage("Name", _cell.transform);
            AddImage("Arrow", _cell.transform).gameObject.SetActive(false);
            AddImage("Lock", _cell.transform);
            // The Count text lives under the Played image, not directly under the cell, and starts
            // at "0/10".
            AddText("Count", AddImage("Played", _cell.transform).transform).text = "0/10";
        }
    }

    /// <summary>
    /// Child 0 the header, children 1 to 12 the pack grids of ten level cells each (hidden), and
    /// the title last.
    /// </summary>
    private void BuildLevelMenu(GameMenu _m, Transform _parent)
    {
        _m.lmBackground = AddImage("LevelMenu", _parent);
        _m.levelMenu = _m.lmBackground.gameObject;
        _m.lmHeader = AddImage("lmHeader", _m.levelMenu.transform);
        _m.lmBack = AddButton("lmBack", _m.lmHeader.transform, () => _m.OnBack(_m.levelMenu));
        // Grid p becomes child p of LevelMenu, because lmHeader was added first as child 0.
        for (int p = 1; p <= 12; p++)
        {
            GameObject _grid = Add("Grid" + p, _m.levelMenu.transform);
            // Levels are numbered across packs. For p = 3 the loop runs from 10 * 3 - 9 = 21 to
            // 30, making Level21 to Level30.
            for (int n = 10 * p - 9; n <= 10 * p; n++)
            {
                Image _cell = null;
                _cell = AddButton("Level" + n, _grid.transform, () => _m.OnLevel(_cell.gameObject));
                // Each level cell's Tick starts hidden.
                AddImage("Tick", _cell.transform).gameObject.SetActive(false);
            }
            // Each grid is hidden only after its ten cells are added.
            _grid.SetActive(false);
        }
        // lmTitle is added after the loop, so it lands as child 13 and the grid indices stay 1 to
        // 12.
        _m.lmTitle = AddImage("lmTitle", _m.levelMenu.transform);
    }

    /// <summary>
    /// Children 1 to 6 are the theme cells, each with its selection mark and its lock, which holds
    /// the buy button named after its price.
    /// </summary>
    private void BuildThemeMenu(GameMenu _m, Transform _parent)
    {
        _m.tmBackground = AddImage("ThemeMenu", _parent);
        _m.themeMenu = _m.tmBackground.gameObject;
        _m.tmHeader = AddImage("tmHeader", _m.themeMenu.transform);
        _m.tmBack = AddButton("tmBack", _m.tmHeader.transform, () => _m.OnBack(_m.themeMenu));
        _m.tmTitle = AddImage("tmTitle", _m.tmHeader.transform);
        _m.tmCoinsBar = AddImage("tmCoinsBar", _m.tmHeader.transform);
        AddText("tmCoins", _m.tmCoinsBar.transform);
        _m.tmShop = AddButton("tmShop", _m.tmHeader.transform, _m.OnShop);
        // This order sets the cells' child indices under ThemeMenu: Grey is child 1 and Purple
        // child 6, after tmHeader at 0.
        string[] _themes = { "Grey", "Blue", "Yellow", "Green", "Red", "Purple" };
        Image[] _buy = new Image[_themes.Length];
        for (int i = 0; i < _themes.Length; i++)
        {
            Image _cell = null;
            _cell = AddButton(_themes[i], _m.themeMenu.transform, () => _m.SwitchTheme(_cell.gameObject));
            // In each cell, Selected is child 0 and Lock child 1.
            AddImage("Selected", _cell.transform).gameObject.SetActive(false);
            Transform _lock = AddImage("Lock", _cell.transform).transform;
            // Grey (i = 0) gets a lock with no buy button, so _buy[0] stays null and is never
            // used.
            if (i > 0)
            {
                Image _button = null;
                // The button is named after its price, 200 * i: Blue is "200", Yellow "400" and
                // Purple "1000". Tapping a theme's buy button therefore means typing its price.
                _button = AddButton((200 * i).ToString(), _lock, () => _m.BuyTheme(_button.gameObject));
                _buy[i] = _button;
            }
        }
        // The assignments start at index 1, skipping Grey's empty slot.
        _m.blueCoins = _buy[1];
        _m.yellowCoins = _buy[2];
        _m.greenCoins = _buy[3];
        _m.redCoins = _buy[4];
        _m.purpleCoins = _buy[5];
    }

    private void BuildGamePlay(GamePlay _g, GameObject _playObject)
    {
        Transform _play = _playObject.transform;
        // _gameMenu receives the GameMenu script and gameMenu receives that script's GameObject,
        // which is the same object stored in GameMenu.gameMenu.
        _g._gameMenu = gameMenu;
        _g.gameMenu = gameMenu.gameObject;
        _g.gamePlay = _playObject;
        // The background is the GamePlay object's own Image, not a child, so it shows and hides
        // with GamePlay.
        _g.gpBackground = _playObject.AddComponent<Image>();
        _g.gpHeader = AddImage("gpHeader", _play);
        _g.gpBack = AddButton("back", _g.gpHeader.transform, _g.OnBack);
        _g.gpCoinsBar = AddImage("gpCoinsBar", _g.gpHeader.transform);
        _g.coins = AddText("coins", _g.gpCoinsBar.transform);
        _g.gpShop = AddButton("shop", _g.gpHeader.transform, _g.OnShop);
        _g.gpSettings = AddButton("settings", _g.gpHeader.transform, _g.OnSettings);

        _g.images = Add("images", _play).transform;
        // Image1's Reveal button calls Reveal1stImage and Image2's calls Reveal2ndImage. Both
        // buttons share the name Reveal, so a tap must use a path such as "Image2/Reveal".
        UnityAction[] _reveals = { _g.Reveal1stImage, _g.Reveal2ndImage };
        for (int i = 0; i < 2; i++)
        {
            Transform _image = AddImage("Image" + (i + 1), _g.images).transform;
            AddImage("Border", _image);
            AddButton("Reveal", _image, _reveals[i]);
        }

        // Row k of the slots, the hints and the completion panel's answers has k + 1 places.
        _g.slotsBar = AddImage("slotsBar", _play);
        _g.slots = Add("slots", _play).transform;
        _g.hints = Add("hints", _play).transform;
        // k runs from 0 to 11, so Row1 has one slot and Row12 has twelve. All 24 slot and hint
        // rows start hidden.
        for (int k = 0; k < 12; k++)
        {
            GameObject _slotRow = Add("Row" + (k + 1), _g.slots);
            GameObject _hintRow = Add("Hints" + (k + 1), _g.hints);
            for (int j = 0; j <= k; j++)
            {
                AddImage("Slot" + (j + 1), _slotRow.transform);
                AddText("Hint" + (j + 1), _hintRow.transform);
            }
            _slotRow.SetActive(false);
            _hintRow.SetActive(false);
        }

        _g.alphabets = Add("alphabets", _play).transform;
        // Fourteen letter tiles are laid out in two rows of seven.
        for (int i = 0; i < 14; i++)
        {
            Button _tile = null;
            // The lambda captures the Button rather than its Image, since OnAlphabetClick takes a
            // Button. _tile is assigned on this same line, before any click can happen.
            _tile = AddButton("Alphabet" + (i + 1), _g.alphabets, () => _g.OnAlphabetClick(_tile)).GetComponent<Button>();
            // i % 7 picks the column and i / 7 the row. For Alphabet9 (i = 8) that gives x = -330
            // + 110 = -220 and y = -360 - 110 = -470.
            _tile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-330f + 110f * (i % 7), -360f - 110f * (i / 7));
        }

        _g.help = Add("help", _play).transform;
        AddButton("DeleteAlphabet", _g.help, _g.DeleteAlphabet);
        AddButton("HintAlphabet", _g.help, _g.HintAlphabet);
        AddButton("SkipLevel", _g.help, _g.SkipLevel);
        // GetCoins is bound here and again to the completion panel's Ads button.
        AddButton("GetCoins", _g.help, _g.GetCoins);

        BuildLevelCompletePanel(_g, _play);
    }

    /// <summary>
    /// Child 1 is the panel: 2 holds the answer rows, 3 to 5 grow in from scale 0, and 6 Next,
    /// 7 Ads and 8 Rate are buttons that wake once they have grown.
    /// </summary>
    private void BuildLevelCompletePanel(GamePlay _g, Transform _play)
    {
        _g.lcBackground = AddImage("levelCompletePanel", _play);
        _g.levelCompletePanel = _g.lcBackground.gameObject;
        _g.lcHeader = AddImage("lcHeader", _g.levelCompletePanel.transform);
        _g.lcPanel = AddImage("lcPanel", _g.levelCompletePanel.transform);
        Transform _panel = _g.lcPanel.transform;
        _g.lcTitle = AddImage("lcTitle", _panel);
        _g.lcStatement = AddImage("lcStatement", _panel);
        _g.lcSlotsBar = AddImage("lcSlotsBar", _panel);
        // The answer rows repeat the slot layout: Answer1 has one letter and Answer12 has twelve,
        // all hidden.
        for (int k = 0; k < 12; k++)
        {
            GameObject _row = Add("Answer" + (k + 1), _g.lcSlotsBar.transform);
            for (int j = 0; j <= k; j++)
            {
                AddImage("Letter" + (j + 1), _row.transform);
            }
            _row.SetActive(false);
        }
        _g.lcCoinsEarned = AddImage("lcCoinsEarned", _panel);
        _g.lcAmount = AddImage("lcAmount", _panel);
        AddImage("lcCoin", _panel);
        _g.lcNext = AddButton("Next", _panel, _g.NextLevel);
        _g.lcAds = AddButton("Ads", _panel, _g.GetCoins);
        AddImage("adsGlow", _g.lcAds.transform).gameObject.AddComponent<Animation>();
        _g.lcRate = AddButton("Rate", _panel, _g.RateGame);
        // Indices 3 to 5 are lcCoinsEarned, lcAmount and lcCoin. They get x and y set to 0 and
        // keep z at 1.
        for (int i = 3; i < 6; i++)
        {
            _panel.GetChild(i).localScale = new Vector3(0f, 0f, 1f);
        }
        // Next, Ads and Rate start non-interactable, so Tap prints "no button" for them until they
        // are enabled.
        for (int i = 6; i < 9; i++)
        {
            _panel.GetChild(i).GetComponent<Button>().interactable = false;
        }
        // The panel is built fully before it is hidden, so the GetChild indices above are counted
        // on the finished panel.
        _g.levelCompletePanel.SetActive(false);
    }

    private GameObject Add(string _name, Transform _parent)
    {
        GameObject _object = new GameObject(_name);
        // A null parent makes a root, which is recorded for Unload. Every other object is
        // reachable only through the parent it is attached to.
        if (_parent == null)
        {
            roots.Add(_object);
        }
        else
        {
            _object.transform.parent = _parent;
        }
        return _object;
    }

    private Image AddImage(string _name, Transform _parent)
    {
        return Add(_name, _parent).AddComponent<Image>();
    }

    private Text AddText(string _name, Transform _parent)
    {
        return Add(_name, _parent).AddComponent<Text>();
    }

    /// <summary>
    /// Every button plays the click sound, then calls its handler.
    /// </summary>
    private Image AddButton(string _name, Transform _parent, UnityAction _onClick)
    {
        Image _image = AddImage(_name, _parent);
        Button _button = _image.gameObject.AddComponent<Button>();
        _button.onClick.AddListener(() => soundManager.ButtonClick(click));
        _button.onClick.AddListener(_onClick);
        // AddButton returns the Image, not the Button. Callers that need the Button fetch it with
        // GetComponent, as the alphabet tiles do.
        return _image;
    }

    /// <summary>
    /// Taps the button on the top screen whose object has that name, or whose path ends with it
    /// (as in "Image1/Reveal"), as a player can only touch what is shown. A missing or disabled
    /// button prints "no button".
    /// </summary>
    public bool Tap(string _name)
    {
        // The search starts at the top screen with an empty path, so the path of the first segment
        // is the top screen's own name. Tapping "Image1/Reveal" while playing matches
        // "/GamePlay/images/Image1/Reveal".
        Button _button = FindButton(TopScreen().transform, "", _name);
        // A hidden button is never found, because FindButton stops at inactive objects. A button
        // that is found but not interactable is refused with the same message.
        if (_button == null || !_button.interactable)
        {
            Console.WriteLine("no button " + _name);
            return false;
        }
        _button.onClick.Invoke();
        return true;
    }

    private static Button FindButton(Transform _transform, string _path, string _name)
    {
        // Only activeSelf is checked, and an inactive object hides its whole subtree from the
        // search.
        if (!_transform.gameObject.activeSelf)
        {
            return null;
        }
        _path += "/" + _transform.name;
        Button _button = _transform.GetComponent<Button>();
        // Matching "/" + name keeps whole segments, so "back" does not match "/lmBack". Only
        // objects with a Button can match; an Image of the same name is passed over.
        if (_button != null && _path.EndsWith("/" + _name))
        {
            return _button;
        }
        // The parent is checked before its children, and children in index order. The first match
        // wins, so of two buttons that share a name, the one reached first in this order is
        // tapped.
        for (int i = 0; i < _transform.childCount; i++)
        {
            _button = FindButton(_transform.GetChild(i), _path, _name);
            if (_button != null)
            {
                return _button;
            }
        }
        return null;
    }

    /// <summary>
    /// GamePlay when it is active, else the last active child of the GameMenu object.
    /// </summary>
    public GameObject TopScreen()
    {
        if (gamePlay.gameObject.activeSelf)
        {
            return gamePlay.gameObject;
        }
        GameObject _top = null;
        // The loop keeps overwriting _top, so the active child with the highest index wins. If no
        // child is active, the result is null.
        for (int i = 0; i < gameMenu.transform.childCount; i++)
        {
            if (gameMenu.transform.GetChild(i).gameObject.activeSelf)
            {
                _top = gameMenu.transform.GetChild(i).gameObject;
            }
        }
        return _top;
    }

    /// <summary>
    /// The top screen's coin label, on the screens that have one.
    /// </summary>
    public Text CoinLabel()
    {
        GameObject _top = TopScreen();
        // Only GamePlay, MainMenu, ShopMenu and ThemeMenu have a coin bar. Any other screen gives
        // null, and Status then leaves the coins out.
        if (_top == gamePlay.gameObject)
        {
            return gamePlay.coins;
        }
        if (_top == gameMenu.mainMenu || _top == gameMenu.shopMenu || _top == gameMenu.themeMenu)
        {
            // On each of these three screens the coin label is the only Text, so the first Text
            // found below the screen is that label.
            return _top.transform.GetComponentInChildren<Text>();
        }
        return null;
    }

    public string Status()
    {
        Text _label = CoinLabel();
        // A main menu with an empty label reads "screen: MainMenu  coins: ", with two spaces
        // before "coins".
        return "screen: " + TopScreen().name + (_label != null ? "  coins: " + _label.text : "");
    }

    /// <summary>
    /// The top screen's active objects, one a line, indented by depth, with the sprite's path and
    /// the text where there is one.
    /// </summary>
    public void Show(TextWriter _writer)
    {
        Dump(TopScreen().transform, 0, _writer);
    }

    private static void Dump(Transform _transform, int _depth, TextWriter _writer)
    {
        // A hidden object is left out together with everything below it.
        if (!_transform.gameObject.activeSelf)
        {
            return;
        }
        // Each level of depth adds two spaces, so a screen's direct children are indented by two
        // and their children by four.
        string _line = new string(' ', 2 * _depth) + _transform.name;
        Image _image = _transform.GetComponent<Image>();
        if (_image != null && _image.sprite != null)
        {
            // The sprite's path is shown, not its name, so the dump shows which image the sprite
            // was loaded from.
            _line += " " + _image.sprite.path;
        }
        Text _text = _transform.GetComponent<Text>();
        if (_text != null)
        {
            _line += " \"" + _text.text + "\"";
        }
        _writer.WriteLine(_line);
        for (int i = 0; i < _transform.childCount; i++)
        {
            Dump(_transform.GetChild(i), _depth + 1, _writer);
        }
    }

    /// <summary>
    /// Unloads the scene's objects; their behaviours are disabled first.
    /// </summary>
    public void Unload()
    {
        // Only the roots recorded by Add are passed to Destroy, one call each.
        foreach (GameObject _root in roots)
        {
            UnityEngine.Object.Destroy(_root);
        }
    }
}
