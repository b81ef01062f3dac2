using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// Gives the game's settings asset of type TAsset, loaded from Resources under the asset type's
    /// name. A reader class derives from it with itself as TReader, so both
    /// IScriptableObjectReader&lt;TReader, TAsset&gt;.ScriptableObject and TReader.ScriptableObject
    /// read the same asset.
    /// </summary>
    public abstract class IScriptableObjectReader<TReader, TAsset>
        where TReader : IScriptableObjectReader<TReader, TAsset>
        where TAsset : UnityEngine.ScriptableObject
    {
        public static TAsset ScriptableObject
        {
            get { return Resources.Load<TAsset>(typeof(TAsset).Name); }
        }
    }
}
