// Stand-in for Ninject, which no registry here serves: the fluent binding syntax the program uses.
using System;

namespace Ninject
{
    public interface IBindingToSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T;
        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();
        IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value);
        IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method);
    }

    public interface IBindingWhenInNamedWithOrOnSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope();
        IBindingWhenInNamedWithOrOnSyntax<T> Named(string name);
        IBindingWhenInNamedWithOrOnSyntax<T> WithConstructorArgument(string name, object value);
        IBindingWhenInNamedWithOrOnSyntax<T> WithConstructorArgument(string name, Func<IContext, object> callback);
    }

    internal sealed class BindingSyntax<T> : IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
    {
        private readonly Binding binding;

        public BindingSyntax(Binding binding)
        {
            this.binding = binding;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T
        {
            binding.Implementation = typeof(TImplementation);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf() => this;

        public IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value)
        {
            binding.Constant = value;
            binding.Singleton = true;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method)
        {
            binding.Method = context => method(context);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope()
        {
            binding.Singleton = true;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> Named(string name)
        {
            binding.Name = name;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> WithConstructorArgument(string name, object value)
        {
            binding.Arguments[name] = _ => value;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> WithConstructorArgument(string name, Func<IContext, object> callback)
        {
            binding.Arguments[name] = callback;
            return this;
        }
    }
}

namespace Ninject.Infrastructure.Disposal
{
}
