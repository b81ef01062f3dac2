// Stand-in for the Unity engine's AssetBundle. The engine's bundle format is not rebuilt: here a
// bundle file is a zip archive with one entry per asset, the entry's path being the asset's path
// (e.g. "pictures/cat.txt"). LoadAsset finds an entry by its path or by its file name without
// extension, ignoring case, and reads its bytes as the asked type (TextAsset, or Texture2D from a
// PNG; other asset stand-ins add their reader to Readers).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        /// <summary>How each asset type is made from an entry's name and bytes.</summary>
        internal static readonly Dictionary<Type, Func<string, byte[], Object>> Readers = new Dictionary<Type, Func<string, byte[], Object>>
        {
            [typeof(TextAsset)] = (name, bytes) => new TextAsset(bytes) { name = name },
            [typeof(Texture2D)] = (name, bytes) => { var t = new Texture2D(2, 2) { name = name }; t.LoadImage(bytes); return t; },
        };

        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<Object> m_Loaded = new List<Object>();

        /// <summary>Null (with an error logged) when the file is missing or not a bundle.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                var bundle = new AssetBundle { name = Path.GetFileName(path) };
                using (var zip = ZipFile.OpenRead(path))
                    foreach (var entry in zip.Entries)
                        using (var s = entry.Open())
                        {
                            var m = new MemoryStream();
                            s.CopyTo(m);
                            bundle.m_Entries[entry.FullName] = m.ToArray();
                        }
                return bundle;
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
        }

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            foreach (var entry in m_Entries)
            {
                if (!entry.Key.Equals(name, StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileNameWithoutExtension(entry.Key).Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
                foreach (var reader in Readers)
                    if (type.IsAssignableFrom(reader.Key))
                    {
                        var asset = reader.Value(Path.GetFileNameWithoutExtension(entry.Key), entry.Value);
                        m_Loaded.Add(asset);
                        return asset;
                    }
            }
            return null;
        }

        /// <summary>Releases the bundle; with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var asset in m_Loaded) DestroyImmediate(asset);
            m_Entries.Clear();
            m_Loaded.Clear();
        }
    }
}
