/*
 * Pairs a string key with a JsonData value in one mutable object; the constructor sets both, and
 * the properties can replace either one afterwards.
 */
namespace LitJson
{
    public class JsonKeyValuePair
    {
        private JsonData data;
        private string key;
        public JsonKeyValuePair(string key, JsonData data)
        {
            this.key = key;
            this.data = data;
        }
        public JsonData Value
        {
            get { return this.data; }
            set { this.data = value; }
        }
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
    }
}
