// Compile-time stand-in for Excel's interop types: declarations only, under Excel's names and
// GUIDs, holding just the members this project calls on typed references. Embedded into the app
// (EmbedInteropTypes) where Office's type libraries are not registered; nothing here can run.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Dispatch-only and without DispId attributes, so each call is looked up by member name
    /// through IDispatch, whereas Excel's own interop interfaces are dual and carry a DispId for
    /// each member. Members can therefore be left out here without shifting any call.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// Empty, unlike Excel's ApplicationClass, which carries the application's members; new
    /// Application() uses only this GUID to start Excel.
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks : IEnumerable
    {
        Workbook Open([In] string Filename, [Optional, In] object UpdateLinks, [Optional, In] object ReadOnly,
            [Optional, In] object Format, [Optional, In] object Password, [Optional, In] object WriteResPassword,
            [Optional, In] object IgnoreReadOnlyRecommended, [Optional, In] object Origin, [Optional, In] object Delimiter,
            [Optional, In] object Editable, [Optional, In] object Notify, [Optional, In] object Converter,
            [Optional, In] object AddToMru, [Optional, In] object Local, [Optional, In] object CorruptLoad);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Workbook
    {
        Sheets Sheets { get; }
        XlFileFormat FileFormat { get; }
        Windows Windows { get; }
        void SaveAs([Optional, In] object Filename, [Optional, In] object FileFormat, [Optional, In] object Password,
            [Optional, In] object WriteResPassword, [Optional, In] object ReadOnlyRecommended, [Optional, In] object CreateBackup,
            [Optional, In] XlSaveAsAccessMode AccessMode, [Optional, In] object ConflictResolution, [Optional, In] object AddToMru,
            [Optional, In] object TextCodepage, [Optional, In] object TextVisualLayout, [Optional, In] object Local);
        void Close([Optional, In] object SaveChanges, [Optional, In] object Filename, [Optional, In] object RouteWorkbook);
        void SaveCopyAs([Optional, In] object Filename);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook
    {
    }

    [ComImport, Guid("00020892-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Windows : IEnumerable
    {
        Window this[[In] object Index] { get; }
    }

    [ComImport, Guid("00020893-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Window
    {
        Sheets SelectedSheets { get; }
    }

    [ComImport, Guid("000208D7-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets : IEnumerable
    {
        object this[[In] object Index] { get; }
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range Columns { get; }
        Range Rows { get; }
        /// <summary>
        /// Excel's Range is a property with parameters, which C# cannot declare: as an object it
        /// is indexed dynamically, sheet.Range[cell1, cell2].
        /// </summary>
        object Range { get; }
        Range get_Range([In] object Cell1, [Optional, In] object Cell2);
        Range UsedRange { get; }
        Shapes Shapes { get; }
        object ChartObjects([Optional, In] object Index);
        object OLEObjects([Optional, In] object Index);
        void Unprotect([Optional, In] object Password);
        void Activate();
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
    public interface Worksheet : _Worksheet
    {
    }

    [ComImport, Guid("0002443A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Shapes : IEnumerable
    {
        int Count { get; }
        Shape Item([In] object Index);
    }

    [ComImport, Guid("00024439-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Shape
    {
        string Name { get; set; }
        Microsoft.Office.Core.MsoShapeType Type { get; }
    }

    [ComImport, Guid("000208D6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Chart
    {
        bool Export([In] string Filename, [Optional, In] object FilterName, [Optional, In] object Interactive);
    }

    public enum XlLineStyle
    {
        xlContinuous = 1
    }

    public enum XlBorderWeight
    {
        xlThin = 2,
        xlThick = 4
    }

    public enum XlBordersIndex
    {
        xlEdgeTop = 8,
        xlEdgeBottom = 9
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    /// <summary>
    /// Only one member, unlike Excel's enum; a FileFormat that Excel reports but that is not listed
    /// still passes back to SaveAs as its number.
    /// </summary>
    public enum XlFileFormat
    {
        xlWorkbookDefault = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }
}
