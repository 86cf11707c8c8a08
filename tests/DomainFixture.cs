using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using Core.Logging;
using Ninject;
using Ninject.Web.Mvc;
using SYBEVAN.Domain;
using Xunit;

namespace SYBEVAN.Tests
{
    /// <summary>
    /// The program's own wiring (DomainInstaller and LoggingInstaller on a kernel, NinjectDependencyResolver as MVC's
    /// resolver) on a fresh SQLite file, with the Exchange stand-in's mailboxes in the same temporary folder.
    /// </summary>
    public class DomainFixture
    {
        public DomainFixture()
        {
            // A fresh folder for each fixture, so every run starts on an empty database file and
            // empty mailboxes.
            Folder = Path.Combine(Path.GetTempPath(), "sybevan-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The "|DataDirectory|" placeholder in a connection string resolves to this AppDomain
            // value, so the SQLite file is created in the test folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            ExchangeRoot = Path.Combine(Folder, "Exchange");
            Environment.SetEnvironmentVariable("EXCHANGE_STANDIN_ROOT", ExchangeRoot);

            Kernel = new StandardKernel();
            DomainInstaller.Install(Kernel);
            LoggingInstaller.Install(Kernel);
            // Get goes through MVC's resolver, so services are resolved the way the site resolves
            // them.
            DependencyResolver.SetResolver(new NinjectDependencyResolver(Kernel));
        }

        public string Folder { get; private set; }

        public string ExchangeRoot { get; private set; }

        public IKernel Kernel { get; private set; }

        /// <summary>Starts a new request: request-scoped services (the DbContext, the repositories) are new.</summary>
        /// <remarks>
        /// Without an HttpContext: outside a web host, the first HttpContext installs Mono's web configuration system,
        /// which then fails to read any section (the SQLite provider reads appSettings on every connection). Without
        /// one, the request scope is the kernel's, which disposing the kernel ends.
        /// </remarks>
        public void NewRequest()
        {
            HttpContext.Current = null;
            Kernel.Dispose();
        }

        public T Get<T>()
        {
            return DependencyResolver.Current.GetService<T>();
        }
    }

    /// <summary>
    /// Every class in the "Domain" collection shares one DomainFixture, and xUnit does not run
    /// tests of one collection in parallel.
    /// </summary>
    [CollectionDefinition("Domain")]
    public class DomainCollection : ICollectionFixture<DomainFixture>
    {
    }
}
