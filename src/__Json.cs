/*
 * Parses JSON text with Newtonsoft and turns the token tree into plain values, recursively:
 * objects become dictionaries, arrays become lists and scalars become their raw values.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// 解析json：对象为Dictionary，数组为List，无法解析时返回null
/// </summary>
static class __Json
{
    public static object Deserialize(string json)
    {
        if (null == json)
            return null;
        try
        {
            JsonTextReader reader = new JsonTextReader(new StringReader(json));
            // Keeps date-like strings as strings instead of DateTime.
            reader.DateParseHandling = DateParseHandling.None;
            JToken token = JToken.ReadFrom(reader);
            // Any content after the first value makes the whole text invalid and gives null.
            return reader.Read() ? null : ToPlain(token);
        }
        catch (JsonException)
        {
            // Malformed text, such as an unclosed array, gives null here.
            return null;
        }
    }

    static object ToPlain(JToken token)
    {
        if (token is JObject)
            return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
        if (token is JArray)
            return token.Select(t => ToPlain(t)).ToList();
        JValue value = token as JValue;
        // Integers come out as long and decimals as double; JSON null gives null.
        return null == value ? null : value.Value;
    }
}
