/*
 * Names a designer document by its active window's caption, so the document must be open.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    internal class DesignDocumentNameParser : IDocumentNameParser
    {
        public string GetDocumentName(EnvDTE.Document document)
        {
            return document.ActiveWindow.Caption;
        }
    }
}
