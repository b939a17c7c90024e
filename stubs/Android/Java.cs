// Stand-in for the Java side of Mono.Android: the Java.Lang, Java.Lang.Reflect and Java.IO types
// the app uses; reflection works on the stand-in's .NET types.
using System;
using System.Reflection;

namespace Java.Lang
{
    public class Object
    {
    }

    public interface ICharSequence
    {
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) => this.value = value;

        public static string ValueOf(int i) => i.ToString();

        public override string ToString() => value;
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException(string message) : base(message)
        {
        }
    }

    public class IllegalAccessException : Exception
    {
    }

    public class Thread : Object
    {
        public interface IUncaughtExceptionHandler
        {
            void UncaughtException(Thread t, Throwable e);
        }
    }

    public static class JavaSystem
    {
        public static string GetProperty(string key, string def) =>
            key == "http.agent" ? "StandInVM/2.1.0 (Linux; U; Android 9; StandIn One Build/PSI1)" : def;
    }

    public sealed class Class : Object
    {
        readonly Type type;

        Class(Type type) => this.type = type;

        public static Class FromType(Type type) => new Class(type);

        public Reflect.Field GetDeclaredField(string name)
        {
            // Only static fields are looked up, unlike Java, whose getDeclaredField also finds
            // instance fields.
            var field = type.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            return field == null ? throw new NoSuchFieldException(name) : new Reflect.Field(field);
        }
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Field : Object
    {
        readonly FieldInfo info;

        internal Field(FieldInfo info) => this.info = info;

        public bool Accessible { get; set; }

        /// <summary>
        /// Accessible is never checked, so a private field is set even when it is false, where Java
        /// throws IllegalAccessException.
        /// </summary>
        public void Set(Object obj, Object value) => info.SetValue(obj, value);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) => AbsolutePath = path;

        public string AbsolutePath { get; }
    }
}
