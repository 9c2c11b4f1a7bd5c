// Compile-time stand-in for Office's interop types (see ExcelTypes.cs): declarations only, embedded
// into the app where Office's type libraries are not registered; nothing here can run.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// This stub declares only LineStyle and Weight; Excel's Border also has Color, ColorIndex and
    /// other members, which code compiled against this stub cannot reach.
    /// </summary>
    [ComImport, Guid("00020854-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Border
    {
        object LineStyle
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x77)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x77)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        object Weight
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(120)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(120)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020855-0000-0000-C000-000000000046")]
    public interface Borders : IEnumerable
    {
        object LineStyle
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x77)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x77)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        object Weight
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(120)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(120)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [IndexerName("_Default")]
        Border this[[In] XlBordersIndex Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("000208CF-0000-0000-C000-000000000046")]
    public interface ChartObject
    {
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xeb)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Select([Optional, In, MarshalAs(UnmanagedType.Struct)] object Replace);

        Chart Chart
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Only Name and Size are declared here; Excel's Font also exposes Bold, Italic, Color and
    /// more.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0002084D-0000-0000-C000-000000000046")]
    public interface Font
    {
        object Name
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        object Size
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x68)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x68)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00024441-0000-0000-C000-000000000046")]
    public interface OLEFormat
    {
        object Object
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x419)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [ComImport, Guid("000208A3-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface OLEObjects : IEnumerable
    {
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(170)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
    }

    /// <summary>
    /// This stub declares a small subset of Excel's Range; Range members such as Cells, Select or
    /// ClearContents do not exist here, so calls to them would not compile.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046")]
    public interface Range : IEnumerable
    {
        Borders Borders
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x1b3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x227)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Copy([Optional, In, MarshalAs(UnmanagedType.Struct)] object Destination);

        [IndexerName("_Default")]
        object this[[Optional, In, MarshalAs(UnmanagedType.Struct)] object RowIndex, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [param: In, Optional, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        Font Font
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x92)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.PreserveSig), SpecialName, DispId(6)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Value([Optional, In, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType);

        [MethodImpl(MethodImplOptions.PreserveSig), SpecialName, DispId(6)]
        void set_Value([Optional, In, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object value);

        /// <summary>
        /// Excel's Value takes an optional parameter, which C# cannot declare: as an object it is
        /// indexed dynamically, range.Value[Missing.Value].
        /// </summary>
        object Value { get; set; }

        int Row { get; }
        int Column { get; }
        int Count { get; }
        Range Rows { get; }
        Range Columns { get; }

        object Value2
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x56c)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x56c)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xad3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object BorderAround2([Optional, In, MarshalAs(UnmanagedType.Struct)] object LineStyle, [Optional, DefaultParameterValue(XlBorderWeight.xlThin), In] XlBorderWeight Weight, [DefaultParameterValue(XlColorIndex.xlColorIndexAutomatic), In, Optional] XlColorIndex ColorIndex, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Color, [In, MarshalAs(UnmanagedType.Struct), Optional] object ThemeColor);
    }
}
