/*
 * Writes a start message, with the release version, and a stop message through PluginContext.Log,
 * which stays null until PluginContext.Initialize has run.
 */
using System;
using System.Collections.Generic;

namespace TestPlugin
{
    public static class Plugin
    {
        public static void Run(Stack<IDisposable> subscriptions, string releaseVersion)
        {
            PluginContext.Log.Information("Plugin started, version {Version}", releaseVersion);
        }

        public static void Stop()
        {
            PluginContext.Log.Information("Plugin stops");
        }
    }
}
