/*
 * Resolves managed assemblies by looking up their names in the application's compile-time
 * dependency list, and loads native libraries directly from a file path.
 */
using Microsoft.Extensions.DependencyModel;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;

namespace MideLix.Web.Abstractions
{
    public class CustomAssemblyLoadContext : AssemblyLoadContext
    {
        /// <summary>
        /// Public entry to the protected unmanaged loader, so callers outside the context can load
        /// a native library by its absolute path.
        /// </summary>
        public IntPtr LoadUnmanagedLibrary(string absolutePath)
        {
            return LoadUnmanagedDll(absolutePath);
        }
        protected override IntPtr LoadUnmanagedDll(String unmanagedDllName)
        {
            return LoadUnmanagedDllFromPath(unmanagedDllName);
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            var deps = DependencyContext.Default;
            // Names match case-insensitively, so a request for "my.lib" finds a "My.Lib" entry.
            var res = deps.CompileLibraries.Where(d => string.Equals(d.Name, assemblyName.Name, StringComparison.OrdinalIgnoreCase)).ToList();
            // With no such library, null hands the name on to the default context.
            if (res.Count == 0) return null;
            var assembly = Assembly.Load(new AssemblyName(res.First().Name));
            return assembly;
        }
    }
}
