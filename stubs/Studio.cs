// Stand-in for the studio, which can't run here: a main form that hosts tool windows, document
// windows and a Properties pane, and hands out the EnvDTE objects that add-ins read.
namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using Microsoft.VisualStudio.Shell.Interop;

    using EnvDTE;
    using EnvDTE80;

    public class Studio : Form, IServiceProvider, ITrackSelection
    {
        private readonly List<Document> documents = new List<Document>();
        private readonly TabControl toolWindows = new TabControl { Dock = DockStyle.Left, Width = 300 };
        private readonly PropertyGrid properties = new PropertyGrid { Dock = DockStyle.Right, Width = 300 };
        private _dispWindowEvents_WindowActivatedEventHandler windowActivated;

        public DTE2 DTE { get; private set; }

        public AddIn AddIn { get; private set; }

        public Studio()
        {
            this.Text = "Studio";
            this.Size = new Size(1100, 600);
            this.IsMdiContainer = true;
            this.Controls.Add(this.toolWindows);
            this.Controls.Add(this.properties);

            // WindowEvents here answers only WindowActivated; any other event throws
            // NotImplementedException.
            var windowEvents = ComObject.Create<WindowEvents>(new Dictionary<string, Func<object[], object>>
            {
                { "add_WindowActivated", a => { this.windowActivated += (_dispWindowEvents_WindowActivatedEventHandler)a[0]; return null; } },
                { "remove_WindowActivated", a => { this.windowActivated -= (_dispWindowEvents_WindowActivatedEventHandler)a[0]; return null; } }
            });
            var events = ComObject.Create<Events>(new Dictionary<string, Func<object[], object>> { { "get_WindowEvents", a => windowEvents } });
            var windows = ComObject.Create<Windows2>(new Dictionary<string, Func<object[], object>> { { "CreateToolWindow2", this.CreateToolWindow } });
            // Documents here supports only enumeration over the opened list; Count and Item throw,
            // unlike EnvDTE's Documents.
            var documents = ComObject.Create<Documents>(new Dictionary<string, Func<object[], object>> { { "GetEnumerator", a => this.documents.GetEnumerator() } });
            this.DTE = ComObject.Create<DTE2>(new Dictionary<string, Func<object[], object>>
            {
                { "get_Windows", a => windows },
                { "get_Documents", a => documents },
                { "get_Events", a => events }
            });
            // This AddIn answers no member: any call throws NotImplementedException, unlike the
            // studio's AddIn, which exposes properties such as Name and ProgID.
            this.AddIn = ComObject.Create<AddIn>(new Dictionary<string, Func<object[], object>>());

            ServiceCache.ExtensibilityModel = this.DTE;
            ServiceCache.ServiceProvider = this;
        }

        /// <summary>
        /// Opens a document in a window with the given caption; with no caption the document has
        /// no open window. Its ActiveWindow turns null when its window is closed.
        /// </summary>
        public Document OpenDocument(string name, string fullName, string projectItemName, string caption)
        {
            var projectItem = projectItemName == null ? null :
                ComObject.Create<ProjectItem>(new Dictionary<string, Func<object[], object>> { { "get_Name", a => projectItemName } });
            var form = caption == null ? null : new Form { Text = caption, MdiParent = this };
            var window = form == null ? null :
                ComObject.Create<Window>(new Dictionary<string, Func<object[], object>> { { "get_Caption", a => caption } });
            var document = ComObject.Create<Document>(new Dictionary<string, Func<object[], object>>
            {
                { "get_Name", a => name },
                { "get_FullName", a => fullName },
                { "get_ProjectItem", a => projectItem },
                { "get_ActiveWindow", a => window },
                { "Activate", a => { if (form != null) form.Activate(); return null; } }
            });
            this.documents.Add(document);

            if (form != null)
            {
                form.Activated += (sender, e) => this.RaiseWindowActivated(window);
                form.FormClosed += (sender, e) => { window = null; this.RaiseWindowActivated(null); };
                form.Show();
            }
            return document;
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            // Only STrackSelection is served, by this form itself; any other service gives null,
            // whereas the studio's provider serves many.
            return serviceType == typeof(STrackSelection) ? this : null;
        }

        public int OnSelectChange(ISelectionContainer pSC)
        {
            const uint selectedObjects = (uint)Microsoft.VisualStudio.Shell.Interop.Constants.GETOBJS_SELECTED;
            uint count;
            pSC.CountObjects(selectedObjects, out count);
            var selected = new object[count];
            pSC.GetObjects(selectedObjects, count, selected);
            this.properties.SelectedObjects = selected;
            return 0;
        }

        private void RaiseWindowActivated(Window window)
        {
            // The lost-focus argument is always null here, unlike the studio, which passes the
            // window that lost focus.
            if (this.windowActivated != null)
                this.windowActivated(window, null);
        }

        private object CreateToolWindow(object[] args)
        {
            // Arguments: add-in, assembly path, type name, caption, guid and the ref control.
            var control = (Control)Assembly.LoadFrom((string)args[1]).CreateInstance((string)args[2]);
            control.Dock = DockStyle.Fill;
            var page = new TabPage((string)args[3]) { Name = (string)args[4] };
            page.Controls.Add(control);
            args[5] = control;

            return ComObject.Create<Window>(new Dictionary<string, Func<object[], object>>
            {
                { "get_Object", a => control },
                {
                    "set_Visible", a =>
                    {
                        this.toolWindows.TabPages.Remove(page);
                        if ((bool)a[0])
                            this.toolWindows.TabPages.Add(page);
                        return null;
                    }
                }
            });
        }
    }
}
