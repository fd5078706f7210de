// Stand-in for Unity's UI package, TextMeshPro, the audio mixer and the scene manager, as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        [SerializeField] float min, max = 1f, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Mathf.Clamp(value, min, max); }
    }

    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() => calls.ToList().ForEach(call => call());

            // A copied button calls the copy's part where its listener pointed inside the copied object.
            internal ButtonClickedEvent Copy(Dictionary<object, object> map)
            {
                ButtonClickedEvent copy = new ButtonClickedEvent();
                foreach (Action call in calls)
                    copy.calls.Add(call.Target != null && map.TryGetValue(call.Target, out object target) ? (Action)Delegate.CreateDelegate(typeof(Action), target, call.Method) : call);
                return copy;
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame; a scene not in the build is refused with an error.
        public static void LoadScene(string sceneName)
        {
            if (Host.scenes.ContainsKey(sceneName))
                Host.nextScene = sceneName;
            else
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }
    }
}
