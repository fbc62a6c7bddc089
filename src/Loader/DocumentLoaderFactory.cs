/*
 * Maps a DocumentLoadType to a loader: Name and ServerConnection get their own classes, and
 * everything else, including DocumentType, Default and any value cast from an out-of-range
 * integer, gets TypeDocumentLoader.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    public static class DocumentLoaderFactory
    {
        public static IDocumentLoader Create(DocumentLoadType documentLoadType)
        {
            switch (documentLoadType)
            {
                case DocumentLoadType.ServerConnection: 
                    return new ConnectionDocumentLoader();
                    
                case DocumentLoadType.Name:
                    return new NameDocumentLoader();

                default:
                    return new TypeDocumentLoader();
            }
        }
    }
}
