// Stand-in for the Unity engine: animation, sound, UI and scenes, with no rendering or output.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // No animation clips: a trigger stays set.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;

        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;

        public override string ToString() => "Animator: " + string.Join(" ", parameters.Where(p => p.Value).Select(p => p.Key));
    }

    public class AudioSource : Behaviour
    {
        float playedAt;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            playedAt = Time.time;
        }

        public void Stop() => isPlaying = false;

        public override string ToString() => isPlaying ? $"AudioSource: playing since {playedAt:F2}" : null;
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;

        public override string ToString() => text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;

        public override string ToString() => "Image: " + (enabled ? sprite?.name : "hidden");
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed;

        // The host names the exposed parameters.
        public AudioMixer(params string[] exposedParameters) => exposed = exposedParameters.ToDictionary(p => p, p => 0f);

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        // Registered by the host.
        public static Dictionary<string, System.Action> builders = new();

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Builds the new scene at once, inside the call, where Unity loads it at the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.objects.ForEach(Object.Destroy);
            Engine.objects.Clear();
            active = new Scene { name = sceneName };
            builders[sceneName]();
        }
    }
}
