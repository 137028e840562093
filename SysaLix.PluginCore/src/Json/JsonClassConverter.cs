/*
 * Newtonsoft.Json converter that lets flagged classes and abstract or interface-typed members
 * round-trip. On writing, it inserts a "$ClassId" property, taken from JsonSerializeFlagAttribute,
 * into every object whose class carries the attribute. It walks nested properties, fields, arrays,
 * lists and dictionaries to do so. On reading, it maps that id back to a concrete type through
 * JsonConvertTypeManager, which Init must have filled first. If there is no id, an
 * assembly-qualified "$type" is accepted instead; otherwise the declared type is used when it is
 * concrete.
 */
using SysaLix.Log;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SysaLix.PluginCore.Json
{
    public class JsonClassConverter : JsonConverter
    {
        public const string DeserializeTypeFieldName = "$ClassId";
        public const string DefaultDeserializeTypeFieldName = "$type";

        /// <summary>
        /// Value types and sealed types, including string, are never handled here. Abstract types
        /// and interfaces are handled unless they are collections, so an IList&lt;T&gt; still gets
        /// normal array handling. Concrete classes are handled only when flagged.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            if (objectType.IsValueType || objectType.IsPrimitive || objectType.IsSealed)
            {
                return false;
            }

            if (objectType.IsAbstract || objectType.IsInterface)
            {
                return !typeof(IEnumerable).IsAssignableFrom(objectType);
            }

            return objectType.GetCustomAttribute(typeof(JsonSerializeFlagAttribute)) != null;
        }

        public override bool CanWrite => true;

        public override bool CanRead => true;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null becomes a null reference for any declared type.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            try
            {
                var jo = JObject.Load(reader);
                Type type;

                // "$ClassId" takes precedence over "$type". With neither present, a concrete
                // declared type is created as is, while an abstract one, interfaces included, is
                // an error.
                if (!jo.TryGetValue(DeserializeTypeFieldName, out JToken jToken))
                {
                    if (jo.TryGetValue(DefaultDeserializeTypeFieldName, out jToken))
                    {
                        // Type.GetType with true throws if the name cannot be resolved, and the
                        // catch below logs and rethrows that failure.
                        type = Type.GetType(jToken.ToString(), true);
                        if (!objectType.IsAssignableFrom(type))
                        {
                            var exMsg = $"Deserialize Type<{objectType}> {DefaultDeserializeTypeFieldName}:{type} is not compatible";
                            LoggerHelper.Error(exMsg);
                            throw new JsonSerializationException(exMsg);
                        }
                    }
                    else
                    {
                        if (objectType.IsAbstract)
                        {
                            var exMsg = $"Deserialize Type<{objectType}> No {DeserializeTypeFieldName} found in {jo}";
                            LoggerHelper.Error(exMsg);
                            throw new JsonSerializationException(exMsg);
                        }
                        type = objectType;
                    }
                }
                else
                {
                    var classId = jToken.ToString();

                    // An id that is not in the table yields null instead of an exception, so
                    // unknown data is dropped with a warning.
                    if (!JsonConvertTypeManager.TryGetSerializeType(classId, out type))
                    {
                        LoggerHelper.Warn($"Deserialize Type<{objectType}> {DeserializeTypeFieldName}:{classId} not found in assembly!");
                        return null;
                    }
                }

                // Passing true allows a non-public parameterless constructor.
                var value = Activator.CreateInstance(type, true);

                using (var newReader = jo.CreateReader())
                {
                    // Populate fills the already created instance from a fresh reader over the
                    // buffered object, so the chosen concrete type is kept. Nested members still
                    // go through this converter.
                    serializer.Populate(newReader, value);
                }

                return value;
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"Deserialize Type<{objectType}> Error!", ex);
                throw;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            try
            {
                // FromObject uses a default serializer rather than the one passed in, so nested
                // flagged objects receive no ids here; SetSerializeClassAttrbute adds them
                // afterwards. Results that are not objects, such as arrays, are written unchanged.
                var jsonObject = JToken.FromObject(value);
                if (jsonObject.Type != JTokenType.Object)
                {
                    jsonObject.WriteTo(writer);
                    return;
                }
                var jo = (JObject)jsonObject;

                SetSerializeClassAttrbute(jo, value);

                jo.WriteTo(writer);
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"Serialize Type<{value?.GetType()}> Error!", ex);
                throw;
            }
        }

        /// <summary>
        /// Walks the JSON object alongside its source value and stamps the class id onto it. Each
        /// object-valued child is paired with its CLR value: by key for dictionaries, otherwise by
        /// property or field name. Array children go to SetSerializeClassAttrbuteArray, and
        /// primitive tokens, including the "$ClassId" just added, are ignored. Example: a flagged
        /// Order with a List&lt;Line&gt; property Items gets its own id, then each element of Items
        /// gets Line's id.
        /// </summary>
        private static void SetSerializeClassAttrbute(JObject jo, object value)
        {
            if (value is null)
            {
                return;
            }

            var valueType = value.GetType();

            SetSerializeClassId(jo, valueType);

            // Only child objects are changed inside this loop, never jo itself, so enumerating jo
            // stays valid.
            foreach (var item in jo)
            {
                var childJToken = item.Value;
                var childJObjectName = item.Key;
                var childType = childJToken.Type;

                switch (childType)
                {
                    case JTokenType.Object:
                        object childJObjectValue = IsDictionary(valueType) ?
                                                   GetDictionaryValue(valueType, value, childJObjectName) :
                                                   IsList(valueType) ?
                                                   value :
                                                   GetPropertyOrFieldValue(valueType, value, childJObjectName);
                        SetSerializeClassAttrbute((JObject)childJToken, childJObjectValue);
                        break;
                    case JTokenType.Array:
                        SetSerializeClassAttrbuteArray(childJToken, value, childJObjectName);
                        break;
                }
            }
        }

        /// <summary>
        /// Pairs the i-th JSON element with the i-th item of the matching CLR collection. A null
        /// value leaves every child's value null, so no ids are added under it.
        /// </summary>
        private static void SetSerializeClassAttrbuteArray(JToken jToken, object value, string jTokenName)
        {
            var valueType = value.GetType();
            var enumerableValue = (IsDictionary(valueType) ?
                                  GetDictionaryValue(valueType, value, jTokenName) :
                                  (IsList(valueType) || valueType.IsArray) ?
                                  value :
                                  GetPropertyOrFieldValue(valueType, value, jTokenName)) as IEnumerable;

            var valueArray = enumerableValue?.Cast<object>();

            var children = jToken.Children().ToArray();
            for (var i = 0; i < children.Length; i++)
            {
                var childJToken = children[i];
                var childValue = valueArray != null ? valueArray.ElementAt(i) : null;
                var type = childJToken.Type;

                if (type == JTokenType.Array)
                {
                    // A nested array's value is already the collection itself, so the name is not
                    // needed and is left empty.
                    SetSerializeClassAttrbuteArray(childJToken, childValue, string.Empty);
                }
                else if (type == JTokenType.Object)
                {
                    SetSerializeClassAttrbute((JObject)childJToken, childValue);
                }
            }
        }

        /// <summary>
        /// Unflagged types get no id.
        /// </summary>
        private static void SetSerializeClassId(JObject jobj, Type valueType)
        {
            if (jobj is null || valueType is null)
            {
                return;
            }

            var jsonFlagAttribute = valueType.GetCustomAttribute<JsonSerializeFlagAttribute>();
            if (jsonFlagAttribute is null)
            {
                return;
            }

            // The Guid value is written in its default string form, which matches the keys
            // JsonConvertTypeManager builds with Guid.ToString(). AddFirst puts it before the
            // other properties.
            var classIdJProperty = new JProperty(DeserializeTypeFieldName, jsonFlagAttribute.ClassId);
            jobj.AddFirst(classIdJProperty);
        }

        /// <summary>
        /// Generic types are tested through their open definition, so List&lt;int&gt; is a list
        /// because List&lt;&gt; implements IList. Non-generic types walk up their base types, so a
        /// class deriving from List&lt;int&gt; also counts. Arrays do not count, which is why
        /// callers test IsArray separately.
        /// </summary>
        public static bool IsList(Type type)
        {
            if (type is null)
            {
                return false;
            }

            if (type.IsGenericType)
            {
                var intf = type.GetGenericTypeDefinition();
                return typeof(IList).IsAssignableFrom(intf);
            }
            else
            {
                return type.BaseType != null && IsList(type.BaseType);
            }
        }

        /// <summary>
        /// Uses the same lookup as IsList but against IDictionary; for example
        /// Dictionary&lt;string,int&gt; matches through Dictionary&lt;,&gt;.
        /// </summary>
        public static bool IsDictionary(Type type)
        {
            if (type is null)
            {
                return false;
            }

            if (type.IsGenericType)
            {
                var intf = type.GetGenericTypeDefinition();
                return typeof(IDictionary).IsAssignableFrom(intf);
            }
            else
            {
                return type.BaseType != null && IsDictionary(type.BaseType);
            }
        }

        /// <summary>
        /// True for structs such as Guid, DateTime or decimal; false for int, bool and enums.
        /// </summary>
        public static bool IsStruct(Type source)
        {
            return source.IsValueType && !source.IsPrimitive && !source.IsEnum;
        }

        /// <summary>
        /// Finds the entry whose key, rendered the way a JSON property name would appear, equals
        /// the given name. Each entry's first property is read as the key and its second as the
        /// value, as with KeyValuePair's Key and Value. If nothing matches, a string indexer named
        /// Item is tried. Any failure returns null.
        /// </summary>
        public static object GetDictionaryValue(Type dicType, object value, string key)
        {
            try
            {
                if (!(value is IEnumerable enumerable))
                {
                    return dicType?.GetProperty("Item")?.GetValue(value, new object[] { key });
                }

                foreach (var item in enumerable)
                {
                    var keyItem = item.GetType().GetProperties();
                    var dicKey = keyItem[0].GetValue(item);

                    var dicKeyType = dicKey.GetType();
                    var dicKeyStringValue = dicKey.ToString();
                    // Primitive, enum and string keys compare by ToString(). Struct keys compare
                    // by their JSON text with the quotes trimmed, so a Guid key compares as its
                    // bare text. Any other key compares by its type's full name.
                    if (!dicKeyType.IsPrimitive && !dicKeyType.IsEnum && dicKeyType != typeof(string))
                    {
                        dicKeyStringValue = IsStruct(dicKeyType) ?
                                            JsonConvert.SerializeObject(dicKey).Trim('\"') :
                                            dicKeyType.FullName;
                    }

                    if (dicKeyStringValue.Equals(key))
                    {
                        return keyItem[1].GetValue(item);
                    }
                }
                return dicType?.GetProperty("Item")?.GetValue(value, new object[] { key });
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A public property wins over a field of the same name. A missing member, or an ambiguous
        /// or throwing getter, gives null.
        /// </summary>
        public static object GetPropertyOrFieldValue(Type valueType, object value, string name)
        {
            try
            {
                var property = valueType.GetProperty(name);
                if (property != null)
                {
                    return property.GetValue(value);
                }
                return valueType.GetField(name)?.GetValue(value);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
