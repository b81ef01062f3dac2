// Stand-in for the SimpleJson library (the single-file JSON reader and writer): it hands on to
// System.Text.Json, reading and writing public fields and properties by their names.
using System.Text.Json;

namespace SimpleJson
{
    public static class SimpleJson
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        public static string SerializeObject(object json)
        {
            return json == null ? "null" : JsonSerializer.Serialize(json, json.GetType(), s_Options);
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, s_Options);
        }
    }
}
