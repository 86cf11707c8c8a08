// Stand-in for the WebActivatorEx package: only the members the SYBEVAN projects call are present.
// ASP.NET runs ActivationManager.Run before the application starts; it invokes the static methods named by
// [assembly: WebActivatorEx.PreApplicationStartMethod] in the bin folder's assemblies, and the
// [assembly: WebActivatorEx.ApplicationShutdownMethod] ones when the AppDomain unloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
        public static void Run()
        {
            var self = typeof(ActivationManager).Assembly.GetName().Name;
            var assemblies = Directory.GetFiles(HttpRuntime.BinDirectory, "*.dll")
                .Select(AssemblyNameOf)
                .Where(name => name != null && name.Name != self)
                .Select(Assembly.Load)
                .Where(a => a.GetReferencedAssemblies().Any(name => name.Name == self))
                .ToList();
            // Methods run in the order their assemblies and attributes are found, since the
            // attributes in this stub carry no Order, unlike WebActivatorEx, whose attributes take
            // an Order value that sets the call order.
            Invoke(assemblies.SelectMany(a => a.GetCustomAttributes<PreApplicationStartMethodAttribute>()));
            AppDomain.CurrentDomain.DomainUnload +=
                (sender, e) => Invoke(assemblies.SelectMany(a => a.GetCustomAttributes<ApplicationShutdownMethodAttribute>()));
        }

        /// Null for a file that is no .NET assembly.
        private static AssemblyName AssemblyNameOf(string file)
        {
            try
            {
                return AssemblyName.GetAssemblyName(file);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
        }

        private static void Invoke(IEnumerable<MethodAttribute> attributes)
        {
            foreach (var attribute in attributes.ToList())
            {
                attribute.Type.GetMethod(attribute.MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Invoke(null, null);
            }
        }
    }
}
