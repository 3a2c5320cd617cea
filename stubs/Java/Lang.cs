// Stands in for Java.Lang and Java.Interop of Mono.Android (the Java object base, Class, Runnable, ICharSequence, [Export]).
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>
        /// Dispose does nothing here, whereas Mono.Android's Java.Lang.Object releases its Java
        /// peer handle.
        /// </summary>
        public void Dispose() { }
    }

    public interface ICharSequence { }

    public interface IRunnable { void Run(); }

    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action handler) { action = handler; }
        public void Run() => action();
    }

    public sealed class Class : Object
    {
        public Type Type { get; private set; }
        public static Class FromType(Type type) => new Class { Type = type };
        public override string ToString() => "class " + Type.FullName;
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
