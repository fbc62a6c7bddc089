/*
 * The values 0 to 7 are used directly as node ImageIndex values through
 * DocumentLoader.GetImageIndex, so reordering the members changes which icon each node shows.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    public enum TreeViewImageIndex
    {
        QueryGroup,
        SolutionGroup,
        DesignGroup,
        QueryDocument,
        SolutionDocument,
        DesignDocument,
        Server,
        Database
    }
}
