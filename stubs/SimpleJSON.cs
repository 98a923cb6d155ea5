// Replacement for the SimpleJSON library's node, which no registry serves: it hands the parsing
// on to System.Text.Json, with the members that the scripts call.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonElement element;

        JSONNode(JsonElement element) { this.element = element; }

        public static JSONNode Parse(string aJSON) => new JSONNode(JsonDocument.Parse(aJSON).RootElement);

        public JSONNode this[int aIndex] => new JSONNode(element[aIndex]);

        public JSONNode this[string aKey] => new JSONNode(element.GetProperty(aKey));

        /// <summary>The node's JSON text: a string keeps its quotes.</summary>
        public override string ToString() => element.GetRawText();
    }
}
