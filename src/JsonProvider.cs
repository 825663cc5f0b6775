using Newtonsoft.Json.Linq;

namespace Obsalin
{
    public static class JsonProvider
    {
        public static JToken Parse(string json)
        {
            return JToken.Parse(json);
        }

        /// <summary>The listing object: the first object in the data that has a billableProductName.</summary>
        public static dynamic GetCurrentData(JToken json)
        {
            return json.SelectToken("$..billableProductName").Parent.Parent;
        }
    }
}
