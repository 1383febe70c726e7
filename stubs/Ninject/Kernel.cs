// Stand-in for Ninject, which no registry here serves: a small working container with the members
// the program calls. Bindings are read anew on every resolve, so a Rebind at run time is seen by
// the next Get.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ninject
{
    public interface IKernel
    {
        IBindingToSyntax<T> Bind<T>();
        IBindingToSyntax<T> Rebind<T>();
        T Get<T>();
        T Get<T>(string name);
        IEnumerable<T> GetAll<T>();
        object Get(Type service);
    }

    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message)
        {
        }
    }

    /// <summary>Marks a property that is filled from the container after construction.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Constructor)]
    public sealed class InjectAttribute : Attribute
    {
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly object gate = new();
        private readonly List<Binding> bindings = new();
        [ThreadStatic] private static HashSet<Type> resolving;

        public IKernel Kernel => this;

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Binding(typeof(T));
            lock (gate) bindings.Add(binding);
            return new BindingSyntax<T>(binding);
        }

        public IBindingToSyntax<T> Rebind<T>()
        {
            lock (gate) bindings.RemoveAll(b => b.Service == typeof(T));
            return Bind<T>();
        }

        public T Get<T>() => (T)Resolve(typeof(T), null);

        public T Get<T>(string name) => (T)Resolve(typeof(T), name);

        public object Get(Type service) => Resolve(service, null);

        public IEnumerable<T> GetAll<T>() => Matching(typeof(T), null).Select(b => (T)Activate(b)).ToList();

        private List<Binding> Matching(Type service, string name)
        {
            lock (gate)
                return bindings.Where(b => b.Service == service && (name == null || b.Name == name)).ToList();
        }

        private object Resolve(Type service, string name)
        {
            var found = Matching(service, name);
            if (found.Count > 1)
                found = found.Where(b => b.Name == null).ToList();
            if (found.Count == 1)
                return Activate(found[0]);
            if (found.Count == 0 && name == null && IsSelfBindable(service))
                return Create(service, null);
            throw new ActivationException(found.Count == 0
                ? $"No binding for {service.FullName}{(name == null ? "" : $" named {name}")}"
                : $"More than one binding for {service.FullName}");
        }

        private static bool IsSelfBindable(Type type) =>
            type.IsClass && !type.IsAbstract && type != typeof(string) && !type.IsArray && !type.ContainsGenericParameters;

        private object Activate(Binding binding)
        {
            if (binding.Singleton)
            {
                lock (binding)
                    return binding.Instance ??= Produce(binding);
            }
            return Produce(binding);
        }

        private object Produce(Binding binding)
        {
            if (binding.Constant != null) return binding.Constant;
            if (binding.Method != null) return binding.Method(this);
            return Create(binding.Implementation, binding);
        }

        private object Create(Type type, Binding binding)
        {
            resolving ??= new HashSet<Type>();
            if (!resolving.Add(type))
                throw new ActivationException($"Cyclical dependency while activating {type.FullName}");
            try
            {
                var constructors = type.GetConstructors().OrderByDescending(c => c.GetCustomAttribute<InjectAttribute>() != null)
                    .ThenByDescending(c => c.GetParameters().Length).ToList();
                var constructor = constructors.FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p, binding)))
                    ?? throw new ActivationException($"No constructor of {type.FullName} can be satisfied");
                var arguments = constructor.GetParameters().Select(p => Argument(p, binding)).ToArray();
                var instance = constructor.Invoke(arguments);
                // Non-public [Inject] properties are filled too; Ninject by default injects public
                // ones only.
                foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                             .Where(p => p.CanWrite && p.GetCustomAttribute<InjectAttribute>() != null))
                    property.SetValue(instance, Resolve(property.PropertyType, null));
                return instance;
            }
            finally
            {
                resolving.Remove(type);
            }
        }

        private bool CanResolve(ParameterInfo parameter, Binding binding)
        {
            if (binding != null && binding.Arguments.ContainsKey(parameter.Name)) return true;
            if (parameter.HasDefaultValue) return true;
            var type = parameter.ParameterType;
            if (Matching(type, null).Count > 0) return true;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)) return true;
            return IsSelfBindable(type);
        }

        private object Argument(ParameterInfo parameter, Binding binding)
        {
            if (binding != null && binding.Arguments.TryGetValue(parameter.Name, out var argument))
                return argument(this);
            var type = parameter.ParameterType;
            // Only IEnumerable<T> collects every binding here; Ninject also fills arrays and list
            // types that way.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                var element = type.GetGenericArguments()[0];
                var all = Matching(element, null).Select(Activate).ToList();
                var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                all.ForEach(x => list.Add(x));
                return list;
            }
            if (parameter.HasDefaultValue && Matching(type, null).Count == 0 && !IsSelfBindable(type))
                return parameter.DefaultValue;
            return Resolve(type, null);
        }
    }

    internal sealed class Binding
    {
        public Binding(Type service)
        {
            Service = service;
            Implementation = service;
        }

        public Type Service { get; }
        public Type Implementation { get; set; }
        public object Constant { get; set; }
        public Func<IContext, object> Method { get; set; }
        public bool Singleton { get; set; }
        public object Instance { get; set; }
        public string Name { get; set; }
        public Dictionary<string, Func<IContext, object>> Arguments { get; } = new();
    }
}
