// A stand-in for Excel (Microsoft.Office.Interop.Excel): the enums the program uses, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
    /// <summary>
    /// This enum lacks Excel's inside borders, xlInsideVertical (11) and xlInsideHorizontal (12).
    /// </summary>
    public enum XlBordersIndex { xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
    public enum XlLineStyle { xlContinuous = 1, xlDashDot = 4, xlDashDotDot = 5, xlSlantDashDot = 13, xlDash = -4115, xlDot = -4118, xlDouble = -4119, xlLineStyleNone = -4142 }
    public enum XlFindLookIn { xlFormulas = -4123, xlComments = -4144, xlValues = -4163 }
    public enum XlLookAt { xlWhole = 1, xlPart = 2 }
    public enum XlSearchOrder { xlByRows = 1, xlByColumns = 2 }
    public enum XlSearchDirection { xlNext = 1, xlPrevious = 2 }
    public enum XlInsertShiftDirection { xlShiftToRight = -4161, xlShiftDown = -4121 }
}
