// Compile-time stand-in for Office's interop types (see ExcelTypes.cs): declarations only, embedded
// into the app where Office's type libraries are not registered; nothing here can run.
namespace Microsoft.Office.Core
{
    /// <summary>
    /// The app embeds this type, so no interop assembly has to ship with the program.
    /// </summary>
    public enum MsoShapeType
    {
        /// <summary>
        /// The only negative value in the enum. Keep the given numbers, because they are passed to
        /// and from Office as they stand.
        /// </summary>
        msoShapeTypeMixed = -2,
        msoAutoShape = 1,
        msoCallout = 2,
        msoChart = 3,
        msoComment = 4,
        msoFreeform = 5,
        msoGroup = 6,
        msoEmbeddedOLEObject = 7,
        msoFormControl = 8,
        msoLine = 9,
        msoLinkedOLEObject = 10,
        msoLinkedPicture = 11,
        msoOLEControlObject = 12,
        msoPicture = 13,
        msoPlaceholder = 14,
        msoTextEffect = 15,
        msoMedia = 16,
        msoTextBox = 17,
        msoScriptAnchor = 18,
        msoTable = 19,
        msoCanvas = 20,
        msoDiagram = 21,
        msoInk = 22,
        msoInkComment = 23,
        msoSmartArt = 24,
        msoSlicer = 25,
        msoWebVideo = 26
    }
}
