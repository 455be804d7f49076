using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Lets a BinaryFormatter save to and load from a string, such as a PlayerPrefs value: the
/// serialized bytes as Base64.
/// </summary>
public static class BinaryFormatterExtensions
{
	public static string SerializeToString(this BinaryFormatter formatter, object data)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			formatter.Serialize(stream, data);
			return Convert.ToBase64String(stream.ToArray());
		}
	}

	public static T DeserializeFromString<T>(this BinaryFormatter formatter, string data)
	{
		using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
		{
			return (T)formatter.Deserialize(stream);
		}
	}
}
