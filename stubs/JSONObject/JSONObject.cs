// Stand-in for the JSONObject asset: JSON read through the real LitJson.
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class JSONObject
{
    private readonly JsonData data;

    /// <summary>
    /// The maxDepth, storeExcessLevels and strict arguments have no effect in this stub, while the
    /// asset uses them when it parses.
    /// </summary>
    public JSONObject(string str, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false) : this(JsonMapper.ToObject(str)) { }

    private JSONObject(JsonData data) { this.data = data; }

    /// <summary>A member of an object, null when absent.</summary>
    public JSONObject GetField(string name)
    {
        return data != null && data.IsObject && data.ContainsKey(name) && data[name] != null ? new JSONObject(data[name]) : null;
    }

    public JSONObject this[string index] { get { return GetField(index); } }

    public int Count { get { return data != null && (data.IsArray || data.IsObject) ? data.Count : 0; } }

    public List<JSONObject> list
    {
        get { return Enumerable.Range(0, Count).Select(i => new JSONObject(data[i])).ToList(); }
    }

    public string str { get { return data != null && data.IsString ? (string)data : null; } }
}
