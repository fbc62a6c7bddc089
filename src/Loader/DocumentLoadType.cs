/*
 * Selects how the tree groups documents; Default is an alias of DocumentType, so both have value
 * 0.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    public enum DocumentLoadType
    {
        Default = DocumentType,
        DocumentType = 0,
        Name = 1,
        ServerConnection = 2
    }
}
