using System.Collections.Generic;

namespace TORVILOR
{
    /// <summary>
    /// Turns a send package into the request body (and may add to the request headers), and fills a
    /// receive package from the answer.
    /// </summary>
    public interface IHttpDataConvertor
    {
        byte[] ConvertSendNetDataToBytes(HttpSendPackage sendPackage, Dictionary<string, string> headers);
        void FillRevNetData(HttpRevPackage revPackage, string text, Dictionary<string, string> responseHeaders);
    }
}
