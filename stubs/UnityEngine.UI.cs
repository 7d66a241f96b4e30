// Stand-in for Unity's UI and event types (UnityEngine.UI, UnityEngine.Events): the fields and
// events the scripts and the host use. Listeners that are methods of objects inside a prefab follow
// the copy when it is instantiated, as Unity's persistent calls do.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        protected List<Delegate> calls = new List<Delegate>();

        internal UnityEventBase Copy(Func<object, object> remap)
        {
            UnityEventBase copy = (UnityEventBase)MemberwiseClone();
            // Every listener is copied, including ones added with AddListener, and a listener
            // whose target is remapped is rebuilt on the new target. Unity instead copies only the
            // persistent listeners set in the Inspector, so runtime listeners do not carry over
            // when an object is instantiated.
            copy.calls = calls.ConvertAll(call =>
            {
                object target = remap(call.Target);
                return target == call.Target ? call : Delegate.CreateDelegate(call.GetType(), target, call.Method);
            });
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(Action call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(Action<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Action<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>Setting isOn to a new value raises onValueChanged.</summary>
    public class Toggle : Behaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    /// <summary>Loads take effect at the end of the frame; see Engine.Frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene, name = Engine.scenes[Engine.activeScene].Key };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Engine.SceneIndex(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { scene = Engine.SceneIndex(sceneName), progress = 0 };
            Engine.loads.Add(operation);
            return operation;
        }
    }
}
