/*
 * Compile-time settings read by EntryPoint: the license module id for its attribute, plus the
 * Sentry, HTTP log and release values used to configure logging.
 */
namespace Plugin
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string SentryDsn = "%plugin_sentry_dsn%";
        public const string ElkUrl = "https://elk.example";
        public const string ReleaseVersion = "0.1.70.5";
        public const string ReleaseType = "official";

        public const string ProjectName = "%plugin_project_name%";
        public const string SourceName = "plugin";

        public const string PluginName = "TestPlugin";
    }
}
