// Stand-in for the Unity engine's scene graph, behaviour lifecycle, frames and coroutines. Unity is
// not here and is not rebuilt: this holds only the members the game's scripts call, plus the frame
// loop that a host (the console start, the tests) drives in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop that Unity runs. Game time advances 1/60 s a frame, so every run is the same.
    /// A frame starts each active behaviour that has not started, updates every active behaviour,
    /// then resumes the coroutines that are due.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 1f / 60f;

        internal static readonly List<Transform> roots = new List<Transform>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int frameCount;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator iterator;
            public int startFrame;
            public double dueTime;
        }

        private static double time
        {
            get { return frameCount / 60.0; }
        }

        public static void Run(float _seconds)
        {
            int _frames = (int)Math.Round(_seconds * 60.0);
            for (int i = 0; i < _frames; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
            foreach (Transform _root in roots)
            {
                if (_root.gameObject.activeSelf)
                {
                    _behaviours.AddRange(_root.GetComponentsInChildren<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour _behaviour in _behaviours)
            {
                if (_behaviour.isEnabled && !_behaviour.started)
                {
                    _behaviour.started = true;
                    _behaviour.Call("Start");
                }
                if (_behaviour.isEnabled)
                {
                    _behaviour.Call("Update");
                }
            }
            foreach (Routine _routine in routines.ToArray())
            {
                if (_routine.startFrame < frameCount && time + 1e-9 >= _routine.dueTime && routines.Contains(_routine))
                {
                    Step(_routine);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour _owner, IEnumerator _iterator)
        {
            Routine _routine = new Routine { owner = _owner, iterator = _iterator };
            routines.Add(_routine);
            Step(_routine);
        }

        internal static void StopRoutine(IEnumerator _iterator)
        {
            routines.RemoveAll(_routine => _routine.iterator == _iterator);
        }

        /// <summary>
        /// Runs the coroutine to its next yield. WaitForSeconds(t) resumes it on the first later
        /// frame when t seconds have passed; anything else on the next frame.
        /// </summary>
        private static void Step(Routine _routine)
        {
            if (!_routine.iterator.MoveNext() || !routines.Contains(_routine))
            {
                routines.Remove(_routine);
                return;
            }
            WaitForSeconds _wait = _routine.iterator.Current as WaitForSeconds;
            _routine.startFrame = frameCount;
            _routine.dueTime = time + (_wait != null ? _wait.seconds : 0f);
        }

        /// <summary>
        /// Runs the lifecycle calls for an object whose place in the active hierarchy changed.
        /// </summary>
        internal static void Refresh(GameObject _gameObject, bool _wasActive)
        {
            bool _isActive = _gameObject.activeInHierarchy;
            if (_isActive && !_wasActive)
            {
                Activate(_gameObject);
            }
            else if (!_isActive && _wasActive)
            {
                Deactivate(_gameObject);
            }
        }

        /// <summary>
        /// Awake (once) and OnEnable for the object's behaviours, then for its active children,
        /// parents first, in sibling order.
        /// </summary>
        private static void Activate(GameObject _gameObject)
        {
            foreach (Component _component in _gameObject.components.ToArray())
            {
                if (_component is MonoBehaviour _behaviour && _gameObject.activeInHierarchy)
                {
                    Enable(_behaviour);
                }
            }
            foreach (Transform _child in _gameObject.transform.children.ToArray())
            {
                if (_child.gameObject.activeInHierarchy)
                {
                    Activate(_child.gameObject);
                }
            }
        }

        internal static void Enable(MonoBehaviour _behaviour)
        {
            if (_behaviour.isEnabled)
            {
                return;
            }
            if (!_behaviour.awoken)
            {
                _behaviour.awoken = true;
                _behaviour.Call("Awake");
            }
            _behaviour.isEnabled = true;
            _behaviour.Call("OnEnable");
        }

        /// <summary>
        /// OnDisable for the object's behaviours and those below it; their coroutines stop.
        /// </summary>
        private static void Deactivate(GameObject _gameObject)
        {
            foreach (Component _component in _gameObject.components.ToArray())
            {
                if (_component is MonoBehaviour _behaviour && _behaviour.isEnabled)
                {
                    _behaviour.isEnabled = false;
                    routines.RemoveAll(_routine => _routine.owner == _behaviour);
                    _behaviour.Call("OnDisable");
                }
            }
            foreach (Transform _child in _gameObject.transform.children.ToArray())
            {
                if (_child.gameObject.activeSelf)
                {
                    Deactivate(_child.gameObject);
                }
            }
        }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// False for null and for a destroyed object, as in Unity.
        /// </summary>
        public static implicit operator bool(Object _object)
        {
            return !ReferenceEquals(_object, null) && !_object.destroyed;
        }

        /// <summary>
        /// Unloads a game object: it leaves the active hierarchy first (OnDisable runs), then is
        /// taken out of the scene.
        /// </summary>
        public static void Destroy(Object _object)
        {
            GameObject _gameObject = _object as GameObject;
            if (_gameObject == null || _gameObject.destroyed)
            {
                return;
            }
            _gameObject.SetActive(false);
            _gameObject.transform.parent = null;
            Engine.roots.Remove(_gameObject.transform);
            MarkDestroyed(_gameObject.transform);
        }

        private static void MarkDestroyed(Transform _transform)
        {
            _transform.gameObject.destroyed = true;
            foreach (Component _component in _transform.gameObject.components)
            {
                _component.destroyed = true;
            }
            foreach (Transform _child in _transform.children)
            {
                MarkDestroyed(_child);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string _name)
        {
            name = _name;
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public string tag { get; set; } = "Untagged";

        public void SetActive(bool _value)
        {
            if (activeSelf == _value)
            {
                return;
            }
            bool _wasActive = activeInHierarchy;
            activeSelf = _value;
            Engine.Refresh(this, _wasActive);
        }

        public T GetComponent<T>()
        {
            foreach (Component _component in components)
            {
                if (_component is T _found)
                {
                    return _found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// A behaviour added to an object in the active hierarchy wakes and is enabled at once;
        /// under an inactive object it waits until the object is activated.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T _component = new T();
            _component.gameObject = this;
            components.Add(_component);
            if (_component is MonoBehaviour _behaviour && activeInHierarchy)
            {
                Engine.Enable(_behaviour);
            }
            return _component;
        }

        /// <summary>
        /// The first object in the active hierarchy with that name.
        /// </summary>
        public static GameObject Find(string _name)
        {
            foreach (Transform _root in Engine.roots)
            {
                GameObject _found = FindActive(_root, _name);
                if (_found != null)
                {
                    return _found;
                }
            }
            return null;
        }

        private static GameObject FindActive(Transform _transform, string _name)
        {
            if (!_transform.gameObject.activeSelf)
            {
                return null;
            }
            if (_transform.gameObject.name == _name)
            {
                return _transform.gameObject;
            }
            foreach (Transform _child in _transform.children)
            {
                GameObject _found = FindActive(_child, _name);
                if (_found != null)
                {
                    return _found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            T[] _found = GetComponentsInChildren<T>();
            return _found.Length > 0 ? _found[0] : default(T);
        }

        /// <summary>
        /// This object, then its descendants depth-first in sibling order, leaving out
        /// descendants that are inactive themselves, with what lies under them. This object is
        /// searched even when it is hidden.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> _found = new List<T>();
            CollectComponents(transform, _found);
            return _found.ToArray();
        }

        private static void CollectComponents<T>(Transform _transform, List<T> _found)
        {
            foreach (Component _component in _transform.gameObject.components)
            {
                if (_component is T _match)
                {
                    _found.Add(_match);
                }
            }
            foreach (Transform _child in _transform.children)
            {
                if (_child.gameObject.activeSelf)
                {
                    CollectComponents(_child, _found);
                }
            }
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Setting the parent puts the object last among its new siblings.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                bool _wasActive = gameObject.activeInHierarchy;
                (parentTransform == null ? Engine.roots : parentTransform.children).Remove(this);
                parentTransform = value;
                (parentTransform == null ? Engine.roots : parentTransform.children).Add(this);
                Engine.Refresh(gameObject, _wasActive);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int _index)
        {
            return children[_index];
        }

        /// <summary>
        /// The direct child with that name, hidden or not.
        /// </summary>
        public Transform Find(string _name)
        {
            return children.Find(_child => _child.name == _name);
        }

        public int GetSiblingIndex()
        {
            return Siblings().IndexOf(this);
        }

        public void SetSiblingIndex(int _index)
        {
            List<Transform> _siblings = Siblings();
            _siblings.Remove(this);
            _siblings.Insert(Math.Clamp(_index, 0, _siblings.Count), this);
        }

        private List<Transform> Siblings()
        {
            return parentTransform == null ? Engine.roots : parentTransform.children;
        }
    }

    /// <summary>
    /// Every object here is a UI object, so its transform is a RectTransform. The anchored
    /// position is the local position's x and y.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta { get; set; }
    }

    /// <summary>
    /// Unity finds a script's Awake, OnEnable, OnDisable, Start and Update by name, private ones
    /// too.
    /// </summary>
    public class MonoBehaviour : Component
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal bool awoken;
        internal bool started;
        internal bool isEnabled;

        internal void Call(string _method)
        {
            if (!methods.TryGetValue((GetType(), _method), out MethodInfo _info))
            {
                _info = GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(GetType(), _method)] = _info;
            }
            if (_info == null)
            {
                return;
            }
            try
            {
                _info.Invoke(this, null);
            }
            catch (TargetInvocationException _exception)
            {
                ExceptionDispatchInfo.Capture(_exception.InnerException).Throw();
            }
        }

        /// <summary>
        /// Runs the iterator at once up to its first yield. As in Unity, nothing starts on an
        /// object outside the active hierarchy.
        /// </summary>
        public void StartCoroutine(IEnumerator _routine)
        {
            if (gameObject.activeInHierarchy)
            {
                Engine.StartRoutine(this, _routine);
            }
        }

        public void StopCoroutine(IEnumerator _routine)
        {
            Engine.StopRoutine(_routine);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float _seconds)
        {
            seconds = _seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
