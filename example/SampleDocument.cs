/*
 * Builds the drawing the example host opens: a layer tree with a nested group and a read-only
 * layer, two user colors and one custom hatch, three drawings with layouts, and shapes of every
 * kind, all placed on the first paper and spread over those layers.
 */
using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.Geometry;
using System.Drawing;

namespace Example
{
    /// <summary>A small drawing with a shape of every kind the panel handles.</summary>
    public static class SampleDocument
    {
        public static Document Create()
        {
            var doc = new Document("Sample");
            LayerTable layers = doc.LayerTable;
            Layer root = layers.RootLayerGroup;
            Layer layer0 = layers.AddLayer(root, "0");
            Layer walls = layers.AddLayer(root, "Walls");
            walls.Color = doc.Colors.GetColorByNumber(2);
            // Group A is then the parent of A-1 and A-2, so the layer tree has a second level; A-2
            // also gets a linetype of its own.
            Layer group = layers.AddLayer(root, "Group A", true);
            Layer a1 = layers.AddLayer(group, "A-1");
            layers.AddLayer(group, "A-2").Linetype = doc.Linetypes.GetLinetypeByNumber(2);
            Layer locked = layers.AddLayer(root, "Locked");
            locked.State = ShapeState.ReadOnly;

            doc.Colors.AddUserColor(Color.Orange);
            doc.Colors.AddUserColor(Color.SteelBlue);
            doc.CustomHatchs.Add(new CustomHatch("Bricks"));

            // AddDrawing hands back the drawing it was given, which lets this paper be reused for
            // its layouts and for every shape below.
            Paper paper = doc.AddDrawing(new Paper("Sheet 1"));
            doc.AddLayout(paper, "Layout 1");
            doc.AddLayout(paper, "Layout 2");
            // Detail is a plain Drawing, not a Paper, and gets no layout; Sheet 2 repeats the
            // layout name Layout 1 of Sheet 1.
            doc.AddDrawing(new Drawing("Detail"));
            doc.AddLayout(doc.AddDrawing(new Paper("Sheet 2")), "Layout 1");

            doc.AddShape(paper, new BasicShape { LayerID = layer0.ID, ColorNumber = 3, LinetypeNumber = 1, LinewidthNumber = 2 });
            doc.AddShape(paper, new BasicShape { LayerID = walls.ID, ColorNumber = 0, LinetypeNumber = 0, LinewidthNumber = 0 });
            doc.AddShape(paper, new BasicShape { LayerID = a1.ID, ColorNumber = 5, LinetypeNumber = 3, LinewidthNumber = 4 });
            // Same settings as the first shape, so the two differ only in that this one sits on
            // the read-only layer.
            doc.AddShape(paper, new BasicShape { LayerID = locked.ID, ColorNumber = 3, LinetypeNumber = 1, LinewidthNumber = 2 });
            doc.AddShape(paper, new LinearDimensionShape { LayerID = layer0.ID });
            doc.AddShape(paper, new DiameterDimensionShape { LayerID = layer0.ID });
            doc.AddShape(paper, new RadiusDimensionShape { LayerID = layer0.ID });
            doc.AddShape(paper, new ArcDimensionShape { LayerID = layer0.ID });
            doc.AddShape(paper, new AngularDimensionShape { LayerID = layer0.ID });
            doc.AddShape(paper, new LeadShape { LayerID = layer0.ID });
            doc.AddShape(paper, new BalloonShape { LayerID = layer0.ID });
            // The two hatches differ in layer, hatch type and whether a background color number is
            // set.
            doc.AddShape(paper, new HatchShape { LayerID = layer0.ID, HatchType = HatchType.Normal, BackgroundColorNumber = 4 });
            doc.AddShape(paper, new HatchShape { LayerID = walls.ID, HatchType = HatchType.Pls });
            doc.AddShape(paper, new PointMarkerShape { LayerID = layer0.ID, MarkerType = PointMarkerType.Cross });
            doc.AddShape(paper, new TextShape
            {
                LayerID = layer0.ID, Point = new Point2d(10, 20), Angle = 30, LayoutWidth = 40, LayoutHeight = 5
            });
            return doc;
        }
    }
}
