/*
 * A Json.NET converter for bool members. It reads a flag from an integer, string or boolean token
 * and writes it back as a JSON boolean.
 */
using System;
using Newtonsoft.Json;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Reads a flag the server sends as a number (0 or 1), a string or a bool into a bool.
    /// </summary>
    public class JsonIntToBoolConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // It matches only bool, so bool? members are not handled by this converter.
            return objectType == typeof(bool);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Integer:
                    // Any non-zero integer counts as true, for example 2 or -1.
                    return Convert.ToInt64(reader.Value) != 0;
                case JsonToken.String:
                    string Value = reader.Value.ToString().Trim();
                    // After trimming, " 1 " and "TRUE" read as true, while "yes" or "0" read as
                    // false.
                    return Value == "1" || Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                case JsonToken.Boolean:
                    return (bool)reader.Value;
                default:
                    // A null, float or other token reads as false instead of failing; even 1.0
                    // gives false.
                    return false;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The value is written as true or false, not as 0 or 1.
            writer.WriteValue((bool)value);
        }
    }
}
