/*
 * Sorts EnvDTE documents into three kinds (query, solution item and table designer) and narrows
 * collections to documents that have an active window. Each Filter*Documents method first drops
 * documents whose ActiveWindow is null and then applies one Is* predicate. The results are
 * deferred LINQ queries, so the predicates run again every time a result is enumerated. The three
 * kinds never overlap: query documents have a ProjectItem, designers have none plus a matching
 * FullName, and solution documents have no ProjectItem and a non-matching name.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    using EnvDTE;

    internal static class DocumentTypeFilter
    {
        public static IEnumerable<Document> FilterQueryDocuments(IEnumerable<Document> documents)
        {
            return from document in FilterOpenDocuments(documents) where IsQueryDocument(document) select document;
        }

        public static IEnumerable<Document> FilterDesignDocuments(IEnumerable<Document> documents)
        {
            return from document in FilterOpenDocuments(documents) where IsDesignerDocument(document) select document;
        }

        public static IEnumerable<Document> FilterSolutionDocuments(IEnumerable<Document> documents)
        {
            return from document in FilterOpenDocuments(documents) where IsSolutionDocument(document) select document;
        }

        public static IEnumerable<Document> FilterOpenDocuments(IEnumerable<Document> documents)
        {
            return from document in documents where document.ActiveWindow != null select document;
        }

        public static IEnumerable<Document> FilterOpenDocuments(Documents documents)
        {
            // The non-generic Documents collection is cast element by element to Document so that
            // the generic overload can filter it.
            return FilterOpenDocuments(from Document document in documents select document);
        }

        public static bool IsQueryDocument(Document document)
        {
            return document.ProjectItem != null;
        }

        public static bool IsSolutionDocument(Document document)
        {
            // Defined as what is left after the other two kinds, so every document without a
            // project item lands in exactly one of solution or designer.
            return document.ProjectItem == null && IsDesignerDocument(document) == false;
        }

        public static bool IsDesignerDocument(Document document)
        {
            // For example, "Server[S1]/Database[@Name='Db']/Table[@Name='Orders' and
            // @Schema='dbo']" matches, while the same text with anything appended fails because of
            // the ^ and $ anchors.
            return document.ProjectItem == null &&
                   Regex.IsMatch(document.FullName, @"^Server\[[^\]]*\]/Database\[@Name='(?<Database>[^']*)'\]/Table\[@Name='(?<Table>[^']*)' and @Schema='(?<Schema>[^']*)'\]$");
        }
    }
}
