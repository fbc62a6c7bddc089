/*
 * Groups the open documents under three root nodes, added in this order: Queries, Solution Items
 * and Designers. LoadTreeView builds one DocumentTypeLoaderContext per group, each holding the
 * matching DocumentTypeFilter query. LoadTreeViewGroup gets or creates the group node and sets its
 * icon, then AddDocumentsToNodeGroup adds one child per document. A group node is created even
 * when its query yields nothing, so all three groups always appear.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EnvDTE;

    public class TypeDocumentLoader : DocumentLoader
    {
        protected override void LoadTreeView(TreeView treeView, IEnumerable<Document> documents)
        {
            // The filter queries are deferred and are enumerated only in the foreach of
            // AddDocumentsToNodeGroup.
            LoadTreeViewGroup(new DocumentTypeLoaderContext("Queries",  treeView, DocumentTypeFilter.FilterQueryDocuments(documents), TreeViewImageIndex.QueryGroup)); 
            LoadTreeViewGroup(new DocumentTypeLoaderContext("Solution Items", treeView, DocumentTypeFilter.FilterSolutionDocuments(documents), TreeViewImageIndex.SolutionGroup));
            LoadTreeViewGroup(new DocumentTypeLoaderContext("Designers", treeView, DocumentTypeFilter.FilterDesignDocuments(documents), TreeViewImageIndex.DesignGroup));           
        }

        private void LoadTreeViewGroup(DocumentTypeLoaderContext context)
        {
            // Because Load clears the tree beforehand, each call here creates the group node, and
            // each group name appears once.
            TreeNode groupNode = GetUniqueGroupNode(context.TreeView, context.GroupName);

            // The group's icon is set on every call, including when an existing node is reused.
            groupNode.ImageIndex = GetImageIndex(context.GroupImageIndex);

            AddDocumentsToNodeGroup(context, groupNode);
        }

        private void AddDocumentsToNodeGroup(DocumentTypeLoaderContext context, TreeNode groupNode)
        {
            // The icon and the text both come from DocumentInfoFactory, so a document's name and
            // icon always match its kind.
            var getDocumentImageIndex = new System.Func<Document, int>((document) => GetImageIndex(DocumentInfoFactory.GetInfo(document).DocumentImageIndex));
            var getDocumentName = new System.Func<Document, string>((document) => DocumentInfoFactory.GetInfo(document).GetDocumentName());

            foreach (var document in context.Documents)
            {
                // Children go under the group node, not the root, and have no key, so documents
                // with the same name each get their own node.
                var node = groupNode.Nodes.Add(getDocumentName(document));
                node.ImageIndex = getDocumentImageIndex(document);
                node.Tag = document;
            }
        }

        /// <summary>
        /// Bundles a group's label, target tree, documents and icon so they can be passed as a
        /// single argument.
        /// </summary>
        private class DocumentTypeLoaderContext
        {
            public string GroupName { get; private set; }
            public TreeView TreeView { get; private set; }
            public IEnumerable<Document> Documents { get; private set; }
            public TreeViewImageIndex GroupImageIndex { get; private set; }

            public DocumentTypeLoaderContext(
                string groupName, 
                TreeView treeView,
                IEnumerable<Document> documents, 
                TreeViewImageIndex groupImage)
            {
                this.GroupName = groupName;
                this.TreeView = treeView;
                this.Documents = documents;
                this.GroupImageIndex = groupImage;
            }
        }
    }
}
