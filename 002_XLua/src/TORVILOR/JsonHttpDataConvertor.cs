using System.Collections.Generic;
using System.Text;
using LitJson;

namespace TORVILOR
{
    /// <summary>
    /// The converter HttpManager uses: the body is the package's JSON (its own ToJson, else its
    /// public fields and properties through LitJson) in UTF-8, and the answer is handed to the
    /// receive package's SerializeFromJson.
    /// </summary>
    public class JsonHttpDataConvertor : IHttpDataConvertor
    {
        public byte[] ConvertSendNetDataToBytes(HttpSendPackage sendPackage, Dictionary<string, string> headers)
        {
            if (headers != null)
                headers["Content-Type"] = "application/json;charset=utf-8";
            string json = sendPackage.ToJson() ?? JsonMapper.ToJson(sendPackage);
            return Encoding.UTF8.GetBytes(json);
        }

        public void FillRevNetData(HttpRevPackage revPackage, string text, Dictionary<string, string> responseHeaders)
        {
            if (revPackage != null)
                revPackage.SerializeFromJson(text);
        }
    }
}
