// Stand-in for the JsonFx library: only the JsonFx.Json namespace, which TreasurePanel names but does not call.
namespace JsonFx.Json
{
    public class JsonReader { }
}
