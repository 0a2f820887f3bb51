/*
 * Drives the menu screens of a compound-word picture game. It shows and hides panel GameObjects,
 * reskins them with sprites loaded from Resources/Themes/<theme>/, and keeps coins, the chosen
 * theme, the switch settings and solved levels in PlayerPrefs. Button handlers move the player
 * between panels. OnBack works out where to return by testing which panels are active and the
 * stRelation flag, which is set when the shop is opened from the theme menu. Packs unlock from the
 * unbroken run of solved levels starting at level 1, and UnlockPacks marks each pack's progress.
 * Coins arrive through a rewarded-ad event and are spent in BuyTheme, while OnEnable starts
 * self-restarting coroutines that animate the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every Image and GameObject field below is assigned in the Inspector, and the Apply methods and
/// navigation handlers dereference them without checks, so an unassigned field throws when its
/// panel is used. Awake fills the level word tables once. OnEnable reruns its setup each time the
/// component is enabled again, starting fresh coroutines and reloading the theme.
/// </summary>
public class GameMenu : MonoBehaviour
{

    // main menu objects
    public Image mmBackground;
    /// <summary>
    /// Main menu images. ApplyThemeOnMainMenu gives each one a sprite from the active theme folder,
    /// so a new main-menu image needs a matching line there and a sprite with that name in every
    /// theme folder.
    /// </summary>
    public Image mmHeader;
    public Image exit;
    public Image mmCoinsBar;
    public Image mmShop;
    public Image settings;
    /// <summary>
    /// image1 and image2 show the two halves of a compound word and image3 the joined word.
    /// FetchRandomImages picks their sprites and start positions, and DoAnimation fades them in and
    /// out in turn.
    /// </summary>
    public Image image1;
    public Image image2;
    public Image image3;
    /// <summary>
    /// play gets a looping iTween scale punch when the menu is enabled, in addition to its themed
    /// sprite.
    /// </summary>
    public Image play;
    public Image themes;
    public Image ads;
    public Image adsCircle;
    /// <summary>
    /// rate starts each theme load on the Rate1 sprite. AnimateRate then swaps it with Rate2 every
    /// half second and tells the two apart only by the loaded sprite's name.
    /// </summary>
    public Image rate;
    public Image more;
    public Image stats;
    /// <summary>
    /// Word tables for the main-menu animation, rebuilt in OnEnable. Entry k of image3Id is entry k
    /// of image1Id joined to entry k of image2Id, for example CROSS + WORD = CROSSWORD, and each
    /// entry names a sprite under MenuImages/&lt;ThemeId&gt;/. FetchRandomImages indexes all three
    /// tables with one random value from 0 to 4, so each must keep at least five entries in
    /// matching order.
    /// </summary>
    private string[] image1Id;
    private string[] image2Id;
    private string[] image3Id;

    // exit menu objects
    public Image emBackground;
    /// <summary>
    /// Exit confirmation images. ApplyThemeOnExitMenu themes them just before OnExit shows the
    /// panel, and again from SwitchTheme. This panel has no text label to recolor.
    /// </summary>
    public Image emHeader;
    public Image emBack;
    public Image emPanel;
    public Image emTitle;
    public Image emMessage;
    public Image yes;
    public Image no;

    // shop menu objects
    public Image spmBackground;
    /// <summary>
    /// Shop images. Each coin pack and each price tag loads a fixed sprite named after its pack
    /// size or price, so changing an offer means renaming sprites in every theme folder and the
    /// matching string in ApplyThemeOnShopMenu.
    /// </summary>
    public Image spmHeader;
    public Image spmBack;
    public Image spmCoinsBar;
    public Image spmPanel;
    public Image spmTitle;
    public Image coins10;
    public Image coins200;
    public Image coins420;
    public Image coins1200;
    public Image coins2600;
    public Image coins7250;
    public Image blockAds;
    /// <summary>
    /// price1 loads the Free sprite, and price2 to price6 rise from 0.99 to 24.99. price7 loads
    /// 2.99, out of that order, so the field number does not follow the price.
    /// </summary>
    public Image price1;
    public Image price2;
    public Image price3;
    public Image price4;
    public Image price5;
    public Image price6;
    public Image price7;

    // settings menu objects
    public Image sgmBackground;
    /// <summary>
    /// Settings images. Apart from their sprites, the three knobs are repositioned by OnSettings
    /// when a setting is Off and animated by OnSwitch when tapped.
    /// </summary>
    public Image sgmHeader;
    public Image sgmBack;
    public Image sgmPanel;
    public Image sgmTitle;
    public Image soundIcon;
    public Image musicIcon;
    public Image notifyIcon;
    public Image rateIcon;
    public Image adsIcon;
    public Image likeIcon;
    public Image soundTitle;
    public Image musicTitle;
    public Image notifyTitle;
    public Image rateTitle;
    public Image adsTitle;
    public Image likeTitle;
    public Image soundSwitch;
    public Image musicSwitch;
    public Image notifySwitch;
    /// <summary>
    /// Knob images. OnSettings moves a knob to x = -36.5 only for a setting stored as Off. A knob
    /// for an On setting is not moved there and keeps its scene position or the one its last clip
    /// left.
    /// </summary>
    public Image soundKnob;
    public Image musicKnob;
    public Image notifyKnob;

    // pack menu objects
    public Image pmBackground;
    /// <summary>
    /// Pack menu images. The pack cells are not fields: they are reached by child index under
    /// packMenu (child 1, then child 0). ApplyThemeOnPackMenu and UnlockPacks both depend on that
    /// path and on each cell's child order.
    /// </summary>
    public Image pmHeader;
    public Image pmBack;
    public Image pmTitle;

    // level menu objects
    public Image lmBackground;
    /// <summary>
    /// Level menu images. The level grids are children of levelMenu from index 1 to childCount - 2,
    /// one grid per pack, and are reached by index rather than through fields.
    /// </summary>
    public Image lmHeader;
    public Image lmBack;
    public Image lmTitle;

    /// <summary>
    /// Level word tables, filled in Awake and hidden from the Inspector. levelKey[i] is
    /// image1Key[i] followed by image2Key[i]; index 0 gives STAR + FISH = STARFISH. A word can
    /// repeat across indexes in the first two tables, such as SUN at 14 and 15 paired with FLOWER
    /// and GLASSES, so a single half does not identify an entry. Editing one table means editing
    /// the same index in the other two.
    /// </summary>
    [HideInInspector] public string[] image1Key;
    [HideInInspector] public string[] image2Key;
    [HideInInspector] public string[] levelKey;

    // theme menu objects
    public Image tmBackground;
    /// <summary>
    /// Theme menu images. The five colored coin images load sprites named 200, 400, 600, 800 and
    /// 1000. BuyTheme reads a theme's cost from the clicked button's name, not from these sprites,
    /// so a price change has to be made in both places.
    /// </summary>
    public Image tmHeader;
    public Image tmBack;
    public Image tmTitle;
    public Image tmCoinsBar;
    public Image tmShop;
    public Image blueCoins;
    public Image yellowCoins;
    public Image greenCoins;
    public Image redCoins;
    public Image purpleCoins;

    // references for game object
    public GameObject mainMenu;
    /// <summary>
    /// Top-level panels, switched with SetActive. OnBack chooses where to return by reading
    /// activeSelf on these panels, so it relies on each handler hiding the panel it leaves when it
    /// shows the next.
    /// </summary>
    public GameObject exitMenu;
    public GameObject shopMenu;
    public GameObject settingsMenu;
    public GameObject packMenu;
    public GameObject levelMenu;
    public GameObject themeMenu;
    /// <summary>
    /// Entering a level disables gameMenu and enables gamePlay. OnBack also switches back to
    /// gamePlay when either relation flag on its GamePlay component is set.
    /// </summary>
    public GameObject gameMenu;
    public GameObject gamePlay;

    // private variable
    private bool stRelation = false;

    /// <summary>
    /// Subscribes to the rewarded-ad event, makes sure Grey is unlocked, themes the main menu,
    /// shows the stored coin total and starts the menu animations. The word tables are filled
    /// before FetchRandomImages, which indexes them. Each enable starts new DoAnimation and
    /// AnimateRate chains and a new looping punch on play. Coroutines stop when the GameObject is
    /// deactivated, so the chains do not pile up across a deactivate and reactivate.
    /// </summary>
    private void OnEnable()
    {
        // OnDisable removes this handler. Repeated enables therefore keep a single subscription,
        // and a reward raised while the component is disabled grants no coins here.
        AdsNetwork.IncentiveAdReward += GetCoinsReward;
        // On first run no Grey key exists, so the default "Locked" is read and replaced with
        // Unlocked. OnThemes hides a theme's lock only when its key reads exactly Unlocked.
        if (PlayerPrefs.GetString("Grey", "Locked").Equals("Locked"))
        {
            PlayerPrefs.SetString("Grey", "Unlocked");
        }
        // With no stored ThemeId, the menu loads the Grey folder. The same default is used by
        // every ThemeId read in this class, so the fallback stays consistent.
        ApplyThemeOnMainMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        // GetComponentInChildren returns the first Text found under mainMenu, so the coin label
        // has to be the first Text in that hierarchy. When no Coins value is saved, the label
        // shows 100.
        mainMenu.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
        // Rebuilt on every enable. Position k of the three tables must describe the same word
        // split, because one random index reads all three.
        image1Id = new string[]{"CROSS", "CORN", "ICE", "LUNCH", "TOOTH"};
        image2Id = new string[]{"WORD", "DOG", "CREAM", "BOX", "BRUSH"};
        image3Id = new string[]{"CROSSWORD", "CORNDOG", "ICECREAM", "LUNCHBOX", "TOOTHBRUSH"};
        // Picks the first word set and places image1 and image2 at their start positions before
        // DoAnimation begins fading them in.
        FetchRandomImages();
        StartCoroutine(DoAnimation());
        StartCoroutine(AnimateRate());
        // Punches play's x scale by 0.2 over one second, looping, with a two-second delay before
        // the first punch.
        iTween.PunchScale(play.gameObject, iTween.Hash("x", 0.2f, "time", 1, "looptype", "loop", "delay", 2));
    }

    /// <summary>
    /// Paired with the subscription in OnEnable. Without it, the event would keep a reference to
    /// this component after it is disabled or destroyed.
    /// </summary>
    private void OnDisable()
    {
        AdsNetwork.IncentiveAdReward -= GetCoinsReward;
    }

    /// <summary>
    /// Runs once, before the first OnEnable, so readers of the key tables find them filled from
    /// then on. The tables are replaced only here and are not rebuilt on later enables.
    /// </summary>
    private void Awake()
    {
        // actual image keys for target images
        image1Key = new string[]
        {
            "STAR", "JELLY", "GOLD", "SHOE", "MAIL", "EYE", "I", "HAND", "BUTTER", "TEA",
            "WHEEL", "BASKET", "DOOR", "CUP", "SUN", "SUN", "LIGHT", "BIRD", "BOOK", "EARTH",
            "FISH", "EAR", "HAND", "MILK", "COW", "COW", "FLAG", "RAIN", "TOOTH", "HAIR", 
            "PEA", "PIN", "SAND", "WALL", "SAND", "LIP", "DRUM", "TEA", "KEY", "KEY",
            "KEY", "RAIN", "WATER", "CAT", "CAT", "HONEY", "HONEY", "CANDLE", "SUN", "BACK",
            "FIRE", "FOOT", "FINGER", "BOX", "WOOD", "JELLY", "PAN", "SUGAR", "CANDY", "WATER",
            "HAND", "LIGHT", "COFFEE", "BOOK", "OFFICE", "RAIN", "WAIST", "ICE", "INK", "PAPER",
            "ANT", "WALL", "CANDLE", "MOON", "LIME", "SKATE", "KEY", "ANDROID", "STRAW", "MOTOR",
            "ACID", "X", "CROSS", "BED", "TOY", "HAND", "JUNGLE", "TREE", "CAT", "FACE",
            "WATER", "CORN", "CORN", "GLASS", "FISH", "HAIR", "SALT", "SWORD", "PIZZA", "NAIL",
            "ICE", "FIRE", "FOOT", "FINGER", "LADY", "CHAIR", "ICE", "FORK", "CARD", "FOOT",
            "LADY", "BOOK", "SPACE", "SPACE", "TOOTH", "HILL", "WATER", "BLUE", "CAT", "FARM"
        };

        // actual image keys for guess images
        image2Key = new string[]
        {
            "FISH", "FISH", "FISH", "BOX", "BOX", "BALL", "PHONE", "BAG", "FLY", "SPOON",
            "CHAIR", "BALL", "BELL", "CAKE", "FLOWER", "GLASSES", "HOUSE", "HOUSE", "WORM", "WORM",
            "BOWL", "RING", "SHAKE", "SHAKE", "MILK", "BOY", "POLE", "COAT", "BRUSH", "BRUSH",
            "NUT", "HOLE", "CLOCK", "CLOCK", "CASTLE", "STICK", "STICK", "BAG", "RING", "CHAIN",
            "HOLE", "WATER", "GUN", "TAIL", "EYES", "BEE", "MOON", "LIGHT", "LIGHT", "BONE",
            "BALL", "BALL", "NAIL", "OFFICE", "CUTTER", "BEANS", "CAKE", "CANE", "CANE", "MELON",
            "GRENADE", "POLE", "MUG", "STORE", "BOY", "BOW", "COAT", "BERG", "POT", "PIN",
            "HILL", "PAPER", "STICK", "LIGHT", "LIGHT", "BOARD", "BOARD", "PHONE", "BERRY", "CYCLE",
            "RAIN", "BOX", "WALK", "ROOM", "STORE", "BOOK", "BOOK", "HOUSE", "FISH", "BOOK",
            "TANK", "FLOWER", "OIL", "DOOR", "OIL", "OIL", "WATER", "BLADE", "HUT", "POLISH",
            "MAN", "MAN", "PRINT", "PRINT", "BUG", "MAN", "BREAKER", "LIFT", "BOARD", "STEPS",
            "FINGER", "SHELF", "SHIP", "SHUTTLE", "PASTE", "STATION", "FALL", "TOOTH", "WALK", "HOUSE"
        };

        // different forms of target images and guess images joined
        levelKey = new string[]
        {
            "STARFISH", "JELLYFISH", "GOLDFISH", "SHOEBOX", "MAILBOX", "EYEBALL", "IPHONE", "HANDBAG", "BUTTERFLY", "TEASPOON",
            "WHEELCHAIR", "BASKETBALL", "DOORBELL", "CUPCAKE", "SUNFLOWER", "SUNGLASSES", "LIGHTHOUSE", "BIRDHOUSE", "BOOKWORM", "EARTHWORM",
            "FISHBOWL", "EARRING", "HANDSHAKE", "MILKSHAKE", "COWMILK", "COWBOY", "FLAGPOLE", "RAINCOAT", "TOOTHBRUSH", "HAIRBRUSH", 
            "PEANUT", "PINHOLE", "SANDCLOCK", "WALLCLOCK", "SANDCASTLE", "LIPSTICK", "DRUMSTICK", "TEABAG", "KEYRING", "KEYCHAIN",
            "KEYHOLE", "RAINWATER", "WATERGUN", "CATTAIL", "CATEYES", "HONEYBEE", "HONEYMOON", "CANDLELIGHT", "SUNLIGHT", "BACKBONE",
            "FIREBALL", "FOOTBALL", "FINGERNAIL", "BOXOFFICE", "WOODCUTTER", "JELLYBEANS", "PANCAKE", "SUGARCANE", "CANDYCANE", "WATERMELON",
            "HANDGRENADE", "LIGHTPOLE", "COFFEEMUG", "BOOKSTORE", "OFFICEBOY", "RAINBOW", "WAISTCOAT", "ICEBERG", "INKPOT", "PAPERPIN",
            "ANTHILL", "WALLPAPER", "CANDLESTICK", "MOONLIGHT", "LIMELIGHT", "SKATEBOARD", "KEYBOARD", "ANDROIDPHONE", "STRAWBERRY", "MOTORCYCLE",
            "ACIDRAIN", "XBOX", "CROSSWALK", "BEDROOM", "TOYSTORE", "HANDBOOK", "JUNGLEBOOK", "TREEHOUSE", "CATFISH", "FACEBOOK",
            "WATERTANK", "CORNFLOWER", "CORNOIL", "GLASSDOOR", "FISHOIL", "HAIROIL", "SALTWATER", "SWORDBLADE", "PIZZAHUT", "NAILPOLISH",
            "ICEMAN", "FIREMAN", "FOOTPRINT", "FINGERPRINT", "LADYBUG", "CHAIRMAN", "ICEBREAKER", "FORKLIFT", "CARDBOARD", "FOOTSTEPS",
            "LADYFINGER", "BOOKSHELF", "SPACESHIP", "SPACESHUTTLE", "TOOTHPASTE", "HILLSTATION", "WATERFALL", "BLUETOOTH", "CATWALK", "FARMHOUSE"
        };
    }

    /// <summary>
    /// Loads each main-menu sprite from Resources/Themes/&lt;_theme&gt;/&lt;name&gt;.
    /// Resources.Load returns null for a missing asset, which clears that image's sprite without an
    /// error. The coin text color comes from the saved ThemeId rather than from _theme, so the
    /// sprites and the color agree only when the two match. A ThemeId outside the six handled names
    /// leaves the color as it was.
    /// </summary>
    private void ApplyThemeOnMainMenu(string _theme)
    {
        mmBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        mmHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        exit.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Exit");
        mmCoinsBar.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/CoinsBar");
        // Each branch rereads ThemeId. Grey and Red both choose black text, Blue a dark slate,
        // Green a dark green and Purple a dark blue.
        if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Grey"))
        {
            mainMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Blue"))
        {
            mainMenu.transform.GetComponentInChildren<Text>().color = new Color(0.15f, 0.25f, 0.3f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Yellow"))
        {
            mainMenu.transform.GetComponentInChildren<Text>().color = new Color(0.9f, 1.4f, 0.35f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Green"))
        {
            mainMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0.4f, 0.2f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Red"))
        {
            mainMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Purple"))
        {
            mainMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0.25f, 1f);
        }
        mmShop.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Shop");
        settings.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Settings");
        play.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Play");
        themes.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Themes");
        ads.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Ads");
        adsCircle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/AdsCircle");
        // rate is always reset to Rate1 here, so after a theme change AnimateRate resumes from
        // Rate1 of the new theme.
        rate.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Rate1");
        more.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/More");
        stats.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Stats");
    }

    /// <summary>
    /// Called from OnExit before the exit panel is shown, and from SwitchTheme so that a hidden
    /// exit panel already carries the new theme.
    /// </summary>
    private void ApplyThemeOnExitMenu(string _theme)
    {
        emBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        emHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        emBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Back");
        emPanel.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Panel");
        emTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/ExitTitle");
        emMessage.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/ExitMessage");
        yes.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Yes");
        no.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/No");
    }

    /// <summary>
    /// Public, unlike most of the Apply methods. It recolors the first Text under shopMenu with the
    /// same color table as the main menu; OnShop and SetTotalCoins write the coin count into that
    /// same label.
    /// </summary>
    public void ApplyThemeOnShopMenu(string _theme)
    {
        spmBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        spmHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        spmBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Back");
        spmCoinsBar.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/CoinsBar");
        // Same color table as the main-menu coin label, chosen from the saved ThemeId rather than
        // from _theme.
        if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Grey"))
        {
            shopMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Blue"))
        {
            shopMenu.transform.GetComponentInChildren<Text>().color = new Color(0.15f, 0.25f, 0.3f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Yellow"))
        {
            shopMenu.transform.GetComponentInChildren<Text>().color = new Color(0.9f, 1.4f, 0.35f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Green"))
        {
            shopMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0.4f, 0.2f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Red"))
        {
            shopMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Purple"))
        {
            shopMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0.25f, 1f);
        }
        spmPanel.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Panel");
        spmTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/ShopTitle");
        coins10.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/10Coins");
        coins200.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/200Coins");
        coins420.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/420Coins");
        coins1200.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/1200Coins");
        coins2600.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/2600Coins");
        coins7250.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/7250Coins");
        blockAds.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/BlockAds");
        // Each price sprite is looked up by its literal price text, for example Themes/Blue/0.99
        // for price2 under the Blue theme.
        price1.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Free");
        price2.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/0.99");
        price3.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/1.99");
        price4.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/4.99");
        price5.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/9.99");
        price6.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/24.99");
        price7.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/2.99");
    }

    /// <summary>
    /// Sets sprites only. The three switches share the SwitchBar sprite and the three knobs share
    /// SwitchKnob, and knob positions are left to OnSettings and the knob animations.
    /// </summary>
    public void ApplyThemeOnSettingsMenu(string _theme)
    {
        sgmBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        sgmHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        sgmBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Back");
        sgmPanel.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Panel");
        sgmTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SettingsTitle");
        soundIcon.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SoundIcon");
        musicIcon.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/MusicIcon");
        notifyIcon.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/NotifyIcon");
        rateIcon.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/RateIcon");
        adsIcon.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/AdsIcon");
        likeIcon.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/LikeIcon");
        soundTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Sound");
        musicTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Music");
        notifyTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Notify");
        rateTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/RateUs");
        adsTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/RemoveAds");
        likeTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/LikeOnFB");
        soundSwitch.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SwitchBar");
        musicSwitch.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SwitchBar");
        notifySwitch.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SwitchBar");
        soundKnob.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SwitchKnob");
        musicKnob.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SwitchKnob");
        notifyKnob.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/SwitchKnob");
    }

    /// <summary>
    /// Themes every pack cell under packMenu child 1, child 0. Each cell is expected to have child
    /// 0 as the pack badge, child 1 the arrow, child 2 the lock, and child 3 a holder whose child 0
    /// is the progress Text. Badges are numbered per difficulty: cells 0 to 4 load Beginner1 to
    /// Beginner5, cells 5 to 9 load Intermediate1 to Intermediate5, and later cells load ExpertN
    /// with N = i - 9.
    /// </summary>
    private void ApplyThemeOnPackMenu(string _theme)
    {
        pmBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        pmHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        pmBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Back");
        pmTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/PacksTitle");
        // childCount is read on every pass, so the loop themes however many cells the scene holds.
        // UnlockPacks still addresses at most twelve.
        for (int i = 0; i < packMenu.transform.GetChild(1).GetChild(0).childCount; i++)
        {
            // Every cell background uses the shared PackCell sprite. A cell missing any of
            // children 0 to 3, or the Text under child 3, makes GetChild or GetComponent fail.
            packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/PackCell");
            if (i < 5)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Beginner" + (i + 1));
            }
            else if (i < 10)
            {
                // i - 4 maps cells 5 to 9 onto Intermediate1 to Intermediate5; cell 7, for
                // example, loads Intermediate3.
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Intermediate" + (i - 4));
            }
            else
            {
                // i - 9 maps cell 10 to Expert1 and cell 11 to Expert2; any further cell would
                // request Expert3 and up.
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Expert" + (i - 9));
            }
            // Arrow and lock sprites are set on every cell whether locked or not. Which one is
            // visible is decided by UnlockPacks.
            packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Arrow");
            packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Lock");
            packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Played");
            // Recolors each cell's progress label from the saved ThemeId. Yellow uses a dark green
            // here, which differs from the coin-label color Yellow gets in the other menus.
            if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Grey"))
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            }
            else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Blue"))
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().color = new Color(0.15f, 0.25f, 0.3f, 1f);
            }
            else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Yellow"))
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().color = new Color(0f, 0.4f, 0f, 1f);
            }
            else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Green"))
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().color = new Color(0f, 0.4f, 0.2f, 1f);
            }
            else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Red"))
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            }
            else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Purple"))
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0.25f, 1f);
            }
        }
    }

    /// <summary>
    /// Themes every level grid. The loop covers levelMenu children 1 to childCount - 2 and leaves
    /// child 0 and the last child alone; with 14 children it visits 1 to 12. Each grid cell gets
    /// the ImageCell sprite, and its child 0 gets the Tick sprite.
    /// </summary>
    private void ApplyThemeOnLevelMenu(string _theme)
    {
        lmBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        lmHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        lmBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Back");
        lmTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/LevelsTitle");
        for (int i = 1; i < levelMenu.transform.childCount - 1; i++)
        {
            for (int j = 0; j < levelMenu.transform.GetChild(i).childCount; j++)
            {
                levelMenu.transform.GetChild(i).GetChild(j).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/ImageCell");
                // Only the tick's sprite is set here. OnPack decides whether the tick is shown,
                // from the level's saved state.
                levelMenu.transform.GetChild(i).GetChild(j).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Tick");
            }
        }
    }

    /// <summary>
    /// Themes the theme menu the same way the main menu is themed, and recolors the first Text
    /// under themeMenu, which holds the coin count.
    /// </summary>
    private void ApplyThemeOnThemeMenu(string _theme)
    {
        tmBackground.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Background");
        tmHeader.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Bar");
        tmBack.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Back");
        tmTitle.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/ThemesTitle");
        tmCoinsBar.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/CoinsBar");
        // The color follows the saved ThemeId. When SwitchTheme previews a locked theme, the
        // sprites change to the preview while this text keeps the saved theme's color.
        if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Grey"))
        {
            themeMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Blue"))
        {
            themeMenu.transform.GetComponentInChildren<Text>().color = new Color(0.15f, 0.25f, 0.3f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Yellow"))
        {
            themeMenu.transform.GetComponentInChildren<Text>().color = new Color(0.9f, 1.4f, 0.35f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Green"))
        {
            themeMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0.4f, 0.2f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Red"))
        {
            themeMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0f, 1f);
        }
        else if (PlayerPrefs.GetString("ThemeId", "Grey").Equals("Purple"))
        {
            themeMenu.transform.GetComponentInChildren<Text>().color = new Color(0f, 0f, 0.25f, 1f);
        }
        tmShop.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/Shop");
        // The colored coin images load price sprites 200, 400, 600, 800 and 1000 of the current
        // theme folder.
        blueCoins.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/200");
        yellowCoins.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/400");
        greenCoins.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/600");
        redCoins.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/800");
        purpleCoins.sprite = Resources.Load<Sprite>("Themes/" + _theme + "/1000");
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so _index runs from 0 to 4 and
    /// matches the five entries in each menu table. The same index picks all three sprites, so the
    /// halves and the joined word always belong together. Sprites load from
    /// MenuImages/&lt;ThemeId&gt;/&lt;word&gt;, so each theme folder needs all fifteen word images.
    /// </summary>
    private void FetchRandomImages()
    {
        int _index = Random.Range(0, 5);
        image1.sprite = Resources.Load<Sprite>("MenuImages/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + image1Id[_index]);
        image2.sprite = Resources.Load<Sprite>("MenuImages/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + image2Id[_index]);
        image3.sprite = Resources.Load<Sprite>("MenuImages/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/" + image3Id[_index]);
        // Resets the two halves to fixed start points, (-150, 150) and (150, 150), on every pick,
        // before DoAnimation plays their Animation clips again.
        image1.GetComponent<RectTransform>().localPosition = new Vector3(-150f, 150f, 0f);
        image2.GetComponent<RectTransform>().localPosition = new Vector3(150f, 150f, 0f);
    }

    /// <summary>
    /// One round takes five seconds. The halves fade in over 1 s, their Animation clips play during
    /// the next second, they fade out over 1 s, then the joined word fades in over 1 s and out over
    /// 1 s. The round then picks a new set and starts a fresh coroutine instead of looping, so
    /// exactly one chain runs per OnEnable call.
    /// </summary>
    private IEnumerator DoAnimation()
    {
        image1.gameObject.SetActive(true);
        // Alpha is forced to 0 on the CanvasRenderer right before each fade, so CrossFadeAlpha
        // always starts from fully transparent, whatever alpha the previous round left.
        image1.canvasRenderer.SetAlpha(0f);
        image1.CrossFadeAlpha(1f, 1f, false);
        image2.gameObject.SetActive(true);
        image2.canvasRenderer.SetAlpha(0f);
        image2.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(1f);
        // Started only after the one-second fade-in has finished. Each half needs an Animation
        // component, or GetComponent returns null and Play throws.
        image1.GetComponent<Animation>().Play();
        image2.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1f);
        image1.CrossFadeAlpha(0f, 1f, false);
        image2.CrossFadeAlpha(0f, 1f, false);
        yield return new WaitForSeconds(1f);
        // The joined word appears only after both halves have faded out, so the images never
        // overlap on screen.
        image3.gameObject.SetActive(true);
        image3.canvasRenderer.SetAlpha(0f);
        image3.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(1f);
        image3.CrossFadeAlpha(0f, 1f, false);
        yield return new WaitForSeconds(1f);
        // The next round is a new coroutine, and this one ends right after starting it, so the
        // chain never grows deeper.
        FetchRandomImages();
        StartCoroutine(DoAnimation());
    }

    /// <summary>
    /// Every half second, swaps rate between the Rate1 and Rate2 sprites of the current ThemeId by
    /// comparing the loaded sprite's name, so those assets must be named exactly Rate1 and Rate2.
    /// If a sprite failed to load, rate.sprite is null, reading its name throws, and the chain
    /// stops. Like DoAnimation, it restarts itself rather than looping.
    /// </summary>
    private IEnumerator AnimateRate()
    {
        yield return new WaitForSeconds(.5f);
        if (rate.sprite.name.Equals("Rate1"))
        {
            rate.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/Rate2");
        }
        else
        {
            rate.sprite = Resources.Load<Sprite>("Themes/" + PlayerPrefs.GetString("ThemeId", "Grey") + "/Rate1");
        }
        StartCoroutine(AnimateRate());
    }

    /// <summary>
    /// Hides the main menu, themes and shows the exit confirmation, then asks AdsNetwork for a
    /// non-rewarded ad, passing the network name as a string.
    /// </summary>
    public void OnExit()
    {
        mainMenu.SetActive(false);
        ApplyThemeOnExitMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        exitMenu.SetActive(true);
        AdsNetwork.ShowNonIncentiveAd("chartboost");
    }

    /// <summary>
    /// Shared back handler; _gameObject is the panel being left and is deactivated at the end. The
    /// destination comes from which panels are active. Exit, settings, pack, theme, and a shop
    /// opened from the main menu return to the main menu with a refreshed coin label. A shop opened
    /// from the theme menu returns there, and a level grid returns to the pack menu. The checks run
    /// before _gameObject is hidden, because they read the activeSelf of the panel being left.
    /// </summary>
    public void OnBack(GameObject _gameObject)
    {
        // stRelation splits the shop case, so for an open shop exactly one of this block and the
        // next one runs.
        if (exitMenu.activeSelf || (shopMenu.activeSelf && !stRelation) || settingsMenu.activeSelf || packMenu.activeSelf || themeMenu.activeSelf)
        {
            mainMenu.SetActive(true);
            mainMenu.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
        }
        // Returns to the theme menu with a freshly themed panel and coin label, which can have
        // changed while in the shop. The flag is cleared, so the next shop visit from the main
        // menu goes back to the main menu.
        if (shopMenu.activeSelf && stRelation)
        {
            ApplyThemeOnThemeMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
            themeMenu.SetActive(true);
            themeMenu.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
            stRelation = false;
        }
        // Leaving a level grid hides every grid (children 1 to childCount - 2), not only the open
        // one, so the next OnPack shows only its own grid.
        if (levelMenu.activeSelf)
        {
            for (int i = 1; i < levelMenu.transform.childCount - 1; i++)
            {
                levelMenu.transform.GetChild(i).gameObject.SetActive(false);
            }
            packMenu.SetActive(true);
            // solvedInARow becomes the length of the unbroken run of solved levels starting at level
            // 1. If levels 1 to 3 are solved and level 4 is not, it is 3 and the scan stops there,
            // even if later levels are solved.
            int solvedInARow = 0;
            // The scan stops at 120, the largest run UnlockPacks handles; a value above 120 would
            // match none of its bands.
            for (int i = 1; i <= 120; i++)
            {
                if (!PlayerPrefs.GetString("Level" + i, "Unsolved").Equals("Solved"))
                {
                    break;
                }
                solvedInARow = i;
            }
            // Recomputed on every return, so a pack unlocked by levels solved since the pack menu
            // was last drawn shows as open.
            UnlockPacks(solvedInARow);
        }
        // Runs after all the checks above, so passing a panel that an earlier block has just shown
        // would leave that panel hidden.
        _gameObject.SetActive(false);
        // When either relation flag on the GamePlay component is true, the whole menu root is
        // hidden and gameplay is shown again. This method does not clear those flags.
        if (gamePlay.GetComponent<GamePlay>().gspRelation || gamePlay.GetComponent<GamePlay>().gsgRelation)
        {
            gameMenu.SetActive(false);
            gamePlay.SetActive(true);
        }
    }

    /// <summary>
    /// Application.Quit has no effect in the Unity Editor; it only closes a built player.
    /// </summary>
    public void OnYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Returns from the exit confirmation without re-theming the main menu, since its sprites were
    /// not changed while it was hidden.
    /// </summary>
    public void OnNo()
    {
        exitMenu.SetActive(false);
        mainMenu.SetActive(true);
    }

    /// <summary>
    /// Opens the shop from the main menu or from the theme menu; BuyTheme also calls it when coins
    /// run short. When the theme menu is the one open, stRelation is set so that OnBack returns
    /// there. The coin label is the first Text under shopMenu, the same label SetTotalCoins counts
    /// up.
    /// </summary>
    public void OnShop()
    {
        if (mainMenu.activeSelf)
        {
            mainMenu.SetActive(false);
        }
        if (themeMenu.activeSelf)
        {
            themeMenu.SetActive(false);
            // If neither panel is active, for example when called while the shop is already open,
            // no flag changes and the shop is simply re-themed and refreshed.
            stRelation = true;
        }
        ApplyThemeOnShopMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        shopMenu.SetActive(true);
        shopMenu.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
    }

    /// <summary>
    /// Only requests the rewarded ad. Coins are granted later, when AdsNetwork raises
    /// IncentiveAdReward, and only while this component is enabled and subscribed.
    /// </summary>
    public void OnFree()
    {
        AdsNetwork.ShowIncentiveAd("admob");
    }

    /// <summary>
    /// Grants 10 coins, counted up on the shop label one coin per frame. The shop label is updated
    /// even if another panel is showing; OnShop overwrites it from the stored total the next time
    /// the shop opens.
    /// </summary>
    private void GetCoinsReward()
    {
        StartCoroutine(SetTotalCoins(10, 10, 1));
    }

    /// <summary>
    /// Stores _coins once, then counts the coin label up by _jump each frame until _counter reaches
    /// zero. For (10, 10, 1) "Coins" grows by 10, then the label rises by 1 ten times. The stored
    /// total changes at the start, so if the coroutine stops early the saved coins are already
    /// counted.
    /// </summary>
    public IEnumerator SetTotalCoins(int _coins, int _counter, int _jump)
    {
        // The save happens only on the first call, while _counter still equals _coins; the
        // recursive calls pass a smaller counter. A call that starts with _counter different from
        // _coins only animates and saves nothing.
        if (_counter == _coins)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 100) + _coins);
        }

        if (_counter > 0)
        {
            // WaitForSeconds(0) yields for about one frame, so each step of the count lands on a
            // later frame.
            yield return new WaitForSeconds(0f);
            _counter -= _jump;
            // The label is parsed as an int, so it must hold a plain number or int.Parse throws
            // and the count stops. When _counter is not a multiple of _jump, the count overshoots:
            // (10, 10, 3) goes 10, 7, 4, 1, -2, showing +12 while saving +10.
            shopMenu.transform.GetComponentInChildren<Text>().text = (int.Parse(shopMenu.transform.GetComponentInChildren<Text>().text) + _jump).ToString();
            StartCoroutine(SetTotalCoins(_coins, _counter, _jump));
        }
    }

    /// <summary>
    /// Shows the settings panel and sets the knob positions from the Sound, Music and Notify
    /// preferences, each of which defaults to On. Only an Off value moves a knob; an On knob keeps
    /// its scene position or the position its last clip left.
    /// </summary>
    public void OnSettings()
    {
        mainMenu.SetActive(false);
        ApplyThemeOnSettingsMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        settingsMenu.SetActive(true);
        if (PlayerPrefs.GetString("Sound", "On").Equals("Off"))
        {
            soundKnob.GetComponent<RectTransform>().localPosition = new Vector3(-36.5f, 0f, 0f);
        }
        if (PlayerPrefs.GetString("Music", "On").Equals("Off"))
        {
            musicKnob.GetComponent<RectTransform>().localPosition = new Vector3(-36.5f, 0f, 0f);
        }
        if (PlayerPrefs.GetString("Notify", "On").Equals("Off"))
        {
            notifyKnob.GetComponent<RectTransform>().localPosition = new Vector3(-36.5f, 0f, 0f);
        }
    }

    /// <summary>
    /// _gameObject is the tapped knob, and its grandparent's name (Sound, Music or Notify) selects
    /// the preference; any other name does nothing. Each tap flips the stored string between On and
    /// Off and plays Knob2 when turning Off or Knob1 when turning On. For music it also calls
    /// SoundManager on the object named Main Camera; GameObject.Find returns null when no active
    /// object has that name, and the call then throws.
    /// </summary>
    public void OnSwitch(GameObject _gameObject)
    {
        string objectName = _gameObject.transform.parent.parent.name;
        if (objectName.Equals("Sound"))
        {
            if (PlayerPrefs.GetString("Sound", "On").Equals("On"))
            {
                _gameObject.GetComponent<Animation>().Play("Knob2");
                PlayerPrefs.SetString("Sound", "Off");
            }
            else
            {
                _gameObject.GetComponent<Animation>().Play("Knob1");
                PlayerPrefs.SetString("Sound", "On");
            }
        }
        else if (objectName.Equals("Music"))
        {
            if (PlayerPrefs.GetString("Music", "On").Equals("On"))
            {
                _gameObject.GetComponent<Animation>().Play("Knob2");
                PlayerPrefs.SetString("Music", "Off");
                GameObject.Find("Main Camera").GetComponent<SoundManager>().StopBGMusic();
            }
            else
            {
                _gameObject.GetComponent<Animation>().Play("Knob1");
                PlayerPrefs.SetString("Music", "On");
                GameObject.Find("Main Camera").GetComponent<SoundManager>().PlayBGMusic();
            }
        }
        else if (objectName.Equals("Notify"))
        {
            if (PlayerPrefs.GetString("Notify", "On").Equals("On"))
            {
                _gameObject.GetComponent<Animation>().Play("Knob2");
                PlayerPrefs.SetString("Notify", "Off");
            }
            else
            {
                _gameObject.GetComponent<Animation>().Play("Knob1");
                PlayerPrefs.SetString("Notify", "On");
            }
        }
    }

    public void OnFacebook()
    {
        Application.OpenURL("");
    }

    /// <summary>
    /// Themes and shows the pack menu, then unlocks packs from the unbroken run of solved levels
    /// counted from level 1, the same scan OnBack runs when leaving a level grid.
    /// </summary>
    public void OnPlay()
    {
        mainMenu.SetActive(false);
        ApplyThemeOnPackMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        packMenu.SetActive(true);

        // If levels 1 to 12 are solved and level 13 is not, the count ends at 12 and two packs
        // open. A solved level 15 after that gap does not extend the run.
        int solvedInARow = 0;
        for (int i = 1; i <= 120; i++)
        {
            if (!PlayerPrefs.GetString("Level" + i, "Unsolved").Equals("Solved"))
            {
                break;
            }
            solvedInARow = i;
        }
        UnlockPacks(solvedInARow);
    }

    /// <summary>
    /// Unlocks the first (solvedInARow / 10) + 1 packs, capped at 12. For example, 25 leading solved
    /// levels unlock 3 packs. Each unlocked cell shows its arrow (child 1), hides its lock (child
    /// 2), and gets an "n/10" label under child 3. The label counts every solved level in the
    /// pack's ten levels, not only the consecutive run.
    /// </summary>
    private void UnlockPacks(int solvedInARow)
    {
        // Each branch handles one band of ten, and only unlocked cells are touched. A locked cell
        // keeps the arrow, lock and label it already had. A value below 0 or above 120 matches no
        // branch and changes nothing.
        if (solvedInARow >= 0 && solvedInARow < 10)
        {
            int _solved = 0;
            for (int pack = 0; pack < 1; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                for (int level = 1; level <= 10; level++)
                {
                    if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                    {
                        _solved++;
                        // The label is written only when a solved level is found, so a pack with
                        // no solved levels keeps whatever text it already shows.
                        packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                    }
                }
            }
        }
        else if (solvedInARow >= 10 && solvedInARow < 20)
        {
            // Each pack gets its own counter, so a label counts only its pack's ten levels: pack p
            // covers levels 10p + 1 to 10p + 10, and pack 1 covers 11 to 20.
            int _solved = 0;
            int _solved_2 = 0;
            for (int pack = 0; pack < 2; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    // The second pack counts solved levels 11 to 20. With 11, 12 and 19 solved its
                    // label ends at 3/10, even though 19 lies outside the unbroken run.
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 20 && solvedInARow < 30)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            // A run from 20 to 29, for example 25, opens packs 0, 1 and 2; pack 3 stays as it was.
            for (int pack = 0; pack < 3; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    // The third pack counts levels 21 to 30 on its own counter, so its label can
                    // reach 10/10 while the fourth pack's label is untouched.
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 30 && solvedInARow < 40)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            // A run from 30 to 39 opens packs 0 to 3. Every open pack's label is recounted from
            // the saved level states on every call, not carried over from before.
            for (int pack = 0; pack < 4; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        { 
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 40 && solvedInARow < 50)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            // A run from 40 to 49 opens five packs; the fifth covers levels 41 to 50.
            for (int pack = 0; pack < 5; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 50 && solvedInARow < 60)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            // A run from 50 to 59 opens six packs, through levels 51 to 60. Each cell still needs
            // its arrow, lock and label children at indexes 1, 2 and 3, 0.
            for (int pack = 0; pack < 6; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 60 && solvedInARow < 70)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            int _solved_7 = 0;
            // A run from 60 to 69 opens seven packs; the seventh cell, at index 6, counts levels
            // 61 to 70.
            for (int pack = 0; pack < 7; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
                if (pack == 6)
                {
                    for (int level = 61; level <= 70; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_7++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_7 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 70 && solvedInARow < 80)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            int _solved_7 = 0;
            int _solved_8 = 0;
            // A run from 70 to 79 opens eight packs; the eighth, at index 7, counts levels 71 to
            // 80.
            for (int pack = 0; pack < 8; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
                if (pack == 6)
                {
                    for (int level = 61; level <= 70; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_7++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_7 + "/10";
                        }
                    }
                }
                if (pack == 7)
                {
                    for (int level = 71; level <= 80; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_8++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_8 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 80 && solvedInARow < 90)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            int _solved_7 = 0;
            int _solved_8 = 0;
            int _solved_9 = 0;
            // A run from 80 to 89 opens nine packs; the ninth, at index 8, counts levels 81 to 90.
            for (int pack = 0; pack < 9; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
                if (pack == 6)
                {
                    for (int level = 61; level <= 70; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_7++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_7 + "/10";
                        }
                    }
                }
                if (pack == 7)
                {
                    for (int level = 71; level <= 80; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_8++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_8 + "/10";
                        }
                    }
                }
                if (pack == 8)
                {
                    for (int level = 81; level <= 90; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_9++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_9 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 90 && solvedInARow < 100)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            int _solved_7 = 0;
            int _solved_8 = 0;
            int _solved_9 = 0;
            int _solved_10 = 0;
            // A run from 90 to 99 opens ten packs; the tenth, at index 9, counts levels 91 to 100.
            for (int pack = 0; pack < 10; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
                if (pack == 6)
                {
                    for (int level = 61; level <= 70; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_7++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_7 + "/10";
                        }
                    }
                }
                if (pack == 7)
                {
                    for (int level = 71; level <= 80; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_8++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_8 + "/10";
                        }
                    }
                }
                if (pack == 8)
                {
                    for (int level = 81; level <= 90; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_9++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_9 + "/10";
                        }
                    }
                }
                if (pack == 9)
                {
                    for (int level = 91; level <= 100; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_10++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_10 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 100 && solvedInARow < 110)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            int _solved_7 = 0;
            int _solved_8 = 0;
            int _solved_9 = 0;
            int _solved_10 = 0;
            int _solved_11 = 0;
            // A run from 100 to 109 opens eleven packs; the eleventh, at index 10, counts levels
            // 101 to 110.
            for (int pack = 0; pack < 11; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
                if (pack == 6)
                {
                    for (int level = 61; level <= 70; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_7++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_7 + "/10";
                        }
                    }
                }
                if (pack == 7)
                {
                    for (int level = 71; level <= 80; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_8++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_8 + "/10";
                        }
                    }
                }
                if (pack == 8)
                {
                    for (int level = 81; level <= 90; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_9++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_9 + "/10";
                        }
                    }
                }
                if (pack == 9)
                {
                    for (int level = 91; level <= 100; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_10++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_10 + "/10";
                        }
                    }
                }
                if (pack == 10)
                {
                    for (int level = 101; level <= 110; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_11++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_11 + "/10";
                        }
                    }
                }
            }
        }
        else if (solvedInARow >= 110 && solvedInARow <= 120)
        {
            int _solved = 0;
            int _solved_2 = 0;
            int _solved_3 = 0;
            int _solved_4 = 0;
            int _solved_5 = 0;
            int _solved_6 = 0;
            int _solved_7 = 0;
            int _solved_8 = 0;
            int _solved_9 = 0;
            int _solved_10 = 0;
            int _solved_11 = 0;
            int _solved_12 = 0;
            // This band includes 120 itself, so any run from 110 to 120 opens all twelve packs,
            // and the last pack counts levels 111 to 120. The pack menu therefore needs at least
            // twelve cells under child 1, child 0.
            for (int pack = 0; pack < 12; pack++)
            {
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(1).gameObject.SetActive(true);
                packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(2).gameObject.SetActive(false);
                if (pack == 0)
                {
                    for (int level = 1; level <= 10; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved + "/10";
                        }
                    }
                }
                if (pack == 1)
                {
                    for (int level = 11; level <= 20; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_2++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_2 + "/10";
                        }
                    }
                }
                if (pack == 2)
                {
                    for (int level = 21; level <= 30; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_3++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_3 + "/10";
                        }
                    }
                }
                if (pack == 3)
                {
                    for (int level = 31; level <= 40; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_4++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_4 + "/10";
                        }
                    }
                }
                if (pack == 4)
                {
                    for (int level = 41; level <= 50; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_5++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_5 + "/10";
                        }
                    }
                }
                if (pack == 5)
                {
                    for (int level = 51; level <= 60; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_6++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_6 + "/10";
                        }
                    }
                }
                if (pack == 6)
                {
                    for (int level = 61; level <= 70; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_7++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_7 + "/10";
                        }
                    }
                }
                if (pack == 7)
                {
                    for (int level = 71; level <= 80; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_8++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_8 + "/10";
                        }
                    }
                }
                if (pack == 8)
                {
                    for (int level = 81; level <= 90; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_9++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_9 + "/10";
                        }
                    }
                }
                if (pack == 9)
                {
                    for (int level = 91; level <= 100; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_10++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_10 + "/10";
                        }
                    }
                }
                if (pack == 10)
                {
                    for (int level = 101; level <= 110; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_11++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_11 + "/10";
                        }
                    }
                }
                if (pack == 11)
                {
                    // The twelfth pack's label is counted the same way as the others, from levels
                    // 111 to 120 read one by one from PlayerPrefs.
                    for (int level = 111; level <= 120; level++)
                    {
                        if (PlayerPrefs.GetString("Level" + level, "Unsolved").Equals("Solved"))
                        {
                            _solved_12++;
                            packMenu.transform.GetChild(1).GetChild(0).GetChild(pack).GetChild(3).GetChild(0).GetComponent<Text>().text = _solved_12 + "/10";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens a pack's level grid only when the cell's arrow (child 1) is active, which UnlockPacks
    /// sets for unlocked packs; a locked cell leaves everything as it was. Each level cell in the
    /// grid is named like its LevelN preference key, so a cell whose key reads Solved gets its tick
    /// (child 0) shown. Ticks are only switched on here; nothing in this class hides them again.
    /// </summary>
    public void OnPack(GameObject _gameObject)
    {
        int packNumber = -1;
        if (_gameObject.transform.GetChild(1).gameObject.activeSelf)
        {
            packMenu.SetActive(false);
            ApplyThemeOnLevelMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
            levelMenu.SetActive(true);
            // The pack number is the part of the cell's name after "Pack". For example, "Pack12"
            // gives 12. It is also the level menu child index of that pack's grid.
            packNumber = int.Parse(_gameObject.name.Substring("Pack".Length));
            // Only this pack's grid is activated; OnBack and OnLevel hide every grid again when
            // the level menu is left.
            levelMenu.transform.GetChild(packNumber).gameObject.SetActive(true);
            for (int i = 0; i < levelMenu.transform.GetChild(packNumber).childCount; i++)
            {
                if (PlayerPrefs.GetString(levelMenu.transform.GetChild(packNumber).GetChild(i).name, "Unsolved").Equals("Solved"))
                {
                    levelMenu.transform.GetChild(packNumber).GetChild(i).GetChild(0).gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Saves the chosen level number under LevelId, parsed from the cell name after "Level"
    /// (Level37 gives 37), and hides the level menu and every grid. It then swaps gameMenu for
    /// gamePlay and asks for a non-rewarded ad. A cell name without a number after Level makes
    /// int.Parse throw before any panel is switched.
    /// </summary>
    public void OnLevel(GameObject _gameObject)
    {
        levelMenu.SetActive(false);
        for (int i = 1; i < levelMenu.transform.childCount - 1; i++)
        {
            levelMenu.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Hiding all grids first means that, when the level menu reopens, only the grid OnPack
        // turns on is visible.
        PlayerPrefs.SetInt("LevelId", int.Parse(_gameObject.name.Substring("Level".Length)));
        gameMenu.SetActive(false);
        gamePlay.SetActive(true);
        AdsNetwork.ShowNonIncentiveAd("admob");
    }

    /// <summary>
    /// Children 1 to 6 of themeMenu are theme entries whose names are both their ThemeId and their
    /// unlock key. On each entry, child 0 is a selection mark and child 1 is a lock. The lock is
    /// hidden for every entry whose key reads Unlocked. The current theme's mark is found by name;
    /// Transform.Find returns null when no child matches, and the following call then throws.
    /// </summary>
    public void OnThemes()
    {
        mainMenu.SetActive(false);
        ApplyThemeOnThemeMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        themeMenu.SetActive(true);
        themeMenu.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
        for (int i = 1; i <= 6; i++)
        {
            if (PlayerPrefs.GetString(themeMenu.transform.GetChild(i).name, "Locked").Equals("Unlocked"))
            {
                themeMenu.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
        }
        themeMenu.transform.Find(PlayerPrefs.GetString("ThemeId", "Grey")).GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// _gameObject is a theme entry, treated as unlocked when it has no children or its lock (child
    /// 1) is inactive. Selecting it moves the mark, saves its name as ThemeId and re-themes the
    /// main, exit, shop, settings and theme menus. The pack and level menus are not re-themed here;
    /// OnPlay and OnPack apply the theme each time they open them.
    /// </summary>
    public void SwitchTheme(GameObject _gameObject)
    {
        if (_gameObject.transform.childCount == 0 || !_gameObject.transform.GetChild(1).gameObject.activeSelf)
        {
            // The old mark is hidden before ThemeId is overwritten, because it is found through
            // the old ThemeId.
            themeMenu.transform.Find(PlayerPrefs.GetString("ThemeId", "Grey")).GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetString("ThemeId", _gameObject.name);
            themeMenu.transform.Find(PlayerPrefs.GetString("ThemeId", "Grey")).GetChild(0).gameObject.SetActive(true);
            ApplyThemeOnMainMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
            ApplyThemeOnExitMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
            ApplyThemeOnShopMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
            ApplyThemeOnSettingsMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
            ApplyThemeOnThemeMenu(PlayerPrefs.GetString("ThemeId", "Grey"));
        }
        else
        {
            // A locked entry is only previewed: the theme menu takes that theme's sprites while
            // ThemeId, and with it the coin-label color and every other menu, stays unchanged.
            ApplyThemeOnThemeMenu(_gameObject.name);
        }
    }

    /// <summary>
    /// _gameObject is a buy button whose name is the price as an integer, and its grandparent is
    /// the theme entry whose name is the unlock key. With 500 coins, a button named 400 leaves 100,
    /// saves the entry as Unlocked and hides its lock. The theme is unlocked but not selected;
    /// SwitchTheme does that.
    /// </summary>
    public void BuyTheme(GameObject _gameObject)
    {
        // A button name that is not a plain integer makes int.Parse throw. Spending exactly the
        // stored total is allowed and leaves 0 coins.
        if (PlayerPrefs.GetInt("Coins", 100) >= int.Parse(_gameObject.name))
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 100) - int.Parse(_gameObject.name));
            themeMenu.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Coins", 100).ToString();
            PlayerPrefs.SetString(_gameObject.transform.parent.parent.name, "Unlocked");
            themeMenu.transform.Find(_gameObject.transform.parent.parent.name).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            // Short of coins, the shop opens instead. The theme menu is active at this point, so
            // OnShop sets stRelation and OnBack later returns to the theme menu.
            OnShop();
        }
    }

    /// <summary>
    /// Opens the game's store page through Application.OpenURL, which hands the address to the
    /// platform's browser or store app.
    /// </summary>
    public void OnRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pictureword.game");
    }
    /// <summary>
    /// Opens the developer's store listing through Application.OpenURL, using an address fixed in
    /// code.
    /// </summary>
    public void OnMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void OnStats()
    {
    }
}
