/*
 * Supplies the tool window's guid, control type name and caption as read-only application-scoped
 * settings, each falling back to its DefaultSettingValue when no config file sets it. All readers
 * share the one synchronized instance behind Default.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    using System.Configuration;

    /// <summary>
    /// The tool window's settings; the defaults serve when no config file sets them.
    /// </summary>
    public sealed class ToolWindowSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes through it are thread-safe.
        /// </summary>
        private static readonly ToolWindowSettings defaultInstance = (ToolWindowSettings)Synchronized(new ToolWindowSettings());

        public static ToolWindowSettings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("1a8ca4ae-c701-42ae-b200-a3ffc9c1269f")]
        public string Guid
        {
            // There is no setter, so code that changes a value writes through the indexer, as the
            // tests do.
            get { return (string)this["Guid"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Skim.Ssms.AddIn.ActiveFileExplorer.ActiveFilesWindow")]
        public string TypeName
        {
            get { return (string)this["TypeName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Active Files")]
        public string Caption
        {
            get { return (string)this["Caption"]; }
        }
    }
}
