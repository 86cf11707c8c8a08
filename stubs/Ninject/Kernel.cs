// Stand-in for the Ninject package (core): only the members the SYBEVAN projects call are present.
// Constructor injection (the satisfiable public constructor with most parameters), then every public
// writable [Inject] property; unbound concrete classes are self-bound (transient).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Web;
using Ninject.Activation;
using Ninject.Syntax;

namespace Ninject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
    }

    public interface IKernel : IDisposable
    {
        IBindingToSyntax<T> Bind<T>();

        /// Null when the service has no binding and is not self-bindable.
        object TryGet(Type service);

        IEnumerable<object> GetAll(Type service);

        /// Sets the [Inject] properties of an existing object.
        void Inject(object instance);
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();
        private readonly Dictionary<Binding, object> kernelScopeCache = new Dictionary<Binding, object>();

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new BindingBuilder<T>();
            lock (bindings)
            {
                // A second Bind for the same service replaces the first here; Ninject keeps both,
                // so a later single Get becomes ambiguous.
                bindings[typeof(T)] = binding;
            }
            return binding;
        }

        public object TryGet(Type service)
        {
            var binding = GetBinding(service);
            return binding == null ? null : Resolve(binding, new Context());
        }

        public IEnumerable<object> GetAll(Type service)
        {
            var binding = GetBinding(service);
            // At most one instance comes back here, where Ninject's GetAll gives one per binding
            // of the service.
            return binding == null ? new object[0] : new[] { Resolve(binding, new Context()) };
        }

        public void Inject(object instance)
        {
            InjectProperties(instance, new Context());
        }

        /// Disposes the request-scoped instances made without an HttpContext.
        public void Dispose()
        {
            List<object> instances;
            lock (kernelScopeCache)
            {
                instances = kernelScopeCache.Values.Distinct().ToList();
                kernelScopeCache.Clear();
            }
            foreach (var disposable in instances.OfType<IDisposable>())
            {
                disposable.Dispose();
            }
        }

        private Binding GetBinding(Type service)
        {
            lock (bindings)
            {
                Binding binding;
                if (!bindings.TryGetValue(service, out binding) && service.IsClass && !service.IsAbstract && !service.IsArray
                    && service != typeof(string) && !service.ContainsGenericParameters && !typeof(Delegate).IsAssignableFrom(service))
                {
                    bindings[service] = binding = new Binding { Implementation = service };
                }
                return binding;
            }
        }

        private object Resolve(Type service, Context context)
        {
            var binding = GetBinding(service);
            if (binding == null)
            {
                // Failures here and below are InvalidOperationException; Ninject throws
                // ActivationException for missing bindings, unsatisfiable constructors and cycles.
                throw new InvalidOperationException("No matching bindings are available, and the type is not self-bindable: " + service);
            }
            return Resolve(binding, context);
        }

        private object Resolve(Binding binding, Context context)
        {
            // Request scope: one instance per HttpContext.Current, or per kernel without one.
            var cache = !binding.InRequestScope ? null
                : HttpContext.Current != null ? Web.Common.RequestScope.GetCache(HttpContext.Current) : kernelScopeCache;
            object instance;
            // Without an HttpContext, request-scoped instances live as long as the kernel here; in
            // Ninject the scope is then null and every request gets a new instance.
            if (cache != null)
            {
                lock (cache)
                {
                    if (cache.TryGetValue(binding, out instance))
                    {
                        return instance;
                    }
                }
            }
            if (!context.Active.Add(binding))
            {
                throw new InvalidOperationException("Cyclical dependency detected while activating " + binding.Implementation);
            }
            try
            {
                instance = binding.Method != null ? binding.Method(context) : Construct(binding.Implementation, context);
                if (cache != null)
                {
                    // Registered before the properties are injected, so [Inject] cycles within a scope close on it.
                    lock (cache)
                    {
                        cache[binding] = instance;
                    }
                }
                if (binding.Method == null)
                {
                    InjectProperties(instance, context);
                }
                return instance;
            }
            finally
            {
                context.Active.Remove(binding);
            }
        }

        private object Construct(Type type, Context context)
        {
            var constructor = type.GetConstructors()
                .Where(c => c.GetParameters().All(p => GetBinding(p.ParameterType) != null))
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new InvalidOperationException("No public constructor of " + type + " can be satisfied by the kernel");
            }
            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType, context)).ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private void InjectProperties(object instance, Context context)
        {
            var properties = instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && p.IsDefined(typeof(InjectAttribute), true));
            foreach (var property in properties)
            {
                property.SetValue(instance, Resolve(property.PropertyType, context));
            }
        }

        private sealed class Context : IContext
        {
            public HashSet<Binding> Active { get; } = new HashSet<Binding>();
        }
    }
}

namespace Ninject.Activation
{
    /// What a ToMethod callback is given.
    public interface IContext
    {
    }
}
