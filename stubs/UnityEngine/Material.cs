// Stand-in for the Unity engine's Shader, Material and Gradient. Shaders are names only; a
// material keeps the colours, floats, textures and vectors set on it by name; a gradient
// evaluates its keys as Unity's blend mode does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>Every name is found: the stand-in has no shader code to miss.</summary>
        public static Shader Find(string name)
        {
            // An unknown name gets a new shader here, whereas Unity's Shader.Find returns null for
            // a shader it cannot find.
            if (!s_Shaders.TryGetValue(name, out var shader) || !IsAlive(shader))
            {
                shader = new Shader { name = name };
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name;
            CopyFrom(source);
        }

        public Shader shader { get; set; }
        /// <summary>One pass: the stand-in's shaders have no code.</summary>
        public int passCount => 1;
        /// <summary>
        /// Nothing is made active for drawing here; only pass 0 is accepted. Unity's SetPass
        /// activates the pass for the next immediate-mode drawing.
        /// </summary>
        public bool SetPass(int pass) => pass == 0;

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset
        {
            get { var st = MainST; return new Vector2(st.z, st.w); }
            set { var st = MainST; SetVector("_MainTex_ST", new Vector4(st.x, st.y, value.x, value.y)); }
        }
        Vector4 MainST => m_Vectors.TryGetValue("_MainTex_ST", out var v) ? v : new Vector4(1, 1, 0, 0);

        public void SetColor(string name, Color value) => m_Colors[name] = value;
        public Color GetColor(string name) => m_Colors.TryGetValue(name, out var v) ? v : default;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
        public void SetInt(string name, int value) => m_Floats[name] = value;
        public void SetTexture(string name, Texture value) => m_Textures[name] = value;
        public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out var v) ? v : null;
        public void SetVector(string name, Vector4 value) => m_Vectors[name] = value;
        /// <summary>
        /// This is true only for a name that was set on this material. Unity's HasProperty instead
        /// asks whether the material's shader declares the property.
        /// </summary>
        public bool HasProperty(string name)
            => m_Colors.ContainsKey(name) || m_Floats.ContainsKey(name) || m_Textures.ContainsKey(name) || m_Vectors.ContainsKey(name);

        void CopyFrom(Material source)
        {
            shader = source.shader;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
        }

        internal override Object CloneObject()
        {
            var c = (Material)base.CloneObject();
            c.CopyFrom(this);
            return c;
        }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    /// <summary>Colour and alpha keys over 0..1, blended linearly between keys.</summary>
    [Serializable]
    public class Gradient
    {
        GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientColorKey[] colorKeys { get => m_ColorKeys; set => m_ColorKeys = Sorted(value, k => k.time); }
        public GradientAlphaKey[] alphaKeys { get => m_AlphaKeys; set => m_AlphaKeys = Sorted(value, k => k.time); }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            var c = Blend(m_ColorKeys, k => k.time, k => (Vector4)k.color, time);
            c.w = Blend(m_AlphaKeys, k => k.time, k => new Vector4(k.alpha, 0, 0, 0), time).x;
            return c;
        }

        static T[] Sorted<T>(T[] keys, Func<T, float> time)
        {
            var copy = (T[])keys.Clone();
            Array.Sort(copy, (a, b) => time(a).CompareTo(time(b)));
            return copy;
        }

        static Vector4 Blend<T>(T[] keys, Func<T, float> time, Func<T, Vector4> value, float t)
        {
            if (t <= time(keys[0])) return value(keys[0]);
            for (int i = 1; i < keys.Length; i++)
                if (t <= time(keys[i]))
                    return Vector4.Lerp(value(keys[i - 1]), value(keys[i]), (t - time(keys[i - 1])) / (time(keys[i]) - time(keys[i - 1])));
            return value(keys[keys.Length - 1]);
        }
    }
}
