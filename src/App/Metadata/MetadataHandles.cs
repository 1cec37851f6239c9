/*
 * Turns metadata tokens into runtime type and field handles, resolved within the first module of
 * the assembly declaring this class.
 */
using System;

namespace App.Metadata
{
    internal class MetadataHandles
    {
        /// <summary>
        /// Tokens passed to the methods below must belong to this module.
        /// </summary>
        internal static global::System.ModuleHandle CurrentModuleHandle = typeof(MetadataHandles).Assembly.GetModules()[0].ModuleHandle;

        internal static global::System.RuntimeTypeHandle GetTypeHandle(int token)
        {

            return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);

        }

        internal static global::System.RuntimeFieldHandle GetFieldHandle(int token)
        {

            return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);

        }
    }
}
