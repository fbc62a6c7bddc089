/*
 * Base for the strategies that fill a TreeView with documents. Load clears the tree, lets the
 * subclass add nodes with LoadTreeView, and then expands every node. All of this happens between
 * BeginUpdate and EndUpdate, so the tree repaints only once. Subclasses use GetImageIndex for
 * icons and GetUniqueGroupNode for root groups.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public abstract class DocumentLoader : IDocumentLoader
    {
        protected abstract void LoadTreeView(TreeView treeView, IEnumerable<EnvDTE.Document> documents);

        /// <summary>
        /// Relies on the enum's order matching the image list; for example, QueryDocument is the
        /// fourth member and maps to index 3.
        /// </summary>
        protected static int GetImageIndex(TreeViewImageIndex treeViewImageIndex)
        {
            return (int)treeViewImageIndex;
        }

        public void Load(TreeView treeView, IEnumerable<EnvDTE.Document> documents)
        {
            try
            {
                treeView.BeginUpdate();
                treeView.Nodes.Clear();

                LoadTreeView(treeView, documents);

                treeView.ExpandAll();
            }
            finally
            {
                // Runs even if LoadTreeView throws, so the tree is never left with its painting
                // suspended.
                treeView.EndUpdate();
            }
        }

        protected virtual TreeNode GetUniqueGroupNode(TreeView treeView, string groupName)
        {
            // Root nodes use the group name as both key and text, so a second call with the same
            // name returns the existing node instead of adding a duplicate.
            return treeView.Nodes.ContainsKey(groupName) ?
                                  treeView.Nodes[groupName] :
                                  treeView.Nodes.Add(groupName, groupName);
        }
    }

    public class ConnectionDocumentLoader : DocumentLoader
    {
        protected override void LoadTreeView(TreeView treeView, IEnumerable<EnvDTE.Document> documents)
        {
            throw new System.NotImplementedException("I can't figure out how to find connection info per document yet...");
        }
    }
}
