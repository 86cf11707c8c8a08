// Stand-in for the Ninject package (core): only the members the SYBEVAN projects call are present.
// Constructor injection (the satisfiable public constructor with most parameters), then every public
// writable [Inject] property; unbound concrete classes are self-bound (transient).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Web;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Syntax;

namespace Ninject
{
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
    }

    public class ActivationException : Exception
    {
        public ActivationException(string message)
            : base(message)
        {
        }
    }

    public interface IKernel : IDisposable
    {
        IBindingToSyntax<T> Bind<T>();

        /// Throws ActivationException when the service has no binding and is not self-bindable.
        object Get(Type service);

        /// Returns null when the service has no (single) binding and is not self-bindable.
        object TryGet(Type service);

        IEnumerable<object> GetAll(Type service);

        bool CanResolve(Type service);

        /// Sets the [Inject] properties of an existing object.
        void Inject(object instance);
    }

    public static class ResolutionExtensions
    {
        public static T Get<T>(this IKernel kernel)
        {
            return (T)kernel.Get(typeof(T));
        }

        public static T TryGet<T>(this IKernel kernel)
        {
            return (T)(kernel.TryGet(typeof(T)) ?? default(T));
        }

        public static IEnumerable<T> GetAll<T>(this IKernel kernel)
        {
            return kernel.GetAll(typeof(T)).Cast<T>();
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, List<Binding>> bindings = new Dictionary<Type, List<Binding>>();
        private readonly Dictionary<object, object> kernelScopeCache = new Dictionary<object, object>();
        private readonly ConditionalWeakTable<object, Dictionary<object, object>> otherScopeCaches =
            new ConditionalWeakTable<object, Dictionary<object, object>>();

        public StandardKernel(params NinjectModule[] modules)
        {
            Bind<IKernel>().ToMethod(ctx => this);
            foreach (var module in modules)
            {
                module.OnLoad(this);
            }
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Binding(typeof(T));
            lock (bindings)
            {
                List<Binding> list;
                if (!bindings.TryGetValue(typeof(T), out list) || list.All(b => b.IsImplicit))
                {
                    bindings[typeof(T)] = list = new List<Binding>();
                }
                list.Add(binding);
            }
            return new BindingBuilder<T>(binding);
        }

        public object Get(Type service)
        {
            return Resolve(service, new Context(this));
        }

        public object TryGet(Type service)
        {
            var found = GetBindings(service);
            return found.Length == 1 ? Resolve(found[0], new Context(this)) : null;
        }

        public IEnumerable<object> GetAll(Type service)
        {
            var context = new Context(this);
            return GetBindings(service).Select(b => Resolve(b, context)).ToList();
        }

        public bool CanResolve(Type service)
        {
            lock (bindings)
            {
                return bindings.ContainsKey(service) || IsSelfBindable(service);
            }
        }

        public void Inject(object instance)
        {
            InjectProperties(instance, new Context(this));
        }

        public void Dispose()
        {
            List<object> instances;
            lock (kernelScopeCache)
            {
                instances = kernelScopeCache.Values.Distinct().ToList();
                kernelScopeCache.Clear();
            }
            foreach (var disposable in instances.OfType<IDisposable>().Where(d => d != this))
            {
                disposable.Dispose();
            }
        }

        private static bool IsSelfBindable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsArray && type != typeof(string) && !type.ContainsGenericParameters
                && !typeof(Delegate).IsAssignableFrom(type);
        }

        private Binding[] GetBindings(Type service)
        {
            lock (bindings)
            {
                List<Binding> list;
                if (!bindings.TryGetValue(service, out list))
                {
                    if (!IsSelfBindable(service))
                    {
                        return new Binding[0];
                    }
                    var binding = new Binding(service) { Implementation = service, IsImplicit = true };
                    bindings[service] = list = new List<Binding> { binding };
                }
                return list.ToArray();
            }
        }

        private object Resolve(Type service, Context context)
        {
            var found = GetBindings(service);
            if (found.Length == 0)
            {
                throw new ActivationException("No matching bindings are available, and the type is not self-bindable: " + service);
            }
            if (found.Length > 1)
            {
                throw new ActivationException("More than one matching bindings are available for " + service);
            }
            return Resolve(found[0], context);
        }

        private object Resolve(Binding binding, Context context)
        {
            var scope = binding.Scope == null ? null : binding.Scope(context);
            var cache = scope == null ? null : GetScopeCache(scope);
            object instance;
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
                throw new ActivationException("Cyclical dependency detected while activating " + binding.Service);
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

        private Dictionary<object, object> GetScopeCache(object scope)
        {
            var httpContext = scope as HttpContext;
            if (httpContext != null)
            {
                return Web.Common.RequestScope.GetCache(httpContext);
            }
            return scope == this ? kernelScopeCache : otherScopeCaches.GetValue(scope, s => new Dictionary<object, object>());
        }

        private object Construct(Type type, Context context)
        {
            var constructor = type.GetConstructors()
                .Where(c => c.GetParameters().All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
                .OrderByDescending(c => c.IsDefined(typeof(InjectAttribute), false))
                .ThenByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new ActivationException("No public constructor of " + type + " can be satisfied by the kernel");
            }
            var arguments = constructor.GetParameters()
                .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType, context) : p.DefaultValue)
                .ToArray();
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
            public Context(IKernel kernel)
            {
                Kernel = kernel;
            }

            public IKernel Kernel { get; private set; }

            public HashSet<Binding> Active { get; } = new HashSet<Binding>();
        }
    }
}

namespace Ninject.Infrastructure
{
    public interface IHaveKernel
    {
        IKernel Kernel { get; }
    }
}

namespace Ninject.Activation
{
    public interface IContext : Infrastructure.IHaveKernel
    {
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        public IKernel Kernel { get; private set; }

        public abstract void Load();

        protected IBindingToSyntax<T> Bind<T>()
        {
            return Kernel.Bind<T>();
        }

        internal void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }
    }
}
