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
            ((Binding)syntax).InRequestScope = true;
            return syntax;
        }
    }

    /// The request-scoped instances of all kernels, kept in HttpContext.Items.
    internal static class RequestScope
    {
        private static readonly object Key = new object();

        public static Dictionary<Binding, object> GetCache(HttpContext context)
        {
            var cache = context.Items[Key] as Dictionary<Binding, object>;
            if (cache == null)
            {
                cache = new Dictionary<Binding, object>();
                context.Items[Key] = cache;
            }
            return cache;
        }

        /// Disposes the request-scoped instances of the context and forgets them.
        public static void DisposeAll(HttpContext context)
        {
            var cache = context.Items[Key] as Dictionary<Binding, object>;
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
            context.EndRequest += (sender, e) => RequestScope.DisposeAll(HttpContext.Current);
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
            kernelInstance = createKernelCallback();
        }

        public void ShutDown()
        {
            if (kernelInstance != null)
            {
                kernelInstance.Dispose();
                kernelInstance = null;
            }
        }
    }

    /// Initializes every IHttpModule bound in the bootstrapped kernel.
    public sealed class NinjectHttpModule : IHttpModule
    {
        private List<IHttpModule> modules = new List<IHttpModule>();

        public void Init(HttpApplication context)
        {
            modules = new Bootstrapper().Kernel.GetAll(typeof(IHttpModule)).Cast<IHttpModule>().ToList();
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
        }
    }

    /// Gives the HttpApplication instance its [Inject] properties.
    public sealed class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication context)
        {
            lazyKernel().Inject(context);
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
