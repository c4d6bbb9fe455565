/*
 * Lets a LitJson JsonWriter write a property name and then its string or int value in one call.
 */
using UnityEngine;
using LitJson;

public static class JsonWriterExtentions {
	public static void write_object (this JsonWriter writer, string property, string value)  {
		writer.WritePropertyName (property);
		writer.Write (value);
	}
	
	
	public static void write_object (this JsonWriter writer, string property, int value)  {
		writer.WritePropertyName (property);
		writer.Write (value);
	}
}
