// Stand-in for the Visual J# class library: the com.ms.vjsharp attributes and helpers that the
// converted code calls.
using System;
using System.Reflection;

namespace com.ms.vjsharp.cor
{
    /// <summary>Java access flags kept from the J# compiler; a marker only.</summary>
    public sealed class JavaFlagsAttribute : Attribute
    {
        public JavaFlagsAttribute(int flags) { }
    }

    /// <summary>The Java interfaces a class declared; a marker only.</summary>
    public sealed class JavaInterfacesAttribute : Attribute
    {
        public JavaInterfacesAttribute(string interfaces) { }
    }

    /// <summary>The checked exceptions a method declared; a marker only.</summary>
    public sealed class JavaThrownExceptionsAttribute : Attribute
    {
        public JavaThrownExceptionsAttribute(string exceptions) { }
    }

    /// <summary>Marks a Java inner class.</summary>
    public sealed class InnerAttribute : Attribute { }
}

namespace com.ms.vjsharp.lang
{
    public static class ObjectImpl
    {
        /// <summary>Java's Object.clone: a shallow copy of the object.</summary>
        public static object clone(object obj)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, null);
        }

        /// <summary>Java's Object.toString: class name, '@', hexadecimal hash code.</summary>
        public static string jloToString(object obj)
        {
            return obj.GetType().FullName + "@" + obj.GetHashCode().ToString("x");
        }
    }

    public static class StringImpl
    {
        /// <summary>Java's new String(byte[]): the bytes decoded in the platform's charset.</summary>
        public static string createString(sbyte[] bytes)
        {
            return java.io.Charsets.Default.GetString((byte[])(Array)bytes);
        }
    }
}
