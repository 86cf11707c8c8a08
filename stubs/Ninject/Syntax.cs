// Stand-in for the Ninject package (fluent binding syntax): only the members the SYBEVAN projects call are present.
using System;
using Ninject.Activation;

namespace Ninject.Syntax
{
    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;

        IBindingInSyntax<T> ToMethod(Func<IContext, T> method);
    }

    /// The default scope is transient (a new instance on every resolution); see InRequestScope.
    public interface IBindingInSyntax<T>
    {
    }
}

namespace Ninject
{
    internal class Binding
    {
        public Type Implementation { get; set; }

        /// Null unless bound with ToMethod.
        public Func<IContext, object> Method { get; set; }

        public bool InRequestScope { get; set; }
    }

    internal sealed class BindingBuilder<T> : Binding, Syntax.IBindingToSyntax<T>, Syntax.IBindingInSyntax<T>
    {
        public BindingBuilder()
        {
            Implementation = typeof(T);
        }

        public Syntax.IBindingInSyntax<T> To<TImplementation>() where TImplementation : T
        {
            Implementation = typeof(TImplementation);
            return this;
        }

        public Syntax.IBindingInSyntax<T> ToMethod(Func<IContext, T> method)
        {
            Method = ctx => method(ctx);
            return this;
        }
    }
}
