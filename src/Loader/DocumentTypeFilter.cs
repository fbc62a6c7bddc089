/*
 * Sorts EnvDTE documents that have an active window into three disjoint groups: those with a
 * project item, those without one whose name looks like a table-designer path, and the rest
 * without one. Each filter is a lazy LINQ query that is re-run on every enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using System.Text.RegularExpressions;

namespace Skim.Ssms.AddIn.ActiveFileExplorer.Loader {
    internal static class DocumentTypeFilter {
        public static IEnumerable<Document> FilterQueryDocuments(IEnumerable<Document> documents) {
            return FilterOpenDocuments(documents).Where(document => IsQueryDocument(document));
        }
        public static IEnumerable<Document> FilterDesignDocuments(IEnumerable<Document> documents) {
            return FilterOpenDocuments(documents).Where(document => IsDesignerDocument(document));
        }
        public static IEnumerable<Document> FilterSolutionDocuments(IEnumerable<Document> documents) {
            return FilterOpenDocuments(documents).Where(document => IsSolutionDocument(document));
        }
        public static IEnumerable<Document> FilterOpenDocuments(IEnumerable<Document> documents) {
            // A document counts as open only while it has an active window, and each category
            // filter checks this first.
            return documents.Where(document => document.ActiveWindow != null);
        }
        public static bool IsQueryDocument(Document document) {
            return document.ProjectItem != null;
        }
        public static bool IsSolutionDocument(Document document) {
            // Excluding designer documents keeps the three categories disjoint.
            return document.ProjectItem == null && !IsDesignerDocument(document);
        }
        public static bool IsDesignerDocument(Document document) {
            // The whole name must match, e.g. Server[x]/Database[@Name='db']/Table[@Name='t' and
            // @Schema='dbo']; the named groups are not read here.
            return document.ProjectItem == null && 
                   Regex.IsMatch(document.FullName, @"^Server\[[^\]]*\]/Database\[@Name='(?<Database>[^']*)'\]/Table\[@Name='(?<Table>[^']*)' and @Schema='(?<Schema>[^']*)'\]$");
        }
    }
}
