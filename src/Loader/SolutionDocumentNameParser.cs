/*
 * Names a solution document by Document.Name; NullDocumentNameParser inherits this behaviour
 * unchanged.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    using EnvDTE;

    internal class SolutionDocumentNameParser : IDocumentNameParser
    {
        public string GetDocumentName(Document document)
        {
            return document.Name;
        }
    }

    internal class NullDocumentNameParser : SolutionDocumentNameParser { }
}
