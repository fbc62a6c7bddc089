/*
 * Runs the add-in outside the studio: builds a Studio form, opens sample documents in it, connects
 * the add-in as the studio does after startup, and then runs that form as the application's
 * message loop.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Example
{
    using System;
    using System.Windows.Forms;

    using Microsoft.SqlServer.Management.UI.VSIntegration;

    /// <summary>
    /// Does the studio's part: opens some documents in the studio stand-in and loads the add-in.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var studio = new Studio();
            studio.OpenDocument("SQLQuery2.sql", "/tmp/SQLQuery2.sql", "SQLQuery2.sql", "SQLQuery2.sql - (local).Sales");
            studio.OpenDocument("SQLQuery1.sql", "/tmp/SQLQuery1.sql", "SQLQuery1.sql", "SQLQuery1.sql - (local).master");
            studio.OpenDocument("Notes.txt", "/tmp/Notes.txt", null, "Notes.txt");
            studio.OpenDocument("Orders", "Server[@Name='(local)']/Database[@Name='Sales']/Table[@Name='Orders' and @Schema='dbo']", null, "(local).Sales - dbo.Orders");
            // A null caption gives a document with no open window.
            studio.OpenDocument("Closed.sql", "/tmp/Closed.sql", null, null);

            Array custom = new object[0];
            // OnConnection takes custom by ref, so the empty array has to sit in a variable.
            new Connect().OnConnection(studio.DTE, Extensibility.ext_ConnectMode.ext_cm_AfterStartup, studio.AddIn, ref custom);
            Application.Run(studio);
        }
    }
}
