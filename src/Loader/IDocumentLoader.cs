/*
 * Fills a TreeView from a set of documents; DocumentLoaderFactory picks the implementation from a
 * DocumentLoadType.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EnvDTE;

    public interface IDocumentLoader
    {
        void Load(TreeView treeView, IEnumerable<Document> documents);
    }
}
