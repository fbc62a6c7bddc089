namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Microsoft.SqlServer.Management.UI.VSIntegration;

    using EnvDTE;

    using Skim.Ssms.AddIn.ActiveFileExplorer.Loader;

    /// <summary>
    /// The control that the studio hosts in the tool window: the open documents in a tree, by
    /// the display mode chosen in the combo box.
    /// </summary>
    public class ActiveFilesWindow : UserControl
    {
        private readonly ComboBox displayModeComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TreeView documentTreeView = new TreeView { Dock = DockStyle.Fill, ImageList = new ImageList() };

        // Held in a field so that the event source lives as long as the window.
        private readonly WindowEvents windowEvents;

        public ITrackSelection TrackSelection { get; set; }

        public ActiveFilesWindow()
        {
            // The icons are missing art: a blank image stands at each TreeViewImageIndex position.
            foreach (var imageIndex in Enum.GetValues(typeof(TreeViewImageIndex)))
                this.documentTreeView.ImageList.Images.Add(new Bitmap(16, 16));

            // The tree is added first so that it fills what the combo box leaves.
            this.Controls.Add(this.documentTreeView);
            this.Controls.Add(this.displayModeComboBox);

            this.displayModeComboBox.DisplayMember = "DisplayText";
            this.displayModeComboBox.ValueMember = "DocumentLoadType";
            this.displayModeComboBox.DataSource = new[]
            {
                new DisplayModeComboBoxItem("Document Type", DocumentLoadType.DocumentType),
                new DisplayModeComboBoxItem("Name", DocumentLoadType.Name)
            };
            this.displayModeComboBox.SelectedIndexChanged += (sender, e) => this.LoadDocuments();

            this.documentTreeView.NodeMouseDoubleClick += this.OnNodeMouseDoubleClick;
            this.documentTreeView.AfterSelect += this.OnAfterSelect;

            // The studio activates a window when a document is opened, activated or closed.
            this.windowEvents = ServiceCache.ExtensibilityModel.Events.get_WindowEvents(null);
            this.windowEvents.WindowActivated += (gotFocus, lostFocus) => this.LoadDocuments();

            this.LoadDocuments();
        }

        private void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Group nodes carry no document.
            var document = e.Node.Tag as Document;
            if (document != null)
                document.Activate();
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            var document = e.Node.Tag as Document;
            if (document == null || this.TrackSelection == null)
                return;

            var selection = new object[] { document };
            this.TrackSelection.OnSelectChange(new Microsoft.VisualStudio.Shell.SelectionContainer { SelectableObjects = selection, SelectedObjects = selection });
        }

        private void LoadDocuments()
        {
            var documentLoader = DocumentLoaderFactory.Create((DocumentLoadType)this.displayModeComboBox.SelectedValue);
            documentLoader.Load(this.documentTreeView, DocumentTypeFilter.FilterOpenDocuments(ServiceCache.ExtensibilityModel.Documents));
        }
    }
}
