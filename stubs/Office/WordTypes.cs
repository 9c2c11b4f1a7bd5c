// Compile-time stand-in for Word's interop types: declarations only, under Word's names and
// GUIDs, holding just the members this project calls on typed references. Embedded into the app
// (EmbedInteropTypes) where Office's type libraries are not registered; nothing here can run.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Dispatch-only like the Excel stubs, so calls go by member name through IDispatch rather than
    /// through the dual, DispId-carrying interfaces of Word's own interop assembly.
    /// </summary>
    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Application
    {
        bool Visible { get; set; }
        Documents Documents { get; }
        void Quit([Optional, In] ref object SaveChanges, [Optional, In] ref object OriginalFormat, [Optional, In] ref object RouteDocument);
    }

    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// Empty, unlike Word's ApplicationClass; new Application() uses only this GUID to start Word.
    /// </summary>
    [ComImport, Guid("000209FF-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    [ComImport, Guid("0002096C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Documents : IEnumerable
    {
        Document Add([Optional, In] ref object Template, [Optional, In] ref object NewTemplate, [Optional, In] ref object DocumentType, [Optional, In] ref object Visible);
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Document
    {
        Range Content { get; }
        Paragraphs Paragraphs { get; }
        Bookmarks Bookmarks { get; }
        TablesOfContents TablesOfContents { get; }
        void SaveAs2([Optional, In] ref object FileName, [Optional, In] ref object FileFormat, [Optional, In] ref object LockComments,
            [Optional, In] ref object Password, [Optional, In] ref object AddToRecentFiles, [Optional, In] ref object WritePassword,
            [Optional, In] ref object ReadOnlyRecommended, [Optional, In] ref object EmbedTrueTypeFonts, [Optional, In] ref object SaveNativePictureFormat,
            [Optional, In] ref object SaveFormsData, [Optional, In] ref object SaveAsAOCELetter, [Optional, In] ref object Encoding,
            [Optional, In] ref object InsertLineBreaks, [Optional, In] ref object AllowSubstitutions, [Optional, In] ref object LineEnding,
            [Optional, In] ref object AddBiDiMarks, [Optional, In] ref object CompatibilityMode);
        void Close([Optional, In] ref object SaveChanges, [Optional, In] ref object OriginalFormat, [Optional, In] ref object RouteDocument);
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046")]
    public interface Document : _Document
    {
    }

    [ComImport, Guid("0002095E-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
        string Text { get; set; }
        Font Font { get; set; }
        Paragraphs Paragraphs { get; }
        Tables Tables { get; }
        InlineShapes InlineShapes { get; }
        void Collapse([Optional, In] ref object Direction);
        void Select();
        void Paste();
        void InsertParagraphAfter();
        void InsertFile([In] string FileName, [Optional, In] ref object Range, [Optional, In] ref object ConfirmConversions,
            [Optional, In] ref object Link, [Optional, In] ref object Attachment);
        Range Next([Optional, In] ref object Unit, [Optional, In] ref object Count);
    }

    [ComImport, Guid("00020952-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font
    {
        string Name { get; set; }
        void Reset();
    }

    [ComImport, Guid("00020958-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Paragraphs : IEnumerable
    {
        int Count { get; }
        float SpaceAfter { get; set; }
        Paragraph this[[In] int Index] { get; }
        Paragraph Add([Optional, In] ref object Range);
    }

    [ComImport, Guid("00020957-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Paragraph
    {
        Range Range { get; }
    }

    [ComImport, Guid("00020967-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Bookmarks : IEnumerable
    {
        bool Exists([In] string Name);
        Bookmark Item([In] ref object Index);
    }

    [ComImport, Guid("00020968-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Bookmark
    {
        Range Range { get; }
    }

    [ComImport, Guid("0002094D-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Tables : IEnumerable
    {
        Table this[[In] int Index] { get; }
    }

    [ComImport, Guid("00020951-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Table
    {
        Rows Rows { get; }
        void AutoFitBehavior([In] WdAutoFitBehavior Behavior);
    }

    [ComImport, Guid("0002094C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Rows : IEnumerable
    {
        Row this[[In] int Index] { get; }
    }

    [ComImport, Guid("00020950-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Row
    {
        float Height { get; set; }
    }

    [ComImport, Guid("000209A9-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InlineShapes : IEnumerable
    {
        InlineShape AddPicture([In] string FileName, [Optional, In] ref object LinkToFile, [Optional, In] ref object SaveWithDocument, [Optional, In] ref object Range);
    }

    /// <summary>
    /// No members here, unlike Word's InlineShape, so the shape AddPicture returns gives a typed
    /// reference nothing to call.
    /// </summary>
    [ComImport, Guid("000209A8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InlineShape
    {
    }

    [ComImport, Guid("00020914-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TablesOfContents : IEnumerable
    {
        TableOfContents Add([In] Range Range, [Optional, In] ref object UseHeadingStyles, [Optional, In] ref object UpperHeadingLevel,
            [Optional, In] ref object LowerHeadingLevel, [Optional, In] ref object UseFields, [Optional, In] ref object TableID,
            [Optional, In] ref object RightAlignPageNumbers, [Optional, In] ref object IncludePageNumbers, [Optional, In] ref object AddedStyles,
            [Optional, In] ref object UseHyperlinks, [Optional, In] ref object HidePageNumbersInWeb, [Optional, In] ref object UseOutlineLevels);
    }

    [ComImport, Guid("00020913-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TableOfContents
    {
        Range Range { get; }
        void Update();
    }

    public enum WdCollapseDirection
    {
        wdCollapseEnd = 0,
        wdCollapseStart = 1
    }

    public enum WdAutoFitBehavior
    {
        wdAutoFitWindow = 2
    }

    /// <summary>
    /// Only this member is declared, while Word's enum lists many formats and also names this same
    /// value wdFormatDocument.
    /// </summary>
    public enum WdSaveFormat
    {
        wdFormatDocument97 = 0
    }

    /// <summary>
    /// Word's enum also has values to save or to prompt; only the one that discards changes is
    /// declared here.
    /// </summary>
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0
    }
}
