// Stand-in for the Ninject package (fluent binding syntax): only the members the SYBEVAN projects call are present.
using System;
using Ninject.Activation;

namespace Ninject.Syntax
{
    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;

        IBindingInSyntax<T> ToSelf();

        IBindingInSyntax<T> ToMethod(Func<IContext, T> method);
    }

    /// The default scope is transient (a new instance on every resolution).
    public interface IBindingInSyntax<T>
    {
        /// One instance per object returned by the callback (an HttpContext is a request scope).
        IBindingInSyntax<T> InScope(Func<IContext, object> scope);

        IBindingInSyntax<T> InSingletonScope();

        IBindingInSyntax<T> InTransientScope();
    }
}

namespace Ninject
{
    internal sealed class Binding
    {
        public Binding(Type service)
        {
            Service = service;
        }

        public Type Service { get; private set; }

        public Type Implementation { get; set; }

        public Func<IContext, object> Method { get; set; }

        /// Null for transient; otherwise returns the object the instance is cached for.
        public Func<IContext, object> Scope { get; set; }

        public bool IsImplicit { get; set; }
    }

    internal sealed class BindingBuilder<T> : Syntax.IBindingToSyntax<T>, Syntax.IBindingInSyntax<T>
    {
        private readonly Binding binding;

        public BindingBuilder(Binding binding)
        {
            this.binding = binding;
            binding.Implementation = typeof(T);
        }

        public Syntax.IBindingInSyntax<T> To<TImplementation>() where TImplementation : T
        {
            binding.Implementation = typeof(TImplementation);
            return this;
        }

        public Syntax.IBindingInSyntax<T> ToSelf()
        {
            return this;
        }

        public Syntax.IBindingInSyntax<T> ToMethod(Func<IContext, T> method)
        {
            binding.Method = ctx => method(ctx);
            return this;
        }

        public Syntax.IBindingInSyntax<T> InScope(Func<IContext, object> scope)
        {
            binding.Scope = scope;
            return this;
        }

        public Syntax.IBindingInSyntax<T> InSingletonScope()
        {
            return InScope(ctx => ctx.Kernel);
        }

        public Syntax.IBindingInSyntax<T> InTransientScope()
        {
            return InScope(null);
        }
    }
}
