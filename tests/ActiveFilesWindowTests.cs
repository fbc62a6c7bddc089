/*
 * Drives the add-in through a fresh Studio per test, since xunit builds a new class instance for
 * each test, and checks the hosted window's tree, combo box and selection. Start connects the
 * add-in as the studio does after startup, and Describe flattens the tree into text:image strings,
 * so that one assertion compares the whole tree.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using Microsoft.SqlServer.Management.UI.VSIntegration;

    using Skim.Ssms.AddIn.ActiveFileExplorer.Loader;

    using Xunit;

    public class ActiveFilesWindowTests
    {
        /// <summary>
        /// Full name of a table designer; the tests expect exactly this name, with no project item,
        /// to place a document under Designers.
        /// </summary>
        private const string Designer = "Server[@Name='(local)']/Database[@Name='Sales']/Table[@Name='Orders' and @Schema='dbo']";

        private readonly Studio studio = new Studio();

        public ActiveFilesWindowTests()
        {
            this.studio.Show();
        }

        private void Start()
        {
            // OnConnection takes custom by ref, so the empty array must be held in a variable.
            Array custom = new object[0];
            new Connect().OnConnection(this.studio.DTE, Extensibility.ext_ConnectMode.ext_cm_AfterStartup, this.studio.AddIn, ref custom);
        }

        private void StartWithDocuments()
        {
            this.studio.OpenDocument("Q2.sql", "/q/Q2.sql", "Q2.sql", "Q2 caption");
            this.studio.OpenDocument("Q1.sql", "/q/Q1.sql", "Q1.sql", "Q1 caption");
            this.studio.OpenDocument("Notes.txt", "/s/Notes.txt", null, "Notes caption");
            // The expected node text is the window caption dbo.Orders, not the document name
            // Orders.
            this.studio.OpenDocument("Orders", Designer, null, "dbo.Orders");
            // With no caption this document has no window, and no expected tree lists it.
            this.studio.OpenDocument("Closed.sql", "/q/Closed.sql", "Closed.sql", null);
            this.Start();
        }

        private static TreeView Tree
        {
            get { return ActiveFilesController.ActiveFilesWindow.Controls.OfType<TreeView>().Single(); }
        }

        // Text and image index of each node, children in brackets.
        private static string Describe(TreeNodeCollection nodes)
        {
            // For example, a Queries group at image 0 holding Q1.sql at image 3 reads
            // Queries:0[Q1.sql:3]; a childless node gets no brackets.
            return string.Join(" ", nodes.Cast<TreeNode>().Select(node =>
                node.Text + ":" + node.ImageIndex + (node.Nodes.Count == 0 ? "" : "[" + Describe(node.Nodes) + "]")));
        }

        [Fact]
        public void StartHostsTheWindowWithTheStudiosSelectionTracking()
        {
            this.Start();

            var window = ActiveFilesController.ActiveFilesWindow;
            Assert.Same(this.studio, window.FindForm());
            Assert.Same(this.studio, window.TrackSelection);
            Assert.Equal("Active Files", window.Parent.Text);
            // The tool window's tab takes the Caption setting as its text and the Guid setting, in
            // braces, as its name.
            Assert.Equal("{1a8ca4ae-c701-42ae-b200-a3ffc9c1269f}", window.Parent.Name);
        }

        [Fact]
        public void TypeViewGroupsOpenDocumentsByKind()
        {
            this.StartWithDocuments();

            // Groups keep opening order, Q2.sql before Q1.sql, and image indexes run 0 to 2 for
            // the groups and 3 to 5 for their documents.
            Assert.Equal("Queries:0[Q2.sql:3 Q1.sql:3] Solution Items:1[Notes.txt:4] Designers:2[dbo.Orders:5]", Describe(Tree.Nodes));
        }

        [Fact]
        public void NameViewListsOpenDocumentsSortedAndSwitchesBack()
        {
            this.StartWithDocuments();
            var comboBox = ActiveFilesController.ActiveFilesWindow.Controls.OfType<ComboBox>().Single();

            comboBox.SelectedIndex = 1;
            Assert.Equal("Name", comboBox.Text);
            // Name mode drops the groups and sorts, but not ordinally: lower-case dbo.Orders comes
            // ahead of Notes.txt.
            Assert.Equal("dbo.Orders:5 Notes.txt:4 Q1.sql:3 Q2.sql:3", Describe(Tree.Nodes));

            comboBox.SelectedIndex = 0;
            Assert.Equal("Queries Solution Items Designers", string.Join(" ", Tree.Nodes.Cast<TreeNode>().Select(node => node.Text)));
        }

        [Fact]
        public void KindsFollowTheProjectItemAndTheWholeDesignerName()
        {
            this.studio.OpenDocument("Query", Designer, "Query.sql", "Query caption");
            this.studio.OpenDocument("Quoted", Designer.Replace("Sales", "Sal'es"), null, "Quoted caption");
            this.Start();

            // Query goes under Queries for its project item despite the designer name, and Quoted
            // goes under Solution Items because one changed character breaks the match; Designers
            // stays empty.
            Assert.Equal("Queries:0[Query.sql:3] Solution Items:1[Quoted:4] Designers:2", Describe(Tree.Nodes));
            Assert.IsType<TypeDocumentLoader>(DocumentLoaderFactory.Create(DocumentLoadType.Default));
        }

        [Fact]
        public void TreeFollowsDocumentsOpenedAndClosedInTheStudio()
        {
            this.Start();

            // Opened after Start, the document's form activates and raises WindowActivated, which
            // reloads the tree; empty groups still show.
            this.studio.OpenDocument("New.sql", "/q/New.sql", "New.sql", "New caption");
            Assert.Equal("Queries:0[New.sql:3] Solution Items:1 Designers:2", Describe(Tree.Nodes));

            // Closing the only window raises WindowActivated with null and drops the document from
            // the tree.
            this.studio.MdiChildren.Single().Close();
            Assert.Equal("Queries:0 Solution Items:1 Designers:2", Describe(Tree.Nodes));
        }

        [Fact]
        public void DoubleClickingANodeActivatesItsDocument()
        {
            this.StartWithDocuments();
            var node = Tree.Nodes[0].Nodes[0];

            // The tree raises NodeMouseDoubleClick from this method when a node is double-clicked.
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });

            Assert.Equal("Q2 caption", this.studio.ActiveMdiChild.Text);
        }

        [Fact]
        public void SelectingANodeHandsItsDocumentToTheStudio()
        {
            var document = this.studio.OpenDocument("Notes.txt", "/s/Notes.txt", null, "Notes caption");
            this.Start();

            // Nodes[1] is Solution Items; setting SelectedNode raises AfterSelect, which hands the
            // document to the studio's ITrackSelection and so to its PropertyGrid.
            Tree.SelectedNode = Tree.Nodes[1].Nodes[0];

            Assert.Same(document, this.studio.Controls.OfType<PropertyGrid>().Single().SelectedObject);
        }

        [Fact]
        public void MalformedGuidSettingFailsTheStart()
        {
            var guid = ToolWindowSettings.Default.Guid;
            // Default is one shared instance, so the changed value is restored in finally for the
            // tests that follow.
            ToolWindowSettings.Default["Guid"] = "not a guid";
            try
            {
                Assert.Throws<FormatException>(() => this.Start());
            }
            finally
            {
                ToolWindowSettings.Default["Guid"] = guid;
            }
        }
    }
}
