// Stand-in for iTween, the outside animation script, written from its one caller (GameMenu's play
// button punch): Hash and PunchScale only. It runs on the stand-in engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 restScale;
    private Vector3 amount;
    private float duration;
    private float delay;
    private bool loop;
    private float elapsed;

    public static Hashtable Hash(params object[] _args)
    {
        Hashtable _hash = new Hashtable();
        for (int i = 0; i + 1 < _args.Length; i += 2)
        {
            _hash[_args[i]] = _args[i + 1];
        }
        return _hash;
    }

    /// <summary>
    /// Punches the target's scale by x, y and z over "time" seconds after "delay", starting over
    /// when "looptype" is "loop". A new punch on the same object replaces the one there.
    /// </summary>
    public static void PunchScale(GameObject _target, Hashtable _args)
    {
        iTween _tween = _target.GetComponent<iTween>();
        if (_tween == null)
        {
            _tween = _target.AddComponent<iTween>();
            _tween.restScale = _target.transform.localScale;
        }
        _tween.amount = new Vector3(Number(_args, "x"), Number(_args, "y"), Number(_args, "z"));
        _tween.duration = Number(_args, "time");
        _tween.delay = Number(_args, "delay");
        _tween.loop = "loop".Equals(_args["looptype"]);
        _tween.elapsed = 0f;
        _target.transform.localScale = _tween.restScale;
    }

    private static float Number(Hashtable _args, string _key)
    {
        return _args.ContainsKey(_key) ? Convert.ToSingle(_args[_key]) : 0f;
    }

    /// <summary>
    /// The punch swings twice around the rest scale and dies away, ending at rest.
    /// </summary>
    private void Update()
    {
        elapsed += Engine.frameTime;
        if (elapsed < delay)
        {
            return;
        }
        float _progress = Math.Min((elapsed - delay) / duration, 1f);
        float _swing = (float)Math.Sin(_progress * 4f * Math.PI) * (1f - _progress);
        transform.localScale = new Vector3(restScale.x + amount.x * _swing, restScale.y + amount.y * _swing, restScale.z + amount.z * _swing);
        if (_progress >= 1f && loop)
        {
            elapsed = delay;
        }
    }
}
