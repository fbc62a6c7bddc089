/*
 * A per-kind view of a document: the document itself, its tree icon and its display label.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    public interface IDocumentInfo
    {
        EnvDTE.Document Document { get; }
        TreeViewImageIndex DocumentImageIndex { get; }
        string GetDocumentName();
    }
}
