// Stand-in for the Unity engine's TextAsset: a file asset's bytes, read as UTF-8 text.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text => Encoding.UTF8.GetString(m_Bytes);
        public override string ToString() => text;
    }
}
