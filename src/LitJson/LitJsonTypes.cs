/*
 * Internal parse conditions, delegate shapes for exporters and importers, per-member reflection
 * metadata, and a factory delegate for JSON wrappers.
 */
using System;
using System.Reflection;

namespace LitJson
{
    internal enum Condition
    {
        InArray = 0,
        InObject = 1,
        NotAProperty = 2,
        Property = 3,
        Value = 4,
    }

    internal delegate void ExporterFunc(object obj, JsonWriter writer);
    /// <summary>
    /// The generic ExporterFunc&lt;T&gt; and ImporterFunc&lt;TJson, TValue&gt; are public typed
    /// forms, while their internal non-generic twins take and return object.
    /// </summary>
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    internal delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    public delegate IJsonWrapper WrapperFactory();
}
