/*
 * Implements the studio's add-in interface: the connection callback hands the add-in instance to
 * ActiveFilesController.CreateAddInWindow, and the other four callbacks do nothing.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    using System;

    using EnvDTE;
    using Extensibility;

    /// <summary>
    /// The add-in's start: the studio calls OnConnection once it has loaded the add-in.
    /// </summary>
    public class Connect : IDTExtensibility2
    {
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // The instance arrives typed as object, so this cast throws if it is not an AddIn.
            ActiveFilesController.CreateAddInWindow((AddIn)addInInst);
        }

        /// <summary>
        /// Empty, but IDTExtensibility2 requires each of these members.
        /// </summary>
        public void OnDisconnection(ext_DisconnectMode removeMode, ref Array custom)
        {
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }
    }
}
