// Stand-in for the CAD host's document model: layers, color / line type / line width tables,
// drawings and layouts, shape settings, custom hatches, the selection and the undo unit. Each
// property set raises the host event the add-in listens to.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ObleTia.ObleTiaCAD
{
    public enum ShapeState { Edit, ReadOnly, Invalid }

    public class Document
    {
        private int nextID = 1;
        private Layout currentLayout;

        public Document(string name)
        {
            Name = name;
            Colors = new ColorItemCollection();
            Linetypes = new LinetypeItemCollection();
            Linewidths = new LinewidthItemCollection();
            LayerTable = new LayerTable(this);
            UndoManager = new UndoManager();
            SelectionManager = new SelectionManager(this);
            CustomHatchs = new CustomHatchCollection(this);
            BasicShapeSettings = new BasicShapeSettings(this);
            DimensionSettings = new DimensionSettings(this);
            LeadSettings = new LeadSettings(this);
            BalloonSettings = new BalloonSettings(this);
            HatchSettings = new HatchSettings(this);
            PointMarkerSettings = new PointMarkerSettings(this);
            TextSettings = new TextSettings(this);
        }

        public string Name { get; }
        public Application Application { get; internal set; }
        public ColorItemCollection Colors { get; }
        public LinetypeItemCollection Linetypes { get; }
        public LinewidthItemCollection Linewidths { get; }
        public LayerTable LayerTable { get; }
        public UndoManager UndoManager { get; }
        public SelectionManager SelectionManager { get; }
        public CustomHatchCollection CustomHatchs { get; }
        public BasicShapeSettings BasicShapeSettings { get; }
        public DimensionSettings DimensionSettings { get; }
        public LeadSettings LeadSettings { get; }
        public BalloonSettings BalloonSettings { get; }
        public HatchSettings HatchSettings { get; }
        public PointMarkerSettings PointMarkerSettings { get; }
        public TextSettings TextSettings { get; }
        public List<Drawing> Drawings { get; } = new List<Drawing>();
        public List<Shape> Shapes { get; } = new List<Shape>();
        public Drawing CurrentDrawing { get; internal set; }

        /// <summary>The current layout; setting it also makes its paper the current drawing, whose view the window shows.</summary>
        public Layout CurrentLayout
        {
            get { return currentLayout; }
            set { currentLayout = value; CurrentDrawing = value.Paper; CurrentLayoutChanged?.Invoke(value); }
        }

        internal event Action<Layout> CurrentLayoutChanged;

        internal int NewID()
        {
            return nextID++;
        }

        public T AddDrawing<T>(T drawing) where T : Drawing
        {
            drawing.Document = this;
            drawing.ID = NewID();
            Drawings.Add(drawing);
            if (CurrentDrawing == null)
                CurrentDrawing = drawing;
            return drawing;
        }

        public Layout AddLayout(Paper paper, string name)
        {
            var layout = new Layout(NewID(), name, paper);
            paper.Layouts.Add(layout);
            if (currentLayout == null)
                currentLayout = layout;
            return layout;
        }

        /// <summary>Adds a shape to a drawing; a shape without a layer goes on the current layer.</summary>
        public T AddShape<T>(Drawing drawing, T shape) where T : Shape
        {
            if (shape.LayerID == 0)
                shape.LayerID = LayerTable.CurrentLayer.ID;
            shape.Drawing = drawing;
            shape.Document = this;
            Shapes.Add(shape);
            return shape;
        }

        internal void Raise(Action<Application> raise)
        {
            if (Application != null && Application.ActiveDocument == this)
                raise(Application);
        }
    }

    public class Drawing
    {
        public Drawing(string name)
        {
            Name = name;
        }

        public int ID { get; internal set; }
        public string Name { get; }
        public ShapeState State { get; set; }
        public Document Document { get; internal set; }
        public bool IsCurrent => Document != null && Document.CurrentDrawing == this;

        public override string ToString()
        {
            return Name;
        }
    }

    public class Paper : Drawing
    {
        public Paper(string name) : base(name) { }

        public List<Layout> Layouts { get; } = new List<Layout>();
    }

    public class Layout
    {
        internal Layout(int id, string name, Paper paper)
        {
            ID = id;
            Name = name;
            Paper = paper;
        }

        public int ID { get; }
        public string Name { get; }
        public Paper Paper { get; }
    }

    public class Layer
    {
        private string name;
        private ShapeState state;
        private bool hide;
        private ColorItem color;
        private LinetypeItem linetype;
        private LinewidthItem linewidth;

        internal Layer(LayerTable table, int id, string name, bool isGroup, Layer parent)
        {
            Table = table;
            ID = id;
            this.name = name;
            IsGroup = isGroup;
            ParentLayer = parent;
            Document doc = table.Document;
            color = doc.Colors.GetColorByNumber(1);
            linetype = doc.Linetypes.GetLinetypeByNumber(1);
            linewidth = doc.Linewidths.GetLinewidthByNumber(1);
        }

        internal LayerTable Table { get; }
        public int ID { get; }
        public bool IsGroup { get; }
        public Layer ParentLayer { get; internal set; }
        public List<Layer> ChildLayers { get; } = new List<Layer>();
        public bool IsCurrent => Table.CurrentLayer == this;
        public string Name { get { return name; } set { Set(ref name, value); } }
        public ShapeState State { get { return state; } set { Set(ref state, value); } }
        public bool Hide { get { return hide; } set { Set(ref hide, value); } }
        public ColorItem Color { get { return color; } set { Set(ref color, value); } }
        public LinetypeItem Linetype { get { return linetype; } set { Set(ref linetype, value); } }
        public LinewidthItem Linewidth { get { return linewidth; } set { Set(ref linewidth, value); } }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Table.Document.Raise(app => app.OnLayerChanged(this));
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class LayerTable
    {
        private Layer currentLayer;

        internal LayerTable(Document doc)
        {
            Document = doc;
            RootLayerGroup = new Layer(this, -1, "Root", true, null);
        }

        internal Document Document { get; }
        public Layer RootLayerGroup { get; }

        public Layer CurrentLayer
        {
            get { return currentLayer; }
            set
            {
                if (value.IsGroup)
                    throw new ArgumentException("A layer group cannot be the current layer.");
                currentLayer = value;
                Document.Raise(app => app.OnCurrentLayerChanged(value));
            }
        }

        /// <summary>All layers and groups below the root, depth first.</summary>
        public IEnumerable<Layer> AllLayers => Descendants(RootLayerGroup);

        private static IEnumerable<Layer> Descendants(Layer group)
        {
            foreach (Layer child in group.ChildLayers)
            {
                yield return child;
                foreach (Layer layer in Descendants(child))
                    yield return layer;
            }
        }

        public Layer GetLayerByID(int id)
        {
            if (id == RootLayerGroup.ID)
                return RootLayerGroup;
            return AllLayers.FirstOrDefault(layer => layer.ID == id);
        }

        public Layer AddLayer(Layer parent, string name, bool isGroup = false)
        {
            var layer = new Layer(this, Document.NewID(), name, isGroup, parent);
            parent.ChildLayers.Add(layer);
            if (currentLayer == null && !isGroup)
                currentLayer = layer;
            Document.Raise(app => app.OnLayerAdded(layer));
            return layer;
        }

        /// <summary>Moves a layer to another place among its siblings.</summary>
        public void MoveLayer(Layer layer, int index)
        {
            List<Layer> siblings = layer.ParentLayer.ChildLayers;
            siblings.Remove(layer);
            siblings.Insert(index, layer);
            Document.Raise(app => app.OnLayerOrderChanged(layer));
        }

        /// <summary>Deletes a layer that holds no shapes and is not current; LayerDeleting comes first.</summary>
        public void DeleteLayer(Layer layer)
        {
            if (layer.IsCurrent || layer.ChildLayers.Count > 0 || Document.Shapes.Any(s => s.LayerID == layer.ID))
                throw new InvalidOperationException("The layer is in use.");
            Document.Raise(app => app.OnLayerDeleting(layer));
            layer.ParentLayer.ChildLayers.Remove(layer);
        }
    }

    public class ColorItem
    {
        internal ColorItem(int number, string name, Color color)
        {
            Number = number;
            Name = name;
            Color = color;
        }

        public int Number { get; }
        public string Name { get; }
        public Color Color { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Number 0 is "same as layer", 1-16 the standard colors, 17 and up the user colors.</summary>
    public class ColorItemCollection : IEnumerable<ColorItem>
    {
        private readonly List<ColorItem> items = new List<ColorItem>();

        internal ColorItemCollection()
        {
            LayerColor = new ColorItem(0, "Same as layer", Color.Empty);
            Color[] standard = { Color.Black, Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Magenta,
                Color.Cyan, Color.White, Color.Gray, Color.Maroon, Color.Green, Color.Navy, Color.Olive,
                Color.Purple, Color.Teal, Color.Silver };
            for (int i = 0; i < standard.Length; i++)
                items.Add(new ColorItem(i + 1, standard[i].Name, standard[i]));
        }

        public ColorItem LayerColor { get; }
        public IEnumerable<ColorItem> StandardColors => items.Where(c => c.Number <= 16);
        public IEnumerable<ColorItem> UserColors => items.Where(c => c.Number >= 17);

        public ColorItem AddUserColor(Color color)
        {
            var item = new ColorItem(items.Count + 1, "User " + (items.Count + 1), color);
            items.Add(item);
            return item;
        }

        public ColorItem GetColorByNumber(int number)
        {
            if (number == 0)
                return LayerColor;
            return items.FirstOrDefault(c => c.Number == number);
        }

        public IEnumerator<ColorItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class LinetypeItem
    {
        internal LinetypeItem(int number, string name, float[] pattern)
        {
            Number = number;
            Name = name;
            Pattern = pattern;
        }

        public int Number { get; }
        public string Name { get; }
        /// <summary>Dash and gap lengths in line widths; null for a solid line.</summary>
        public float[] Pattern { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Number 0 is "same as layer", then the document's line types.</summary>
    public class LinetypeItemCollection : IEnumerable<LinetypeItem>
    {
        private readonly List<LinetypeItem> items = new List<LinetypeItem>();

        internal LinetypeItemCollection()
        {
            LayerLinetype = new LinetypeItem(0, "Same as layer", null);
            items.Add(new LinetypeItem(1, "Continuous", null));
            items.Add(new LinetypeItem(2, "Dashed", new float[] { 6, 3 }));
            items.Add(new LinetypeItem(3, "Dotted", new float[] { 1, 2 }));
            items.Add(new LinetypeItem(4, "Dash-dot", new float[] { 6, 2, 1, 2 }));
        }

        public LinetypeItem LayerLinetype { get; }

        public LinetypeItem GetLinetypeByNumber(int number)
        {
            if (number == 0)
                return LayerLinetype;
            return items.FirstOrDefault(l => l.Number == number);
        }

        public IEnumerator<LinetypeItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class LinewidthItem
    {
        internal LinewidthItem(int number, double width)
        {
            Number = number;
            Width = width;
        }

        public int Number { get; }
        /// <summary>Width in millimetres; 0 for "same as layer".</summary>
        public double Width { get; }

        public override string ToString()
        {
            return Number == 0 ? "Same as layer" : Width.ToString("0.00") + " mm";
        }
    }

    /// <summary>Number 0 is "same as layer", then the document's line widths.</summary>
    public class LinewidthItemCollection : IEnumerable<LinewidthItem>
    {
        private readonly List<LinewidthItem> items = new List<LinewidthItem>();

        internal LinewidthItemCollection()
        {
            LayerLinewidth = new LinewidthItem(0, 0);
            double[] widths = { 0.13, 0.18, 0.25, 0.35, 0.5, 0.7, 1.0 };
            for (int i = 0; i < widths.Length; i++)
                items.Add(new LinewidthItem(i + 1, widths[i]));
        }

        public LinewidthItem LayerLinewidth { get; }

        public LinewidthItem GetLinewidthByNumber(int number)
        {
            if (number == 0)
                return LayerLinewidth;
            return items.FirstOrDefault(l => l.Number == number);
        }

        public IEnumerator<LinewidthItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Tracks the one open undo unit; units do not nest.</summary>
    public class UndoManager
    {
        public bool IsInUndoUnit { get; private set; }

        public void BeginUndoUnit()
        {
            if (IsInUndoUnit)
                throw new InvalidOperationException("An undo unit is already open.");
            IsInUndoUnit = true;
        }

        public void EndUndoUnit()
        {
            if (!IsInUndoUnit)
                throw new InvalidOperationException("No undo unit is open.");
            IsInUndoUnit = false;
        }
    }

    public class SelectedShape
    {
        internal SelectedShape(Shape shape)
        {
            Shape = shape;
        }

        public Shape Shape { get; }
    }

    public class SelectionManager
    {
        private readonly Document doc;
        private readonly List<SelectedShape> selected = new List<SelectedShape>();

        internal SelectionManager(Document doc)
        {
            this.doc = doc;
        }

        public IEnumerable<SelectedShape> SelectedShapes => selected;

        /// <summary>Replaces the selection and raises SelectionChanged.</summary>
        public void SelectShapes(IEnumerable<Shape> shapes)
        {
            selected.Clear();
            selected.AddRange(shapes.Select(s => new SelectedShape(s)));
            doc.Raise(app => app.OnSelectionChanged());
        }
    }

    public class CustomHatch
    {
        public CustomHatch(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class CustomHatchCollection
    {
        private readonly Document doc;
        private readonly List<CustomHatch> items = new List<CustomHatch>();

        internal CustomHatchCollection(Document doc)
        {
            this.doc = doc;
        }

        public int Count => items.Count;
        public CustomHatch this[int index] => items[index];

        public void Add(CustomHatch hatch)
        {
            items.Add(hatch);
            doc.Raise(app => app.OnCustomHatchAdded(hatch));
        }

        /// <summary>Raises CustomHatchDeleting before the hatch is removed.</summary>
        public void Delete(CustomHatch hatch)
        {
            doc.Raise(app => app.OnCustomHatchDeleting(hatch));
            items.Remove(hatch);
        }
    }
}
