// Stand-in for Unity's events, UI text and slider, pointer data, and scene loading.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        event UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    /// <summary>
    /// Unclamped here. Unity's Slider clamps value to its range, 0 to 1 by default.
    /// </summary>
    public class Slider : Component { public float value; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static string pending;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static void LoadScene(string sceneName) { Console.WriteLine("Load scene: " + sceneName); pending = sceneName; }

        // At the start of the next frame: every object is destroyed, then the host builds the scene.
        internal static void Apply()
        {
            if (pending == null) return;
            foreach (var g in GameObject.all.ToArray()) Object.Destroy(g);
            Engine.repeats.Clear();
            DG.Tweening.Tween.running.Clear();
            var name = pending;
            pending = null;
            sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }
    }
}
