// Stand-in for the Java class org.json.JSONObject: the parsing is handed to System.Text.Json.
using System.Text.Json;

namespace org.json
{
    public class JSONObject
    {
        private readonly string json;

        // Text that is not a JSON object throws.
        public JSONObject(string text)
        {
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                if (document.RootElement.ValueKind != JsonValueKind.Object)
                    throw new JsonException("A JSONObject text must begin with '{'");
                json = document.RootElement.GetRawText();
            }
        }

        public override string ToString()
        {
            return json;
        }
    }
}
