/*
 * Supplies assemblies the runtime cannot find by handling the AppDomain's AssemblyResolve event.
 * The handler first returns any loaded assembly whose simple name matches case-insensitively.
 * Failing that, it looks for a manifest resource in the assembly that declares MetadataHandles,
 * named from a looked-up prefix plus an encoded form of the simple name. It loads the resource
 * bytes in memory, or writes them to a temp file and loads that when in-memory loading throws
 * FileLoadException or BadImageFormatException. Resource loads are cached per requested full name,
 * and the whole handler runs under a lock on that cache.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using App.Metadata;
using StringTable;

namespace App.AssemblyLoading
{
    internal class AssemblyResolver
    {
        /// <summary>
        /// Subscribes the handler once; later calls, such as the second one from AppEntry, see the
        /// flag and add no duplicate handler.
        /// </summary>
        internal static void EnsureResolverInstalled()
        {
            if (!installed)
            {
                installed = true;
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.AssemblyResolve += OnAssemblyResolve;
            }
        }

        /// <summary>
        /// Returns null when nothing matches, which lets the runtime report its normal load
        /// failure.
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
        {
            Hashtable cacheLock = resolvedAssemblies;
            // Holding this lock serializes concurrent resolve requests, so both tables are only
            // touched by one thread at a time.
            Monitor.Enter(cacheLock);
            try
            {
                string fullName = e.Name.Trim();
                object cached = resolvedAssemblies[fullName];
                if (cached == null)
                {
                    try
                    {
                        string shortName = GetShortName(fullName);
                        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                        for (int i = 0; i < assemblies.Length; i++)
                        {
                            if (assemblies[i].GetName().Name.ToUpper() == shortName.ToUpper()) return assemblies[i];
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (cached == null)
                {
                    try
                    {
                        // A process-wide static setting that makes RSA providers created
                        // afterwards use the machine key store.
                        RSACryptoServiceProvider.UseMachineKeyStore = true;
                        string assemblyName = GetShortName(fullName);
                        byte[] bytes = Encoding.Unicode.GetBytes(assemblyName);
                        // The Base64 part is derived from the UTF-16 bytes of the simple name, so
                        // every version of one assembly maps to the same resource.
                        string resourceName =
                            StringLookup.GetString(7936) +
                            Convert.ToBase64String(StringLookup.EncodeName(bytes));
                        Stream manifestResourceStream =
                            typeof(MetadataHandles).Assembly.GetManifestResourceStream(resourceName);
                        // With no such resource, control falls through to return null.
                        if (manifestResourceStream != null)
                        {
                            try
                            {
                                BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
                                binaryReader.BaseStream.Position = 0L;
                                byte[] array = new byte[manifestResourceStream.Length];
                                binaryReader.Read(array, 0, array.Length);
                                binaryReader.Close();
                                bool loadFromFile = false;
                                Assembly assembly = null;
                                try
                                {
                                    assembly = Assembly.Load(array);
                                }
                                catch (FileLoadException)
                                {
                                    loadFromFile = true;
                                }
                                catch (BadImageFormatException)
                                {
                                    loadFromFile = true;
                                }
                                // The temp path is a folder named after the resource name under
                                // the temp directory, holding the simple name plus a looked-up
                                // suffix.
                                if (loadFromFile)
                                {
                                    string tempFolder = Path.Combine(Path.GetTempPath(), resourceName);
                                    string filePath = Path.Combine(tempFolder, assemblyName + StringLookup.GetString(7968));
                                    // Writes when the file is missing or has not been written in
                                    // this process, so a file left from an earlier run is
                                    // overwritten once.
                                    if (!File.Exists(filePath) || !extractedFiles.ContainsKey(filePath))
                                    {
                                        try
                                        {
                                            // Marked before writing, so a failed write is not
                                            // retried in this process; write errors are swallowed
                                            // and LoadFile then uses whatever file exists.
                                            extractedFiles[filePath] = null;
                                            if (!Directory.Exists(Path.GetDirectoryName(filePath))) Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                                            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                                            {
                                                fileStream.Write(array, 0, array.Length);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    assembly = Assembly.LoadFile(filePath);
                                    resolvedAssemblies.Add(fullName, assembly);
                                }
                                else resolvedAssemblies.Add(fullName, assembly);
                                return assembly;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    return null;
                }
                // Cache hit: returns the assembly stored by an earlier resource load.
                return (Assembly)cached;
            }
            finally
            {
                Monitor.Exit(cacheLock);
            }
        }

        private static string GetShortName(string name)
        {
            string text = name.Trim();
            int commaIndex = text.IndexOf(',');
            if (commaIndex >= 0)
            {
                text = text.Substring(0, commaIndex);
            }
            return text;
        }

        /// <summary>
        /// Maps requested full names to assemblies loaded from resources.
        /// </summary>
        private static Hashtable resolvedAssemblies = new Hashtable();

        /// <summary>
        /// Used as a set of temp paths written in this process; values are always null.
        /// </summary>
        private static Hashtable extractedFiles = new Hashtable();

        private static bool installed = false;
    }
}
