/*
 * Wraps an EnvDTE document in an IDocumentInfo that supplies its tree label and icon according to
 * its kind. GetInfo tests the DocumentTypeFilter predicates and returns the subclass that matches.
 * Both loaders call it twice per document, once for the name and once for the icon, and get a
 * fresh wrapper each time. NullDocumentInfo is the final fallback and reuses the query naming and
 * icon.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader
{
    public static class DocumentInfoFactory
    {
        public static IDocumentInfo GetInfo(EnvDTE.Document document)
        {
            // A document with a ProjectItem is returned as a query, which is the only kind whose
            // GetDocumentName reads ProjectItem.
            if (DocumentTypeFilter.IsQueryDocument(document))
                return new QueryDocumentInfo(document);

            if (DocumentTypeFilter.IsSolutionDocument(document))
                return new SolutionDocumentInfo(document);

            if (DocumentTypeFilter.IsDesignerDocument(document))
                return new DesignerDocumentInfo(document);

            return new NullDocumentInfo(document);
        }
    }

    /// <summary>
    /// Stores the document once, and each subclass chooses its own icon and label for it.
    /// </summary>
    internal abstract class DocumentInfo : IDocumentInfo
    {
        public EnvDTE.Document Document { get; private set; }
        public abstract TreeViewImageIndex DocumentImageIndex { get; }
        public abstract string GetDocumentName();

        protected DocumentInfo(EnvDTE.Document document)
        {
            this.Document = document;
        }
    }

    internal class QueryDocumentInfo : DocumentInfo
    {
        public QueryDocumentInfo(EnvDTE.Document document)
            : base(document) { }

        public override TreeViewImageIndex DocumentImageIndex
        {
            get { return TreeViewImageIndex.QueryDocument; }
        }

        public override string GetDocumentName()
        {
            // Depends on ProjectItem being non-null, which IsQueryDocument ensures whenever the
            // factory picks this class.
            return this.Document.ProjectItem.Name;
        }
    }

    internal class SolutionDocumentInfo : DocumentInfo
    {
        public SolutionDocumentInfo(EnvDTE.Document document)
            : base(document) { }

        public override TreeViewImageIndex DocumentImageIndex
        {
            get { return TreeViewImageIndex.SolutionDocument; }
        }

        public override string GetDocumentName()
        {
            return this.Document.Name;
        }
    }

    internal class DesignerDocumentInfo : DocumentInfo
    {
        public DesignerDocumentInfo(EnvDTE.Document document)
            : base(document) { }

        public override TreeViewImageIndex DocumentImageIndex
        {
            get { return TreeViewImageIndex.DesignDocument; }
        }

        public override string GetDocumentName()
        {
            // Depends on ActiveWindow being non-null; both loaders first pass the documents
            // through FilterOpenDocuments.
            return this.Document.ActiveWindow.Caption;
        }
    }

    /// <summary>
    /// Adds nothing of its own, so it behaves exactly like a query document.
    /// </summary>
    internal class NullDocumentInfo : QueryDocumentInfo
    {
        public NullDocumentInfo(EnvDTE.Document document) : base(document) { }
    }
}
