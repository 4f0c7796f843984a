// Stand-in for Microsoft.Office.Interop.Word (Microsoft Word, a host program, not served as a package):
// only the types WordHelper names, with no behaviour. Word itself is started through COM, which this machine has not.
namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
        Documents Documents { get; }

        Selection Selection { get; }

        void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    public interface Documents
    {
        Document Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
            ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
            ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
            ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform);
    }

    public interface Document
    {
        Paragraphs Paragraphs { get; }

        void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument);

        void ExportAsFixedFormat(string outputFileName, WdExportFormat exportFormat, bool openAfterExport,
            WdExportOptimizeFor optimizeFor, WdExportRange range, int from, int to, WdExportItem item,
            bool includeDocProps, bool keepIRM, WdExportCreateBookmarks createBookmarks, bool docStructureTags,
            bool bitmapMissingFonts, bool useISO19005_1, ref object fixedFormatExtClassPtr);
    }

    public interface Paragraphs
    {
        Paragraph this[int index] { get; }
    }

    public interface Paragraph
    {
        Range Range { get; }
    }

    public interface Range
    {
        string Text { get; }
    }

    public interface Selection
    {
        Find Find { get; }
    }

    public interface Find
    {
        string Text { get; set; }

        Replacement Replacement { get; }

        void ClearFormatting();

        bool Execute(ref object findText, ref object matchCase, ref object matchWholeWord, ref object matchWildcards,
            ref object matchSoundsLike, ref object matchAllWordForms, ref object forward, ref object wrap,
            ref object format, ref object replaceWith, ref object replace, ref object matchKashida,
            ref object matchDiacritics, ref object matchAlefHamza, ref object matchControl);
    }

    public interface Replacement
    {
        string Text { get; set; }

        void ClearFormatting();
    }

    public enum WdSaveOptions
    {
        wdDoNotSaveChanges
    }

    public enum WdReplace
    {
        /// <summary>
        /// wdReplaceAll is the only member here and so has the value 0, whereas in Word's interop
        /// library it is 2, after wdReplaceNone (0) and wdReplaceOne (1).
        /// </summary>
        wdReplaceAll
    }

    public enum WdExportFormat
    {
        /// <summary>
        /// wdExportFormatPDF has the value 0 in this stub; in Word's interop library it is 17,
        /// beside wdExportFormatXPS at 18.
        /// </summary>
        wdExportFormatPDF
    }

    public enum WdExportOptimizeFor
    {
        wdExportOptimizeForPrint
    }

    public enum WdExportRange
    {
        wdExportAllDocument
    }

    public enum WdExportItem
    {
        wdExportDocumentContent
    }

    public enum WdExportCreateBookmarks
    {
        wdExportCreateNoBookmarks
    }
}
