// Stand-in for Unity's rendering and animation components. Nothing is drawn: renderers, sprites,
// materials and particle systems keep what they would show, and the Animator keeps its parameters
// and plays no clips.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Blank placeholder art with a name.
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; foreach (var t in source.textures) textures[t.Key] = t.Value; }

        public void SetTexture(string propertyName, Texture value) => textures[propertyName] = value;
        public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out Texture t) ? t : null;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial { get; private set; }
        [NonSerialized] bool ownsMaterial;

        // The first read gives this renderer a copy of its own, as Unity's does.
        public Material material
        {
            get
            {
                if (!ownsMaterial) { sharedMaterial = sharedMaterial == null ? new Material("Default-Material") : new Material(sharedMaterial); ownsMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownsMaterial = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public class MainModule
        {
            public float duration = 1f;
        }

        public MainModule main = new MainModule();
        public Color startColor = Color.white;
        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;

        public bool isPlaying => playing && Time.time - startedAt < main.duration;

        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name || "Base Layer." + state == name;
    }

    public class Animator : Behaviour
    {
        // Host: the bools and triggers by name; a trigger stays set, as nothing consumes it.
        [NonSerialized] public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public float speed = 1f;
        // Host: the state the controller is in; no clips are played, so it stays as set.
        public string state = "Idle";

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => parameters[name] = true;
        public int GetLayerIndex(string layerName) => layerName == "Base Layer" ? 0 : -1;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }
}
