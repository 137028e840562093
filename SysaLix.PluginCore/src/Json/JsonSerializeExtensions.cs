/*
 * Extension methods for turning objects into JSON text and back through JsonClassConverter, and
 * for flattening objects or JSON into nested dictionaries and lists. The static constructor sets
 * JsonConvert.DefaultSettings when this class is first used. From then on, those settings apply to
 * every JsonConvert or JToken.FromObject call in the process that has no explicit settings,
 * including the one inside JsonClassConverter.WriteJson.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SysaLix.PluginCore.Json
{
    public static class JsonSerializeExtensions
    {
        static JsonSerializeExtensions()
        {
            JsonConvert.DefaultSettings = () =>
            {
                var setting = new JsonSerializerSettings
                {
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                    DateFormatString = "yyyy-MM-dd HH:mm:ss fff",
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    Formatting = Formatting.Indented
                };
                return setting;
            };
        }

        public static JsonConverter DefaultConverter { get; private set; } = new JsonClassConverter();

        /// <summary>
        /// A null object gives a null string rather than the JSON text "null".
        /// </summary>
        public static string Serialize(this object value)
        {
            return value is null ? null : JsonConvert.SerializeObject(value, DefaultConverter);
        }

        /// <summary>
        /// Makes a deep copy by round-tripping through JSON, so only data that serializes survives.
        /// Thanks to the class id, the copy keeps the concrete type even when T is abstract.
        /// </summary>
        public static T SerializingClone<T>(this T source)
        {
            if (source is null)
            {
                return default;
            }

            var instanceSerializeStr = source.Serialize();
            return instanceSerializeStr.Deserialize<T>();
        }

        public static T Deserialize<T>(this string value)
        {
            // A null, empty or whitespace-only string returns default(T) without parsing.
            return string.IsNullOrWhiteSpace(value) ? default : JsonConvert.DeserializeObject<T>(value, DefaultConverter);
        }

        /// <summary>
        /// Compares the open generic definition against Dictionary&lt;,&gt; and
        /// IDictionary&lt;,&gt;. Non-generic types return false, and so do other dictionaries such
        /// as SortedDictionary&lt;string,int&gt;.
        /// </summary>
        public static bool IsDictionary(Type type)
        {
            if (!type.IsGenericType)
            {
                return false;
            }
            var intf = type.GetGenericTypeDefinition();
            return intf.IsAssignableFrom(typeof(Dictionary<,>))
                || intf.IsAssignableFrom(typeof(IDictionary<,>));
        }

        /// <summary>
        /// Nested JSON objects and arrays first arrive as JObject and JArray; DeserializeData
        /// replaces them recursively. For example, {"a":{"b":[1,{"c":2}]}} becomes a → Dictionary{b
        /// → List{1, Dictionary{c → 2}}}, with the integers read as long.
        /// </summary>
        public static IDictionary<string, object> DeserializeToDictionary(this string value)
        {
            var dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(value);
            return DeserializeData(dictionary);
        }

        private static Dictionary<string, object> DeserializeData(JObject data)
        {
            return DeserializeData(data.ToObject<Dictionary<string, object>>());
        }

        private static Dictionary<string, object> DeserializeData(Dictionary<string, object> data)
        {
            // The keys are copied first, because values are replaced while iterating and changing
            // a dictionary during enumeration throws.
            foreach (var key in data.Keys.ToArray())
            {
                var value = data[key];

                if (value is JObject jo)
                {
                    data[key] = DeserializeData(jo);
                }
                if (value is JArray ja)
                {
                    data[key] = DeserializeData(ja);
                }
            }
            return data;
        }

        private static List<object> DeserializeData(JArray data)
        {
            var ListValue = new List<object>();

            foreach (var item in data)
            {
                if (item is JObject jo)
                {
                    var dic = DeserializeData(jo);
                    ListValue.Add(dic);
                }
                else if (item is JArray ja)
                {
                    var list = DeserializeData(ja);
                    ListValue.Add(list);
                }
                else
                {
                    // Scalars are unwrapped from their JValue into plain CLR values.
                    ListValue.Add(item.ToObject<object>());
                }
            }
            return ListValue;
        }

        /// <summary>
        /// 将复杂类型转换成字典型
        /// </summary>
        /// <typeparam name="TSource">ComplexObject</typeparam>
        /// <param name="source">ComplexObjectInstance</param>
        /// <returns>返回以属性名为Key、属性值为Value的字典</returns>
        public static IDictionary<string, object> ToDictionary<TSource>(this TSource source)
            where TSource : class, new()
        {
            // The new() constraint limits this to classes with a public parameterless constructor,
            // but the instance passed in is what gets read.
            if (source is null)
            {
                throw new ArgumentNullException(
                    nameof(source),
                    "Unable to convert object to a dictionary. The source object is null.");
            }
            var dictionary = new Dictionary<string, object>();
            AddToDictionary(source, dictionary);
            return dictionary;
        }

        private static void AddToDictionary(object source, Dictionary<string, object> dictionary)
        {
            // TypeDescriptor returns the instance's properties as described at runtime, not only
            // the public properties of TSource.
            foreach (var property in TypeDescriptor.GetProperties(source))
            {
                AddPropertyToDictionary((PropertyDescriptor)property, source, dictionary);
            }
        }

        private static void AddPropertyToDictionary(PropertyDescriptor property, object source, Dictionary<string, object> dictionary)
        {
            var value = property.GetValue(source);
            var name = property.Name;

            var valueType = property.PropertyType;
            // Value types, primitives and sealed types, including string, are stored as they are.
            if (valueType.IsValueType ||
                valueType.IsPrimitive ||
                valueType.IsSealed)
            {
                dictionary.Add(name, value);
            }
            else if (valueType.IsGenericType)
            {
                // For generic dictionaries the keys become strings and the values are stored
                // without being converted.
                if (value is System.Collections.IDictionary dictValue)
                {
                    var dicValue = new Dictionary<string, object>();
                    foreach (System.Collections.DictionaryEntry entry in dictValue)
                    {
                        dicValue.Add(entry.Key.ToString(), entry.Value);
                    }
                    dictionary.Add(name, dicValue);
                    return;
                }

                var enumerableValue = value as System.Collections.IEnumerable;

                var valueList = new List<object>();
                // A null collection becomes an empty list. Null items, value-type items and sealed
                // items are kept as they are, and every other item becomes a nested dictionary.
                foreach (var item in enumerableValue ?? new List<object>())
                {
                    if (item is null || item.GetType().IsValueType || item.GetType().IsSealed)
                    {
                        valueList.Add(item);
                        continue;
                    }
                    var subDic = new Dictionary<string, object>();
                    AddToDictionary(item, subDic);
                    valueList.Add(subDic);
                }
                dictionary.Add(name, valueList);
            }
            else if (valueType.IsClass)
            {
                var subDic = new Dictionary<string, object>();
                AddToDictionary(value, subDic);
                dictionary.Add(name, subDic);
            }
        }
    }
}
