// Stand-in for MiniJSON: encoding hands on to Newtonsoft.Json.
using Newtonsoft.Json;

public class MiniJSON
{
    public static string jsonEncode(object json)
    {
        return JsonConvert.SerializeObject(json);
    }
}
