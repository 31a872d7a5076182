// Stands in for the game's server: turns packet classes (namespace packet, from the game's own
// assembly) to and from JSON-like text by reflection and protobuf-net.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using LitJson;

namespace GameServer
{
    public static class Packets
    {
        private static readonly Assembly s_game = typeof(Network.MsgID).Assembly;

        public static Type Find(string name)
        {
            return s_game.GetType("packet." + name);
        }

        /** A body as text: the client's bodies carry trailing zero bytes, so it is read up to its first zero tag. */
        public static string Describe(string name, byte[] body)
        {
            Type type = Find(name);
            int length = BodyLength(body);
            if (type == null)
            {
                return "(no packet class, " + length + " bytes)";
            }
            try
            {
                object packet = ProtoBuf.Serializer.NonGeneric.Deserialize(type, new MemoryStream(body, 0, length));
                StringBuilder text = new StringBuilder();
                Format(packet, text);
                return text.ToString();
            }
            catch (Exception ex)
            {
                return "(unreadable, " + length + " bytes: " + ex.Message + ")";
            }
        }

        /** The serialized body of the packet class NAME with the fields given in JSON. */
        public static byte[] Build(string name, JsonData fields)
        {
            Type type = Find(name);
            if (type == null)
            {
                throw new InvalidDataException("no packet class " + name);
            }
            object packet = Activator.CreateInstance(type);
            if (fields != null)
            {
                Fill(packet, fields);
            }
            MemoryStream stream = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(stream, packet);
            return stream.ToArray();
        }

        /** Length of the protobuf fields before the first zero tag (or the end). */
        public static int BodyLength(byte[] body)
        {
            int pos = 0;
            try
            {
                while (pos < body.Length)
                {
                    int start = pos;
                    ulong tag = ReadVarint(body, ref pos);
                    if (tag == 0)
                    {
                        return start;
                    }
                    switch ((int)(tag & 7))
                    {
                        case 0: ReadVarint(body, ref pos); break;
                        case 1: pos += 8; break;
                        case 2: int size = (int)ReadVarint(body, ref pos); pos += size; break;
                        case 5: pos += 4; break;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            return Math.Min(pos, body.Length);
        }

        private static ulong ReadVarint(byte[] data, ref int pos)
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = data[pos++];
                value |= (ulong)(b & 0x7f) << shift;
                if ((b & 0x80) == 0)
                {
                    return value;
                }
            }
        }

        private static void Fill(object target, JsonData fields)
        {
            Type type = target.GetType();
            foreach (string key in fields.Keys)
            {
                PropertyInfo property = type.GetProperty(key);
                if (property == null)
                {
                    throw new InvalidDataException(type.Name + " has no field " + key);
                }
                Type propertyType = property.PropertyType;
                if (propertyType.IsGenericType && typeof(IList).IsAssignableFrom(propertyType))
                {
                    IList list = (IList)property.GetValue(target);
                    if (list == null)
                    {
                        list = (IList)Activator.CreateInstance(propertyType);
                        property.SetValue(target, list);
                    }
                    foreach (JsonData item in fields[key])
                    {
                        list.Add(Convert(propertyType.GetGenericArguments()[0], item));
                    }
                }
                else
                {
                    property.SetValue(target, Convert(propertyType, fields[key]));
                }
            }
        }

        private static object Convert(Type type, JsonData value)
        {
            if (type == typeof(byte[]))
            {
                return Encoding.UTF8.GetBytes((string)value);
            }
            if (type == typeof(string))
            {
                return (string)value;
            }
            if (type == typeof(bool))
            {
                return (bool)value;
            }
            if (type.IsEnum)
            {
                return value.IsString ? Enum.Parse(type, (string)value) : Enum.ToObject(type, long.Parse(value.ToJson(), CultureInfo.InvariantCulture));
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string literal = value.IsString ? (string)value : value.ToJson();
                return System.Convert.ChangeType(literal, type, CultureInfo.InvariantCulture);
            }
            object nested = Activator.CreateInstance(type);
            Fill(nested, value);
            return nested;
        }

        private static void Format(object value, StringBuilder text)
        {
            if (value == null)
            {
                text.Append("null");
            }
            else if (value is byte[])
            {
                text.Append('"').Append(Encoding.UTF8.GetString((byte[])value)).Append('"');
            }
            else if (value is string)
            {
                text.Append('"').Append((string)value).Append('"');
            }
            else if (value is IList)
            {
                text.Append('[');
                bool first = true;
                foreach (object item in (IList)value)
                {
                    if (!first)
                    {
                        text.Append(", ");
                    }
                    first = false;
                    Format(item, text);
                }
                text.Append(']');
            }
            else if (value.GetType().Namespace == "packet" && value.GetType().IsClass)
            {
                text.Append('{');
                bool first = true;
                foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    if (!first)
                    {
                        text.Append(", ");
                    }
                    first = false;
                    text.Append(property.Name).Append('=');
                    Format(property.GetValue(value), text);
                }
                text.Append('}');
            }
            else
            {
                text.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
    }
}
