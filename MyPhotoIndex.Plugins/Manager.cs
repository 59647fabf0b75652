/*
 * Finds plugin libraries in a folder, creates the plugin objects they contain, keeps the ones that
 * load and hands them out by interface. Init records the folder and loads the .dll files at its
 * top level into a static assembly list. LoadPlugins then walks that list, creating each type that
 * implements an interface named IPlugin, raising PluginLoadEvent and keeping the plugin only if
 * its Load call returns true. The getters and GetType read these shared static lists, so Init and
 * LoadPlugins must run before them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.IO;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Utilities.Types;
namespace MyPhotoIndex.Plugins
{
    public class Manager
    {
        /// <summary>
        /// Plugins whose Load returned true, in the order they were created; every getter reads
        /// this list.
        /// </summary>
        static private List<IPlugin> m_plugins = new List<IPlugin>();
        static private event EventHandler<PluginLoadEventArgs> PluginLoadEventField;
        /// <summary>
        /// Subscriptions change under a lock on the Manager type, so concurrent add and remove
        /// calls don't lose handlers.
        /// </summary>
        static public event EventHandler<PluginLoadEventArgs> PluginLoadEvent
        {
            add
            {
                lock (typeof(Manager))
                {
                    PluginLoadEventField += value;
                }
            }
            remove
            {
                lock (typeof(Manager))
                {
                    PluginLoadEventField -= value;
                }
            }
        }
        /// <summary>
        /// Null until Init runs; LoadPlugins and GetType iterate it, so calling either one first
        /// throws NullReferenceException.
        /// </summary>
        static private List<Assembly> m_assemblies = null;
        static string m_pluginsPath = null;
        static public void Init(string pluginsPath)
        {
            m_pluginsPath = pluginsPath;
            LoadAssemblies();
        }

        static private void LoadAssemblies()
        {
            m_assemblies = new List<Assembly>();

            // Only the folder itself is scanned, not its subfolders. Assembly.LoadFile throws for
            // a file that isn't a loadable assembly, and nothing here catches it, so Init stops at
            // that file.
            string[] pluginFiles = Directory.GetFiles(m_pluginsPath, "*.dll", SearchOption.TopDirectoryOnly);
            foreach (string pluginFile in pluginFiles)
            {
                m_assemblies.Add(Assembly.LoadFile(pluginFile));
            }
        }

        static public void LoadPlugins(IApplicationContext applicationContext)
        {
            // A library that fails to load is logged and the next one is tried.
            foreach (Assembly assembly in m_assemblies)
            {
                try
                {
                    LoadOneAssembly(assembly, applicationContext);
                }
                catch (System.Exception e)
                {
                    Logger.Log(assembly.Location, e);
                }
            }
        }
        static public void UnloadPlugins()
        {
            foreach (IPlugin plugin in m_plugins)
            {
                // Errors are ignored so that every plugin still gets its Unload call; the list is
                // not cleared afterwards.
                try
                {
                    plugin.Unload();
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Creates and loads the plugins contained in an already loaded assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="applicationContext"></param>
        static internal void LoadOneAssembly(Assembly assembly, IApplicationContext applicationContext)
        {
            // GetTypes can throw ReflectionTypeLoadException when some types can't be loaded; that
            // escapes to LoadPlugins, which logs it and skips the whole assembly.
            Type[] types = assembly.GetTypes();
            
            foreach (Type type in types)
            {
                // An exception from creating or loading one type is ignored and the next type is
                // tried, so one failing class doesn't stop the others in its assembly.
                try
                {
                    // The match is by interface short name, so any interface called IPlugin
                    // counts, whatever its namespace.
                    Type interFaceType = type.GetInterface(typeof(IPlugin).Name);
                    if (interFaceType != null)
                    {
                        //instantiate the plugin
                        IPlugin plugin = (IPlugin)assembly.CreateInstance(type.FullName);
                        if (plugin != null)
                        {
                            // Handlers hear of the plugin before Load runs, so they are also told
                            // about plugins that are then dropped because Load returned false.
                            if (PluginLoadEventField != null)
                            {
                                PluginLoadEventField(plugin, new PluginLoadEventArgs(plugin.Name, assembly.Location));
                            }
                            if (plugin.Load(applicationContext))
                            {
                                m_plugins.Add(plugin);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
        static public IPrintPlugin[] GetPrintPlugins()
        {
            List<IPrintPlugin> printPlugins = new List<IPrintPlugin>();
            Type targetType = typeof(IPrintPlugin);
            Type targetInterface;
            foreach (IPlugin plugin in m_plugins)
            {
                targetInterface = plugin.GetType().GetInterface(targetType.Name);
                if (targetInterface != null)
                {
                    printPlugins.Add(plugin as IPrintPlugin);
                }
            }
            // Returns null rather than an empty array when no plugin matches, so callers must
            // check for null; GetSharePlugins does the same.
            if (printPlugins.Count == 0)
            {
                return null;
            }
            return printPlugins.ToArray();
        }
        static public ISharePlugin[] GetSharePlugins()
        {
            List<ISharePlugin> sharePlugins = new List<ISharePlugin>();
            Type targetType = typeof(ISharePlugin);
            Type targetInterface;
            foreach (IPlugin plugin in m_plugins)
            {
                targetInterface = plugin.GetType().GetInterface(targetType.Name);
                if (targetInterface != null)
                {
                    sharePlugins.Add(plugin as ISharePlugin);
                }
            }
            if (sharePlugins.Count == 0)
            {
                return null;
            }
            return sharePlugins.ToArray();
        }


        static public IPlugin[] GetPlugins()
        {
            return m_plugins.ToArray();
        }

        /// <summary>
        /// Returns the loaded plugins that implement T
        /// </summary>
        static public ReadOnlyCollection<T> GetPlugins<T>()
        {
            // Unlike GetPrintPlugins, this returns an empty collection when nothing matches, and
            // it tests against the type T itself rather than an interface name.
            List<T> plugins = new List<T>();
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin is T)
                {
                    plugins.Add((T)plugin);
                }
            }
            return plugins.AsReadOnly();
        }


        /// <summary>
        /// Returns the type that goes with the name
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public static Type GetType(string shortName)
        {
            Type type;
            // Assemblies are searched in the order Init loaded them and the first one that yields
            // a type wins; null means none of them had it.
            foreach (Assembly assembly in m_assemblies)
            {
                // A library whose types can't be listed is passed over, as LoadPlugins does.
                try
                {
                    type = TypeFinder.FindType(assembly, shortName);
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

    }
}
