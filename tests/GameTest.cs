using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state (PlayerPrefs, Constant.adShownCount, AdsNetwork's subscribers,
// Purchaser's controller), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs and a fresh scene built by the start's own code, taps
/// through the same wiring a person uses and runs frames on the stand-in engine.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly Scene scene;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Constant.adShownCount = 0;
        UnityPurchasing.answerPaid = false;
        // Purchaser keeps the store's controller in static fields, set once a run as in Unity;
        // cleared here so that this scene's Purchaser initializes the store and is its listener.
        foreach (string _field in new[] { "iStoreController", "iExtensionProvider" })
        {
            typeof(Purchaser).GetField(_field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        Console.SetOut(output);
        scene = Scene.Build();
    }

    public void Dispose()
    {
        scene.Unload();
        Console.SetOut(console);
    }

    /// <summary>
    /// Taps as a person does at the console: the button must be there, then one second passes.
    /// </summary>
    protected void Tap(params string[] _names)
    {
        foreach (string _name in _names)
        {
            Assert.True(scene.Tap(_name), "no button " + _name);
            Engine.Run(1f);
        }
    }

    protected string Screen
    {
        get { return scene.TopScreen().name; }
    }

    protected string Coins
    {
        get { return scene.CoinLabel().text; }
    }

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string _printed = output.ToString();
        output.GetStringBuilder().Clear();
        return _printed;
    }

    protected static void Solve(int _from, int _to)
    {
        for (int i = _from; i <= _to; i++)
        {
            PlayerPrefs.SetString("Level" + i, "Solved");
        }
    }

    protected GameObject Menu(int _index)
    {
        return scene.gameMenu.transform.GetChild(_index).gameObject;
    }

    protected Transform PackCells
    {
        get { return Menu(4).transform.GetChild(1).GetChild(0); }
    }

    protected bool GridShown(int _pack)
    {
        return scene.gameMenu.levelMenu.transform.GetChild(_pack).gameObject.activeSelf;
    }

    protected static string SpritePath(Component _component)
    {
        return _component.GetComponent<Image>().sprite.path;
    }

    /// <summary>
    /// Enters a level from the main menu through its pack.
    /// </summary>
    protected void EnterLevel(int _level)
    {
        Tap("play", "Pack" + ((_level - 1) / 10 + 1), "Level" + _level);
    }

    /// <summary>
    /// Places the answer's tiles (the first ones by number) in order, or in reverse for a wrong
    /// answer, then lets the completion panel finish.
    /// </summary>
    protected void Answer(int _length, bool _right)
    {
        for (int i = 1; i <= _length; i++)
        {
            Tap("Alphabet" + (_right ? i : _length + 1 - i));
        }
        Engine.Run(4f);
    }
}
