// Stand-in for the CAD host's UI controls: the group box and the owner-drawn combo boxes
// (colors, line types, line widths, arrow / point marker / alignment types, drawings, layouts).
using System;
using System.Drawing;
using System.Windows.Forms;
using ObleTia.ObleTiaCAD.Geometry;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    public class RcGroupBox : GroupBox
    {
    }

    public class RcColorComboBox : ComboBox
    {
        public bool ColorRGBMode { get; set; }
        public Color ColorRGBModeValue { get; set; }
        public bool ComboBoxDropDownListStyle { get; set; }
        public Control DropDownControl { get; set; }
        public bool SelectableLayerColorMode { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateComboBoxItems(Document doc, bool keepSelection) { }
        public void SetLayerColorNumber(int number) { }
        public void SelectColor(int number) { }
        public int GetSelectedColorNumber() { return -1; }
    }

    public class RcColorListComboBox : ComboBox
    {
        public bool SelectableLayerColorMode { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateComboBoxItems(Document doc, bool keepSelection) { }
        public void SetLayerColorNumber(int number) { }
        public void SelectColor(int number) { }
        public int GetSelectedColorNumber() { return -1; }
    }

    public class RcLineTypeComboBox : ComboBox
    {
        public bool SelectableLayerLineTypeMode { get; set; }
        public bool ShowName { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateComboBoxItems(Document doc, bool keepSelection) { }
        public void SetLayerLineTypeNumber(int number) { }
        public void SelectLineType(int number) { }
        public LinetypeItem GetSelectedLineType() { return null; }
        public int GetSelectedLineTypeNumber() { return -1; }
    }

    public class RcLineWidthComboBox : ComboBox
    {
        public bool SelectableLayerLineWidthMode { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateComboBoxItems(Document doc, bool keepSelection) { }
        public void SetLayerLineWidthNumber(int number) { }
        public void SelectLineWidth(int number) { }
        public LinewidthItem GetSelectedLineWidth() { return null; }
        public int GetSelectedLineWidthNumber() { return -1; }
    }

    public class RcArrowTypeComboBox : ComboBox
    {
        public void SelectArrowType(ArrowType type) { }
        public ArrowType GetSelectedArrowType() { return ArrowType.Undef; }
    }

    public class RcPointMarkerTypeComboBox : ComboBox
    {
        public void SelectPointMarkerType(PointMarkerType type) { }
        public PointMarkerType GetSelectedPointMarkerType() { return PointMarkerType.Undef; }
    }

    public class RcAlignmentComboBox : ComboBox
    {
        public void SelectAlignmentType(Alignment alignment) { }
        public Alignment GetSelectedAlignmentType() { return (Alignment)(-1); }

        public static Point2d GetAdjustAlignmentPoint(GeometryCalculator geometry, Point2d oldPoint, double width,
            double height, double angle, Alignment oldAlignment, Alignment newAlignment)
        {
            return oldPoint;
        }
    }

    public class RcDrawingComboBox : ComboBox
    {
        public bool ShowIconInTextBox { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateComboBoxItems(Document doc) { }
        public Drawing GetSelectedDrawing() { return null; }
    }

    public class RcDrawingLayoutComboBox : ComboBox
    {
        public bool AddPaperName { get; set; }
        public bool ShowIconInTextBox { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateComboBoxItems(Document doc) { }
        public Layout GetSelectedDrawingLayout() { return null; }
    }
}
