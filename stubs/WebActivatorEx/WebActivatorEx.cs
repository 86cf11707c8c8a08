// Stand-in for the WebActivatorEx package: only the members the SYBEVAN projects call are present.
// ASP.NET runs ActivationManager.Run before the application starts; it invokes the static methods named by
// [assembly: WebActivatorEx.PreApplicationStartMethod] in the web app's assemblies, and the
// [assembly: WebActivatorEx.ApplicationShutdownMethod] ones when the AppDomain unloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Web;

[assembly: PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class MethodAttribute : Attribute
    {
        protected MethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; private set; }

        public string MethodName { get; private set; }

        public void InvokeMethod()
        {
            var method = Type.GetMethod(MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
            {
                throw new ArgumentException("The type " + Type.FullName + " has no static parameterless method " + MethodName);
            }
            try
            {
                method.Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : MethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
            : base(type, methodName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : MethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName)
            : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        private static readonly object Sync = new object();
        private static bool hasRun;
        private static bool hasShutDown;

        /// Runs the start methods once and arranges for the shutdown methods to run when the AppDomain unloads.
        public static void Run()
        {
            lock (Sync)
            {
                if (hasRun)
                {
                    return;
                }
                hasRun = true;
            }
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => RunShutdownMethods();
            foreach (var attribute in GetAttributes<PreApplicationStartMethodAttribute>())
            {
                attribute.InvokeMethod();
            }
        }

        public static void RunShutdownMethods()
        {
            lock (Sync)
            {
                if (hasShutDown)
                {
                    return;
                }
                hasShutDown = true;
            }
            foreach (var attribute in GetAttributes<ApplicationShutdownMethodAttribute>())
            {
                attribute.InvokeMethod();
            }
        }

        private static IEnumerable<T> GetAttributes<T>() where T : MethodAttribute
        {
            var self = typeof(ActivationManager).Assembly.GetName().Name;
            return GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(n => n.Name == self))
                .SelectMany(a => a.GetCustomAttributes(typeof(T), false).Cast<T>())
                .ToList();
        }

        /// The loaded assemblies plus those in the bin folder (loaded by name, as ASP.NET would).
        private static List<Assembly> GetAssemblies()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            var names = new HashSet<string>(assemblies.Select(a => a.FullName));
            var bin = GetBinDirectory();
            if (bin == null || !Directory.Exists(bin))
            {
                return assemblies;
            }
            foreach (var file in Directory.GetFiles(bin, "*.dll"))
            {
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    if (names.Add(name.FullName))
                    {
                        assemblies.Add(Assembly.Load(name));
                    }
                }
                catch (BadImageFormatException)
                {
                }
                catch (FileLoadException)
                {
                }
                catch (FileNotFoundException)
                {
                }
            }
            return assemblies;
        }

        private static string GetBinDirectory()
        {
            try
            {
                var bin = HttpRuntime.BinDirectory;
                if (!string.IsNullOrEmpty(bin))
                {
                    return bin;
                }
            }
            catch (Exception)
            {
            }
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
