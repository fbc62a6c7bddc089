/*
 * Lists the open documents as a flat set of root nodes, sorted by the name that
 * DocumentInfoFactory gives each one. Each node's icon also comes from that factory, and its Tag
 * holds the EnvDTE document.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Linq;

    using EnvDTE;

    public class NameDocumentLoader : DocumentLoader
    {
        protected override void LoadTreeView(TreeView treeView, IEnumerable<Document> documents)
        {
            var getDocumentName = new System.Func<Document, string>((document) => DocumentInfoFactory.GetInfo(document).GetDocumentName());
            var getDocumentImageIndex = new System.Func<Document, int>((document) => GetImageIndex(DocumentInfoFactory.GetInfo(document).DocumentImageIndex));

            // OrderBy uses the default string comparer, so the sort follows the current culture,
            // and each name is computed again for the label below.
            var openDocuments = from document in DocumentTypeFilter.FilterOpenDocuments(documents) orderby getDocumentName(document) select document;

            foreach (var document in openDocuments)
            {
                // Added without a key, so two documents with the same name become two separate
                // nodes.
                var node = treeView.Nodes.Add(getDocumentName(document));
                node.ImageIndex = getDocumentImageIndex(document);
                node.Tag = document;
            }
        }
    }
}
