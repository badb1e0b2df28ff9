// Stand-in for the Android platform: Java.Lang, Java.Interop and Android.Runtime (core of Mono.Android).
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable { }
    /// <summary>
    /// An object of another type gives null here, whereas Mono.Android's JavaCast does a Java-side
    /// cast and throws when the object is not of the requested type.
    /// </summary>
    public static class Extensions { public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult; }
    [AttributeUsage(AttributeTargets.All)] public sealed class GeneratedEnumAttribute : Attribute { }
    public static class ResourceIdManager { public static void UpdateIdValues() { } }
}

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable { }
}

namespace Java.Lang
{
    public class Object : IJavaObject, Java.Interop.IJavaPeerable, IDisposable
    {
        internal object Value;
        public Object() { }
        internal Object(object value) { Value = value; }
        /// <summary>
        /// Dispose does nothing here, unlike Mono.Android, which releases the object's Java peer
        /// reference.
        /// </summary>
        public void Dispose() { }
        public override string ToString() => Value?.ToString() ?? GetType().FullName;
        public override bool Equals(object obj) => Value != null && obj is Object o ? Equals(Value, o.Value) : ReferenceEquals(this, obj);
        public override int GetHashCode() => Value?.GetHashCode() ?? base.GetHashCode();
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Object(value);
        public static implicit operator Object(double value) => new Object(value);
        public static implicit operator Object(bool value) => new Object(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator int(Object value) => Convert.ToInt32(value.Value);
        public static explicit operator double(Object value) => Convert.ToDouble(value.Value);
        public static explicit operator bool(Object value) => Convert.ToBoolean(value.Value);
    }
    public interface ICharSequence : IJavaObject, IEnumerable<char> { }
    public sealed class String : Object, ICharSequence
    {
        public String(string s) : base(s) { }
        public IEnumerator<char> GetEnumerator() => ((string)Value).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public interface IRunnable : IJavaObject { void Run(); }
    public class Runnable : Object, IRunnable
    {
        readonly Action handler;
        public Runnable(Action handler) { this.handler = handler; }
        public virtual void Run() => handler?.Invoke();
    }
    public sealed class Class : Object
    {
        public System.Type Type { get; private set; }
        public static Class FromType(System.Type type) => new Class { Type = type };
        public string Name => Type.FullName;
    }
    public class Throwable : System.Exception { public Throwable() { } public Throwable(string message) : base(message) { } }
    public class Exception : Throwable { public Exception() { } public Exception(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string message) : base(message) { } }
    public class ClassCastException : RuntimeException { public ClassCastException(string message) : base(message) { } }
    public class RuntimeException : Exception { public RuntimeException() { } public RuntimeException(string message) : base(message) { } }
}
