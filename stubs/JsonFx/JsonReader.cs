// Stand-in for JsonFx's JsonReader: deserializes into public fields, handing on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static T Deserialize<T> (string value)
		{
			return JsonConvert.DeserializeObject<T>(value);
		}
	}
}
