/*
 * Binds ILogger to the Logger class in the given Ninject kernel, transient by default.
 */
using Ninject;

namespace Core.Logging
{
    public class LoggingInstaller
    {
        public static void Install(IKernel kernel)
        {
            kernel.Bind<ILogger>().To<Logger>();
        }
    }
}
