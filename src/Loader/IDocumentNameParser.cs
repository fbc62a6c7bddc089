/*
 * Returns a display name for a document; there is one implementation per document kind.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    public interface IDocumentNameParser
    {
        string GetDocumentName(EnvDTE.Document document);
    }
}
