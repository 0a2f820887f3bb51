// Stand-in for Unity's UnityEvent: the listeners a scene binds to a button's OnClick.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction _call)
        {
            listeners.Add(_call);
        }

        public void Invoke()
        {
            foreach (UnityAction _call in listeners.ToArray())
            {
                _call();
            }
        }
    }
}
