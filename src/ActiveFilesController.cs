/*
 * Creates the add-in's tool window in the Management Studio shell and keeps the control it hosts
 * in a static property. CreateAddInWindow gets the window from CreateToolWindow and casts the
 * window's hosted object to ActiveFilesWindow. Only when that cast succeeds does it hand the
 * control the shell's selection-tracking service. If the hosted object is of another type,
 * ActiveFilesWindow is left null and no service is assigned.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    using Microsoft.VisualStudio.Shell.Interop;

    using Microsoft.SqlServer.Management.UI.VSIntegration;

    using EnvDTE;
    using EnvDTE80;

    public static class ActiveFilesController
    {
        public static ActiveFilesWindow ActiveFilesWindow { get; private set; }

        public static void CreateAddInWindow(global::EnvDTE.AddIn addInInstance)
        {
            // Object is the instance that CreateToolWindow2 built from the configured type name,
            // so the "as" cast yields null rather than throwing on a type mismatch.
            ActiveFilesWindow = CreateToolWindow(addInInstance).Object as ActiveFilesWindow;
            if (ActiveFilesWindow == null)
                return;

            ActiveFilesWindow.TrackSelection =
                (Microsoft.SqlServer.Management.UI.VSIntegration.ITrackSelection)ServiceCache.ServiceProvider.GetService(typeof(STrackSelection));
        }

        private static Window CreateToolWindow(global::EnvDTE.AddIn addinInstance)
        {
            var ideWindows = ServiceCache.ExtensibilityModel.Windows as Windows2;
            if (ideWindows == null)
                return null;

            object toolWindowObject = null;

            // new Guid validates the setting, throwing FormatException if it is malformed, and the
            // "{{{0}}}" pattern wraps its hyphenated form in literal braces.
            var toolWindowGuid = string.Format("{{{0}}}", new Guid(ToolWindowSettings.Default.Guid));
            // Loads the control type named in the settings from this assembly's file on disk, and
            // fills toolWindowObject through the ref argument.
            var toolWindow = ideWindows.CreateToolWindow2(
                addinInstance,
                Assembly.GetExecutingAssembly().Location,
                ToolWindowSettings.Default.TypeName,
                ToolWindowSettings.Default.Caption,
                toolWindowGuid,
                ref toolWindowObject);

            toolWindow.Visible = true;

            return toolWindow;
        }
    }
}
