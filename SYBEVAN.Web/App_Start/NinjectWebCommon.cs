/*
 * Builds and tears down the Ninject container for the web application. WebActivatorEx calls Start
 * before the application starts and Stop when it shuts down. Start registers the per-request and
 * Ninject HTTP modules, then gives CreateKernel to the shared Bootstrapper. CreateKernel binds the
 * infrastructure types, installs the domain and logging services, and points MVC at the kernel.
 */
using System;
using Core.Logging;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Ninject;
using Ninject.Web.Common;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(SYBEVAN.Web.App_Start.NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethod(typeof(SYBEVAN.Web.App_Start.NinjectWebCommon), "Stop")]

namespace SYBEVAN.Web.App_Start
{
    using System.Web;
    using System.Web.Http;
    using System.Web.Mvc;
    using SYBEVAN.Domain;
    using WebActivatorEx;
    using Ninject.Web.Mvc;

    public static class NinjectWebCommon 
    {
        private static readonly Bootstrapper Bootstrapper = new Bootstrapper();

        public static void Start()
        {
            // The modules are registered in code because Start runs before the application starts,
            // so they need no entry in configuration.
            DynamicModuleUtility.RegisterModule(typeof (OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof (NinjectHttpModule));
            Bootstrapper.Initialize(CreateKernel);
        }
        
        public static void Stop()
        {
            Bootstrapper.ShutDown();
        }
        
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                // Any request for a kernel factory returns a delegate that reads the kernel from a
                // new Bootstrapper.
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // If any binding fails, the partly built kernel is disposed before the exception
                // is rethrown.
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(IKernel kernel)
        {
            DomainInstaller.Install(kernel);
            LoggingInstaller.Install(kernel);

            // From here on, MVC's service lookups, including controller creation, go through this
            // kernel.
            DependencyResolver.SetResolver(new NinjectDependencyResolver(kernel));
        }        
    }
}
