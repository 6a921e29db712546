// Stand-in for the CAD host's shapes and shape settings. Setting a shape property raises
// ShapeChanged, setting a settings property raises ShapeSettingsChanged.
using ObleTia.ObleTiaCAD.Geometry;

namespace ObleTia.ObleTiaCAD
{
    public enum HatchType { Undef = -1, Normal = 0, Pls, Custom, Transparent }

    public enum ArrowType { Undef = -1, None, OpenArrow, ClosedArrow, FilledArrow, Dot, Slash }

    public enum PointMarkerType { Undef = -1, Dot, Cross, Plus, Circle, Square, Triangle }

    public enum Alignment
    {
        TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight
    }

    public abstract class Shape
    {
        private int layerID;

        public Document Document { get; internal set; }
        public Drawing Drawing { get; internal set; }
        public int LayerID { get { return layerID; } set { Set(ref layerID, value); } }
        public Layer Layer => Document.LayerTable.GetLayerByID(layerID);

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            if (Document != null)
                Document.Raise(app => app.OnShapeChanged(this));
        }

        public override string ToString()
        {
            return GetType().Name.Replace("Shape", "") + (Document != null ? " on " + Layer.Name : "");
        }
    }

    public class BasicShape : Shape
    {
        private int colorNumber, linetypeNumber, linewidthNumber;

        public int ColorNumber { get { return colorNumber; } set { Set(ref colorNumber, value); } }
        public int LinetypeNumber { get { return linetypeNumber; } set { Set(ref linetypeNumber, value); } }
        public int LinewidthNumber { get { return linewidthNumber; } set { Set(ref linewidthNumber, value); } }

        public override string ToString()
        {
            return base.ToString() + $", color {colorNumber}, line type {linetypeNumber}, line width {linewidthNumber}";
        }
    }

    public abstract class DimensionShape : Shape
    {
        protected ArrowType start = ArrowType.ClosedArrow, end = ArrowType.ClosedArrow;

        public override string ToString()
        {
            return base.ToString() + $", arrows {start}" + (this is RadiusDimensionShape ? "" : $"/{end}");
        }
    }

    public class LinearDimensionShape : DimensionShape
    {
        public ArrowType StartArrowType { get { return start; } set { Set(ref start, value); } }
        public ArrowType EndArrowType { get { return end; } set { Set(ref end, value); } }
    }

    public class DiameterDimensionShape : DimensionShape
    {
        public ArrowType StartArrowType { get { return start; } set { Set(ref start, value); } }
        public ArrowType EndArrowType { get { return end; } set { Set(ref end, value); } }
    }

    /// <summary>A radius dimension has a start arrow only.</summary>
    public class RadiusDimensionShape : DimensionShape
    {
        public ArrowType StartArrowType { get { return start; } set { Set(ref start, value); } }
    }

    public class ArcDimensionShape : DimensionShape
    {
        public ArrowType StartArrowType { get { return start; } set { Set(ref start, value); } }
        public ArrowType EndArrowType { get { return end; } set { Set(ref end, value); } }
    }

    public class AngularDimensionShape : DimensionShape
    {
        public ArrowType StartArrowType { get { return start; } set { Set(ref start, value); } }
        public ArrowType EndArrowType { get { return end; } set { Set(ref end, value); } }
    }

    public class LeadShape : Shape
    {
        private ArrowType arrowType = ArrowType.ClosedArrow;

        public ArrowType ArrowType { get { return arrowType; } set { Set(ref arrowType, value); } }

        public override string ToString()
        {
            return base.ToString() + $", arrow {arrowType}";
        }
    }

    public class BalloonShape : Shape
    {
        private ArrowType arrowType = ArrowType.Dot;

        public ArrowType ArrowType { get { return arrowType; } set { Set(ref arrowType, value); } }

        public override string ToString()
        {
            return base.ToString() + $", arrow {arrowType}";
        }
    }

    public class HatchShape : Shape
    {
        private HatchType hatchType;
        private int backgroundColorNumber;

        public HatchType HatchType { get { return hatchType; } set { Set(ref hatchType, value); } }
        public int BackgroundColorNumber { get { return backgroundColorNumber; } set { Set(ref backgroundColorNumber, value); } }

        public override string ToString()
        {
            return base.ToString() + $", {hatchType}, fill color {backgroundColorNumber}";
        }
    }

    public class PointMarkerShape : Shape
    {
        private PointMarkerType markerType;

        public PointMarkerType MarkerType { get { return markerType; } set { Set(ref markerType, value); } }

        public override string ToString()
        {
            return base.ToString() + $", {markerType}";
        }
    }

    /// <summary>A text box of LayoutWidth x LayoutHeight, rotated by Angle degrees about its anchor Point.</summary>
    public class TextShape : Shape
    {
        private Point2d point;
        private double angle, layoutWidth, layoutHeight;
        private Alignment alignment = Alignment.BottomLeft;

        public Point2d Point { get { return point; } set { Set(ref point, value); } }
        public double Angle { get { return angle; } set { Set(ref angle, value); } }
        public Alignment Alignment { get { return alignment; } set { Set(ref alignment, value); } }
        public double LayoutWidth { get { return layoutWidth; } set { Set(ref layoutWidth, value); } }
        public double LayoutHeight { get { return layoutHeight; } set { Set(ref layoutHeight, value); } }

        public override string ToString()
        {
            return base.ToString() + $", {alignment} at ({point.X:0.##}, {point.Y:0.##})";
        }
    }

    public class LayoutShape : Shape
    {
    }

    public abstract class ShapeSettings
    {
        private readonly Document doc;

        internal ShapeSettings(Document doc)
        {
            this.doc = doc;
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            doc.Raise(app => app.OnShapeSettingsChanged(this));
        }
    }

    public class BasicShapeSettings : ShapeSettings
    {
        private ColorItem color;
        private LinetypeItem linetype;
        private LinewidthItem linewidth;

        internal BasicShapeSettings(Document doc) : base(doc)
        {
            color = doc.Colors.LayerColor;
            linetype = doc.Linetypes.LayerLinetype;
            linewidth = doc.Linewidths.LayerLinewidth;
        }

        public ColorItem Color { get { return color; } set { Set(ref color, value); } }
        public LinetypeItem Linetype { get { return linetype; } set { Set(ref linetype, value); } }
        public LinewidthItem Linewidth { get { return linewidth; } set { Set(ref linewidth, value); } }
    }

    public class DimensionSettings : ShapeSettings
    {
        private ArrowType start = ArrowType.ClosedArrow, end = ArrowType.ClosedArrow;

        internal DimensionSettings(Document doc) : base(doc) { }

        public ArrowType StartArrowType { get { return start; } set { Set(ref start, value); } }
        public ArrowType EndArrowType { get { return end; } set { Set(ref end, value); } }
    }

    public class LeadSettings : ShapeSettings
    {
        private ArrowType arrowType = ArrowType.ClosedArrow;

        internal LeadSettings(Document doc) : base(doc) { }

        public ArrowType ArrowType { get { return arrowType; } set { Set(ref arrowType, value); } }
    }

    public class BalloonSettings : ShapeSettings
    {
        private ArrowType arrowType = ArrowType.Dot;

        internal BalloonSettings(Document doc) : base(doc) { }

        public ArrowType ArrowType { get { return arrowType; } set { Set(ref arrowType, value); } }
    }

    public class HatchSettings : ShapeSettings
    {
        private HatchType hatchType;
        private ColorItem backgroundColor;

        internal HatchSettings(Document doc) : base(doc)
        {
            backgroundColor = doc.Colors.LayerColor;
        }

        public HatchType HatchType { get { return hatchType; } set { Set(ref hatchType, value); } }
        public ColorItem BackgroundColor { get { return backgroundColor; } set { Set(ref backgroundColor, value); } }
    }

    public class PointMarkerSettings : ShapeSettings
    {
        private PointMarkerType markerType;

        internal PointMarkerSettings(Document doc) : base(doc) { }

        public PointMarkerType MarkerType { get { return markerType; } set { Set(ref markerType, value); } }
    }

    public class TextSettings : ShapeSettings
    {
        private Alignment alignment = Alignment.BottomLeft;

        internal TextSettings(Document doc) : base(doc) { }

        public Alignment Alignment { get { return alignment; } set { Set(ref alignment, value); } }
    }
}
