/*
 * Lets the test process load types whose generic constraints name WPF's IValueConverter. The
 * module initializer runs when the test assembly loads, before any test touches those types, and
 * hooks the default load context's Resolving event. That event fires only after normal probing for
 * an assembly fails.
 */
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;

namespace WelneDor.TransManager.Tests
{
    /// <summary>
    /// 测试进程中WPF不可加载：UftTransManagerContext.Convert&lt;T&gt;的约束用到PresentationFramework的IValueConverter，
    /// 加载该类型时需要此程序集。这里在内存中生成只含该接口的程序集，仅供类型加载，不执行WPF代码
    /// </summary>
    internal static class PresentationFrameworkShim
    {
        [ModuleInitializer]
        internal static void Register()
        {
            AssemblyLoadContext.Default.Resolving += (context, name) =>
            {
                // For any other name, returning null lets the normal load failure go ahead.
                if (name.Name != "PresentationFramework")
                {
                    return null;
                }
                // A persisted builder cannot be run directly, so it is saved and loaded below. The
                // type's namespace and name must match exactly for existing type references to
                // bind. It declares no members.
                var assembly = new PersistedAssemblyBuilder(new AssemblyName(name.Name), typeof(object).Assembly);
                assembly.DefineDynamicModule(name.Name).DefineType("System.Windows.Data.IValueConverter", TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract).CreateType();
                var stream = new MemoryStream();
                assembly.Save(stream);
                // The stream is rewound after saving; otherwise loading would read from its end.
                stream.Position = 0;
                return context.LoadFromStream(stream);
            };
        }
    }
}
