// Stand-in for the Ninject.Web.Common, Ninject.Web.Common.WebHost and Ninject.MVC5 packages:
// only the members the SYBEVAN projects call are present.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Ninject.Syntax;

namespace Ninject.Web.Common
{
    public static class RequestScopeExtensions
    {
        /// One instance per HttpContext.Current (disposed at EndRequest by OnePerRequestHttpModule);
        /// without an HttpContext, one instance per kernel (disposed with the kernel).
        public static IBindingInSyntax<T> InRequestScope<T>(this IBindingInSyntax<T> syntax)
        {
            return syntax.InScope(ctx => (object)HttpContext.Current ?? ctx.Kernel);
        }
    }

    /// The request-scoped instances of all kernels, kept in HttpContext.Items.
    internal static class RequestScope
    {
        private static readonly object Key = new object();

        public static Dictionary<object, object> GetCache(HttpContext context)
        {
            var cache = context.Items[Key] as Dictionary<object, object>;
            if (cache == null)
            {
                cache = new Dictionary<object, object>();
                context.Items[Key] = cache;
            }
            return cache;
        }

        public static void DisposeAll(HttpContext context)
        {
            var cache = context.Items[Key] as Dictionary<object, object>;
            if (cache == null)
            {
                return;
            }
            context.Items.Remove(Key);
            foreach (var disposable in cache.Values.Distinct().OfType<IDisposable>())
            {
                disposable.Dispose();
            }
        }
    }

    public sealed class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) => DeactivateInstancesForCurrentHttpRequest();
        }

        /// Disposes the request-scoped instances of HttpContext.Current and forgets them.
        public void DeactivateInstancesForCurrentHttpRequest()
        {
            var context = HttpContext.Current;
            if (context != null)
            {
                RequestScope.DisposeAll(context);
            }
        }

        public void Dispose()
        {
        }
    }

    /// Holds the application's kernel (shared by every instance).
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel
        {
            get { return kernelInstance; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            if (kernelInstance != null)
            {
                throw new InvalidOperationException("Bootstrapper.Initialize was already called");
            }
            kernelInstance = createKernelCallback();
        }

        public void ShutDown()
        {
            var kernel = kernelInstance;
            kernelInstance = null;
            if (kernel != null)
            {
                kernel.Dispose();
            }
        }
    }

    /// Initializes every IHttpModule bound in the bootstrapped kernel.
    public sealed class NinjectHttpModule : IHttpModule
    {
        private List<IHttpModule> modules = new List<IHttpModule>();

        public void Init(HttpApplication context)
        {
            var kernel = new Bootstrapper().Kernel;
            if (kernel == null)
            {
                return;
            }
            modules = kernel.GetAll<IHttpModule>().ToList();
            foreach (var module in modules)
            {
                module.Init(context);
            }
        }

        public void Dispose()
        {
            foreach (var module in modules)
            {
                module.Dispose();
            }
            modules.Clear();
        }
    }

    /// Gives the HttpApplication instance its [Inject] properties.
    public sealed class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule()
            : this(() => new Bootstrapper().Kernel)
        {
        }

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication context)
        {
            var kernel = lazyKernel();
            if (kernel != null)
            {
                kernel.Inject(context);
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace Ninject.Web.Mvc
{
    public class NinjectDependencyResolver : IDependencyResolver
    {
        private readonly IKernel kernel;

        public NinjectDependencyResolver(IKernel kernel)
        {
            this.kernel = kernel;
        }

        /// Null when the type is neither bound nor self-bindable.
        public object GetService(Type serviceType)
        {
            return kernel.TryGet(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return kernel.GetAll(serviceType);
        }
    }
}
