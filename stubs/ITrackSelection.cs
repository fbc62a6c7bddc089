// Stand-in for the studio's ITrackSelection: the studio stand-in (Studio) implements it.
namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    using Microsoft.VisualStudio.Shell.Interop;

    public interface ITrackSelection
    {
        int OnSelectChange(ISelectionContainer pSC);
    }
}
