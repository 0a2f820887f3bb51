using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game from the console: a button's name taps it and lets one second pass,
/// "wait &lt;seconds&gt;" lets time pass, "show" lists the top screen. Ends with the input or when
/// the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool _quit = false;
        Application.quitting += () => _quit = true;
        Scene _scene = Scene.Build();
        Console.WriteLine("Picture word game started: type a button's name to tap it, 'wait <seconds>' or 'show'. " + _scene.Status());
        string _line;
        while (!_quit && (_line = Console.ReadLine()) != null)
        {
            _line = _line.Trim();
            try
            {
                if (_line == "show")
                {
                    _scene.Show(Console.Out);
                }
                else if (_line.StartsWith("wait "))
                {
                    Engine.Run(float.Parse(_line.Substring("wait ".Length), CultureInfo.InvariantCulture));
                }
                else if (_line.Length > 0)
                {
                    _scene.Tap(_line);
                    Engine.Run(1f);
                }
            }
            catch (Exception _exception)
            {
                Console.WriteLine("[error] " + _exception.Message);
            }
            Console.WriteLine(_scene.Status());
        }
    }
}
