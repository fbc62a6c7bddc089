/*
 * Names a query document by its project item's name, so ProjectItem must be non-null.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    internal class QueryDocumentNameParser : IDocumentNameParser
    {
        public string GetDocumentName(EnvDTE.Document document)
        {
            return document.ProjectItem.Name;
        }
    }
}
