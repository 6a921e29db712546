// Stand-in for the CAD host's UI controls: the group box and the owner-drawn combo boxes (colors,
// line types, line widths, arrow / point marker / alignment types, drawings, layouts). Each combo
// draws its items, the edit portion included: a swatch or glyph, then the text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ObleTia.ObleTiaCAD.Geometry;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    /// <summary>
    /// Owner-drawn combo boxes and a group box that mirror the host's controls, filled from a
    /// document's tables, from an enum or from the application's active document. The color, line
    /// type and line width combos hand their list to NumberedItems, which finds items by their
    /// table number, so a refill with keepSelection reselects the same number, or nothing if that
    /// number is gone. An item numbered 0 is drawn with the entry whose number was last passed to
    /// the matching SetLayer…Number call; the layer modes put the collection's layer entry at the
    /// head of the list. The arrow, marker and alignment combos list only an enum's non-negative
    /// values and draw each through a glyph callback, so selecting a negative value leaves nothing
    /// selected. The drawing and layout combos drop any earlier handlers in SetApplication before
    /// subscribing to the new application's activation events, and drop them again on Dispose, so
    /// they refill or reselect as documents and views are activated.
    /// </summary>
    public class RcGroupBox : GroupBox
    {
        /// <summary>
        /// Arrow keys move among the group's radio buttons in tab order and check the one reached,
        /// skipping hidden and disabled ones, as Windows does (Mono's own handling leaves the group).
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            List<RadioButton> radios = Controls.OfType<RadioButton>().Where(r => r.Visible && r.Enabled).OrderBy(r => r.TabIndex).ToList();
            int index = radios.FindIndex(r => r.Focused);
            if (index < 0 || (key != Keys.Left && key != Keys.Right && key != Keys.Up && key != Keys.Down))
                return base.ProcessDialogKey(keyData);
            int step = key == Keys.Right || key == Keys.Down ? 1 : -1;
            RadioButton next = radios[(index + step + radios.Count) % radios.Count];
            next.Focus();
            next.Checked = true;
            return true;
        }
    }

    /// <summary>Drawing helpers shared by the owner-drawn combos.</summary>
    internal static class RcComboDraw
    {
        /// <summary>Fills the item's background (highlighted when selected) and returns the text color.</summary>
        internal static Color Background(ComboBox combo, DrawItemEventArgs e)
        {
            e.DrawBackground();
            return combo.Enabled ? e.ForeColor : SystemColors.GrayText;
        }

        internal static bool HasItem(ComboBox combo, DrawItemEventArgs e)
        {
            return e.Index >= 0 && e.Index < combo.Items.Count;
        }

        internal static bool IsEdit(DrawItemEventArgs e)
        {
            return (e.State & DrawItemState.ComboBoxEdit) != 0;
        }

        /// <summary>The glyph box at the left of an item.</summary>
        internal static Rectangle Glyph(Rectangle bounds, int width)
        {
            return new Rectangle(bounds.X + 3, bounds.Y + 2, width, Math.Max(1, bounds.Height - 5));
        }

        internal static void Text(Graphics g, string text, Font font, Rectangle bounds, int left, Color color)
        {
            var r = new Rectangle(left, bounds.Y, Math.Max(0, bounds.Right - left), bounds.Height);
            TextRenderer.DrawText(g, text, font, r, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>A color swatch; an empty color shows the frame only.</summary>
        internal static void Swatch(Graphics g, Rectangle r, Color color, Color frame)
        {
            if (!color.IsEmpty)
                using (var brush = new SolidBrush(color))
                    g.FillRectangle(brush, r);
            using (var pen = new Pen(frame))
                g.DrawRectangle(pen, r);
        }

        /// <summary>"OpenArrow" -> "Open arrow".</summary>
        internal static string Words(object value)
        {
            string name = value.ToString();
            var text = new System.Text.StringBuilder();
            foreach (char c in name)
            {
                if (char.IsUpper(c) && text.Length > 0)
                    text.Append(' ').Append(char.ToLowerInvariant(c));
                else
                    text.Append(c);
            }
            return text.ToString();
        }
    }

    /// <summary>The items of a combo that lists numbered table entries (colors, line types, line widths).</summary>
    internal sealed class NumberedItems<T> where T : class
    {
        private readonly ComboBox combo;
        private readonly Func<T, int> number;

        internal NumberedItems(ComboBox combo, Func<T, int> number)
        {
            this.combo = combo;
            this.number = number;
        }

        /// <summary>Refills the list (null clears it), keeping the selected number or selecting nothing.</summary>
        internal void Fill(IEnumerable<T> items, bool keepSelection)
        {
            int old = keepSelection ? SelectedNumber : -1;
            combo.BeginUpdate();
            combo.Items.Clear();
            if (items != null)
                foreach (T item in items)
                    combo.Items.Add(item);
            combo.EndUpdate();
            Select(old);
        }

        internal T Selected => combo.SelectedItem as T;
        internal int SelectedNumber => Selected == null ? -1 : number(Selected);

        internal int IndexOf(int n)
        {
            for (int i = 0; i < combo.Items.Count; i++)
                if (number((T)combo.Items[i]) == n)
                    return i;
            return -1;
        }

        /// <summary>Selects the item with the number; -1 or an unknown number selects nothing.</summary>
        internal void Select(int n)
        {
            int index = n < 0 ? -1 : IndexOf(n);
            if (combo.SelectedIndex != index)
                combo.SelectedIndex = index;
        }
    }

    /// <summary>The color list shared by RcColorComboBox and RcColorListComboBox.</summary>
    internal sealed class ColorComboCore
    {
        private readonly ComboBox combo;

        internal ColorComboCore(ComboBox combo)
        {
            this.combo = combo;
            Items = new NumberedItems<ColorItem>(combo, c => c.Number);
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        internal NumberedItems<ColorItem> Items { get; }
        internal ColorItemCollection Colors { get; private set; }
        internal bool LayerMode { get; private set; }
        internal int LayerColorNumber { get; private set; } = -1;

        /// <summary>The document's colors, after a "same as layer" item (number 0) in layer mode.</summary>
        internal void Fill(ColorItemCollection colors, bool keepSelection)
        {
            Colors = colors;
            IEnumerable<ColorItem> list = null;
            if (colors != null)
                list = LayerMode ? new[] { colors.LayerColor }.Concat(colors) : colors;
            Items.Fill(list, keepSelection);
        }

        internal void SetLayerMode(bool on, bool refill)
        {
            if (LayerMode == on)
                return;
            LayerMode = on;
            if (refill && Colors != null)
                Fill(Colors, true);
        }

        internal void SetLayerColorNumber(int number)
        {
            LayerColorNumber = number;
            combo.Invalidate();
        }

        internal void Draw(DrawItemEventArgs e, bool showNumber)
        {
            Color fore = RcComboDraw.Background(combo, e);
            if (!RcComboDraw.HasItem(combo, e))
                return;
            var item = (ColorItem)combo.Items[e.Index];
            Color color = item.Color;
            if (item.Number == 0)
                color = Colors?.GetColorByNumber(LayerColorNumber)?.Color ?? Color.Empty;
            Rectangle swatch = RcComboDraw.Glyph(e.Bounds, Math.Max(12, e.Bounds.Height * 3 / 2));
            RcComboDraw.Swatch(e.Graphics, swatch, color, fore);
            string text = showNumber && item.Number > 0 ? item.Number + "  " + item.Name : item.Name;
            RcComboDraw.Text(e.Graphics, text, e.Font, e.Bounds, swatch.Right + 4, fore);
        }
    }

    /// <summary>
    /// The document's colors with a swatch and the name. With ColorRGBMode it lists the 16 standard
    /// colors as RGB values instead, without a document, and ColorRGBModeValue is the picked color.
    /// </summary>
    public class RcColorComboBox : ComboBox
    {
        private readonly ColorComboCore core;
        private bool rgbMode;
        private bool layerMode;
        private Color rgbValue;

        public RcColorComboBox()
        {
            core = new ColorComboCore(this);
        }

        public bool ColorRGBMode
        {
            get { return rgbMode; }
            set
            {
                if (rgbMode == value)
                    return;
                rgbMode = value;
                core.SetLayerMode(!value && layerMode, false);
                if (value)
                {
                    core.Items.Fill(new ColorItemCollection().StandardColors, false);
                    SelectRGB(rgbValue);
                }
                else
                {
                    core.Fill(null, false);
                }
            }
        }

        /// <summary>In RGB mode: the picked color (Color.Empty when none); setting it selects that color, adding it when not listed.</summary>
        public Color ColorRGBModeValue
        {
            get
            {
                if (!rgbMode)
                    return rgbValue;
                ColorItem item = core.Items.Selected;
                return item == null ? Color.Empty : item.Color;
            }
            set
            {
                rgbValue = value;
                if (rgbMode)
                    SelectRGB(value);
            }
        }

        public bool ComboBoxDropDownListStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList; }
            set { DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>A control the host may show instead of the list; kept only, the stand-in always shows the list.</summary>
        public Control DropDownControl { get; set; }

        public bool SelectableLayerColorMode
        {
            get { return layerMode; }
            set
            {
                layerMode = value;
                if (!rgbMode)
                    core.SetLayerMode(value, true);
            }
        }

        /// <summary>Nothing to follow: the items come from the document given to UpdateComboBoxItems / UpdateColors.</summary>
        public void SetApplication(Application app)
        {
        }

        public void UpdateComboBoxItems(Document doc, bool keepSelection)
        {
            if (!rgbMode)
                core.Fill(doc?.Colors, keepSelection);
        }

        public void SetLayerColorNumber(int number)
        {
            core.SetLayerColorNumber(number);
        }

        public void SelectColor(int number)
        {
            core.Items.Select(number);
        }

        public int GetSelectedColorNumber()
        {
            return core.Items.SelectedNumber;
        }

        private void SelectRGB(Color color)
        {
            if (color.IsEmpty)
            {
                SelectedIndex = -1;
                return;
            }
            int argb = color.ToArgb();
            for (int i = 0; i < Items.Count; i++)
            {
                if (((ColorItem)Items[i]).Color.ToArgb() == argb)
                {
                    SelectedIndex = i;
                    return;
                }
            }
            // not a standard color: one extra item holds it, replacing an earlier extra one
            for (int i = Items.Count - 1; i >= 0; i--)
                if (((ColorItem)Items[i]).Number < 0)
                    Items.RemoveAt(i);
            SelectedIndex = Items.Add(new ColorItem(-1, $"RGB({color.R}, {color.G}, {color.B})", Color.FromArgb(argb)));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            core.Draw(e, false);
            base.OnDrawItem(e);
        }
    }

    /// <summary>The document's colors as a numbered list: swatch, number and name.</summary>
    public class RcColorListComboBox : ComboBox
    {
        private readonly ColorComboCore core;

        public RcColorListComboBox()
        {
            core = new ColorComboCore(this);
        }

        public bool SelectableLayerColorMode
        {
            get { return core.LayerMode; }
            set { core.SetLayerMode(value, true); }
        }

        /// <summary>Nothing to follow: the items come from the document given to UpdateComboBoxItems / UpdateColors.</summary>
        public void SetApplication(Application app)
        {
        }

        public void UpdateComboBoxItems(Document doc, bool keepSelection)
        {
            core.Fill(doc?.Colors, keepSelection);
        }

        public void SetLayerColorNumber(int number)
        {
            core.SetLayerColorNumber(number);
        }

        public void SelectColor(int number)
        {
            core.Items.Select(number);
        }

        public int GetSelectedColorNumber()
        {
            return core.Items.SelectedNumber;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            core.Draw(e, true);
            base.OnDrawItem(e);
        }
    }

    /// <summary>The document's line types: the dash pattern drawn, the name beside it when ShowName.</summary>
    public class RcLineTypeComboBox : ComboBox
    {
        private readonly NumberedItems<LinetypeItem> items;
        private LinetypeItemCollection linetypes;
        private bool layerMode;
        private bool showName = true;
        private int layerNumber = -1;

        public RcLineTypeComboBox()
        {
            items = new NumberedItems<LinetypeItem>(this, l => l.Number);
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool SelectableLayerLineTypeMode
        {
            get { return layerMode; }
            set
            {
                if (layerMode == value)
                    return;
                layerMode = value;
                if (linetypes != null)
                    Fill(linetypes, true);
            }
        }

        public bool ShowName
        {
            get { return showName; }
            set
            {
                showName = value;
                Invalidate();
            }
        }

        /// <summary>Nothing to follow: the items come from the document given to UpdateComboBoxItems / UpdateColors.</summary>
        public void SetApplication(Application app)
        {
        }

        public void UpdateComboBoxItems(Document doc, bool keepSelection)
        {
            Fill(doc?.Linetypes, keepSelection);
        }

        public void SetLayerLineTypeNumber(int number)
        {
            layerNumber = number;
            Invalidate();
        }

        public void SelectLineType(int number)
        {
            items.Select(number);
        }

        public LinetypeItem GetSelectedLineType()
        {
            return items.Selected;
        }

        public int GetSelectedLineTypeNumber()
        {
            return items.SelectedNumber;
        }

        private void Fill(LinetypeItemCollection list, bool keepSelection)
        {
            linetypes = list;
            items.Fill(list == null ? null : layerMode ? new[] { list.LayerLinetype }.Concat(list) : list, keepSelection);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color fore = RcComboDraw.Background(this, e);
            if (RcComboDraw.HasItem(this, e))
            {
                var item = (LinetypeItem)Items[e.Index];
                LinetypeItem shown = item.Number == 0 ? linetypes?.GetLinetypeByNumber(layerNumber) : item;
                bool name = showName || item.Number == 0;
                Rectangle b = e.Bounds;
                int right = name ? b.X + Math.Min(60, b.Width / 2) : b.Right - 4;
                if (shown != null && shown.Number > 0)
                {
                    using (var pen = new Pen(fore, 1.5f))
                    {
                        if (shown.Pattern != null)
                            pen.DashPattern = shown.Pattern;
                        int y = b.Y + b.Height / 2;
                        e.Graphics.DrawLine(pen, b.X + 4, y, right, y);
                    }
                }
                if (name)
                    RcComboDraw.Text(e.Graphics, item.Name, e.Font, b, right + 6, fore);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>The document's line widths: a bar of the width and its text.</summary>
    public class RcLineWidthComboBox : ComboBox
    {
        private readonly NumberedItems<LinewidthItem> items;
        private LinewidthItemCollection linewidths;
        private bool layerMode;
        private int layerNumber = -1;

        public RcLineWidthComboBox()
        {
            items = new NumberedItems<LinewidthItem>(this, l => l.Number);
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool SelectableLayerLineWidthMode
        {
            get { return layerMode; }
            set
            {
                if (layerMode == value)
                    return;
                layerMode = value;
                if (linewidths != null)
                    Fill(linewidths, true);
            }
        }

        /// <summary>Nothing to follow: the items come from the document given to UpdateComboBoxItems / UpdateColors.</summary>
        public void SetApplication(Application app)
        {
        }

        public void UpdateComboBoxItems(Document doc, bool keepSelection)
        {
            Fill(doc?.Linewidths, keepSelection);
        }

        public void SetLayerLineWidthNumber(int number)
        {
            layerNumber = number;
            Invalidate();
        }

        public void SelectLineWidth(int number)
        {
            items.Select(number);
        }

        public LinewidthItem GetSelectedLineWidth()
        {
            return items.Selected;
        }

        public int GetSelectedLineWidthNumber()
        {
            return items.SelectedNumber;
        }

        private void Fill(LinewidthItemCollection list, bool keepSelection)
        {
            linewidths = list;
            items.Fill(list == null ? null : layerMode ? new[] { list.LayerLinewidth }.Concat(list) : list, keepSelection);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color fore = RcComboDraw.Background(this, e);
            if (RcComboDraw.HasItem(this, e))
            {
                var item = (LinewidthItem)Items[e.Index];
                LinewidthItem shown = item.Number == 0 ? linewidths?.GetLinewidthByNumber(layerNumber) : item;
                Rectangle b = e.Bounds;
                int right = b.X + Math.Min(50, b.Width / 2);
                if (shown != null && shown.Number > 0)
                {
                    // 4 pixels a millimetre, at least one pixel
                    int thickness = Math.Max(1, Math.Min(b.Height - 4, (int)Math.Round(shown.Width * 4)));
                    using (var brush = new SolidBrush(fore))
                        e.Graphics.FillRectangle(brush, b.X + 4, b.Y + (b.Height - thickness) / 2, right - b.X - 4, thickness);
                }
                RcComboDraw.Text(e.Graphics, item.ToString(), e.Font, b, right + 6, fore);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>The values of an enum (Undef and other negative values left out) in a combo with a glyph each.</summary>
    internal static class RcEnumCombo
    {
        internal static void Fill<T>(ComboBox combo) where T : struct
        {
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (T value in Enum.GetValues(typeof(T)))
                if (Convert.ToInt32(value) >= 0)
                    combo.Items.Add(value);
        }

        /// <summary>Selects the value; one not listed (Undef, -1) selects nothing.</summary>
        internal static void Select(ComboBox combo, object value)
        {
            int index = combo.Items.IndexOf(value);
            if (combo.SelectedIndex != index)
                combo.SelectedIndex = index;
        }

        internal static void Draw(ComboBox combo, DrawItemEventArgs e, int glyphWidth, Action<Graphics, Rectangle, Pen, object> glyph)
        {
            Color fore = RcComboDraw.Background(combo, e);
            if (!RcComboDraw.HasItem(combo, e))
                return;
            object value = combo.Items[e.Index];
            Rectangle r = RcComboDraw.Glyph(e.Bounds, glyphWidth);
            SmoothingMode old = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(fore))
                glyph(e.Graphics, r, pen, value);
            e.Graphics.SmoothingMode = old;
            RcComboDraw.Text(e.Graphics, RcComboDraw.Words(value), e.Font, e.Bounds, r.Right + 6, fore);
        }
    }

    public class RcArrowTypeComboBox : ComboBox
    {
        public RcArrowTypeComboBox()
        {
            RcEnumCombo.Fill<ArrowType>(this);
        }

        public void SelectArrowType(ArrowType arrowType)
        {
            RcEnumCombo.Select(this, arrowType);
        }

        /// <summary>The picked arrow type, Undef when none.</summary>
        public ArrowType GetSelectedArrowType()
        {
            return SelectedItem is ArrowType type ? type : ArrowType.Undef;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            RcEnumCombo.Draw(this, e, 36, DrawArrow);
            base.OnDrawItem(e);
        }

        /// <summary>A line with the arrow at its left end.</summary>
        private static void DrawArrow(Graphics g, Rectangle r, Pen pen, object value)
        {
            int y = r.Y + r.Height / 2, tip = r.X + 1;
            int len = Math.Max(4, Math.Min(10, r.Height)), half = Math.Max(2, len / 3);
            var head = new[] { new Point(tip, y), new Point(tip + len, y - half), new Point(tip + len, y + half) };
            g.DrawLine(pen, tip, y, r.Right, y);
            switch ((ArrowType)value)
            {
                case ArrowType.OpenArrow:
                    g.DrawLine(pen, head[0], head[1]);
                    g.DrawLine(pen, head[0], head[2]);
                    break;
                case ArrowType.ClosedArrow:
                    g.FillPolygon(SystemBrushes.Window, head);
                    g.DrawPolygon(pen, head);
                    break;
                case ArrowType.FilledArrow:
                    using (var brush = new SolidBrush(pen.Color))
                        g.FillPolygon(brush, head);
                    break;
                case ArrowType.Dot:
                    using (var brush = new SolidBrush(pen.Color))
                        g.FillEllipse(brush, tip, y - half, 2 * half, 2 * half);
                    break;
                case ArrowType.Slash:
                    g.DrawLine(pen, tip + 1, y + half + 1, tip + 2 * half + 1, y - half - 1);
                    break;
            }
        }
    }

    public class RcPointMarkerTypeComboBox : ComboBox
    {
        public RcPointMarkerTypeComboBox()
        {
            RcEnumCombo.Fill<PointMarkerType>(this);
        }

        public void SelectPointMarkerType(PointMarkerType markerType)
        {
            RcEnumCombo.Select(this, markerType);
        }

        /// <summary>The picked marker type, Undef when none.</summary>
        public PointMarkerType GetSelectedPointMarkerType()
        {
            return SelectedItem is PointMarkerType type ? type : PointMarkerType.Undef;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            RcEnumCombo.Draw(this, e, 16, DrawMarker);
            base.OnDrawItem(e);
        }

        private static void DrawMarker(Graphics g, Rectangle r, Pen pen, object value)
        {
            int s = Math.Min(r.Width, r.Height) - 2;
            var m = new Rectangle(r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s);
            int cx = m.X + s / 2, cy = m.Y + s / 2;
            switch ((PointMarkerType)value)
            {
                case PointMarkerType.Dot:
                    using (var brush = new SolidBrush(pen.Color))
                        g.FillEllipse(brush, cx - 2, cy - 2, 5, 5);
                    break;
                case PointMarkerType.Cross:
                    g.DrawLine(pen, m.Left, m.Top, m.Right, m.Bottom);
                    g.DrawLine(pen, m.Left, m.Bottom, m.Right, m.Top);
                    break;
                case PointMarkerType.Plus:
                    g.DrawLine(pen, cx, m.Top, cx, m.Bottom);
                    g.DrawLine(pen, m.Left, cy, m.Right, cy);
                    break;
                case PointMarkerType.Circle:
                    g.DrawEllipse(pen, m);
                    break;
                case PointMarkerType.Square:
                    g.DrawRectangle(pen, m);
                    break;
                case PointMarkerType.Triangle:
                    g.DrawPolygon(pen, new[] { new Point(cx, m.Top), new Point(m.Right, m.Bottom), new Point(m.Left, m.Bottom) });
                    break;
            }
        }
    }

    public class RcAlignmentComboBox : ComboBox
    {
        public RcAlignmentComboBox()
        {
            RcEnumCombo.Fill<Alignment>(this);
        }

        public void SelectAlignmentType(Alignment alignment)
        {
            RcEnumCombo.Select(this, alignment);
        }

        /// <summary>The picked alignment, (Alignment)(-1) when none.</summary>
        public Alignment GetSelectedAlignmentType()
        {
            return SelectedItem is Alignment alignment ? alignment : (Alignment)(-1);
        }

        /// <summary>
        /// The anchor that keeps a text box in place when its alignment changes. The box is width x
        /// height (y up), rotated by angle degrees counter-clockwise about its anchor; an alignment's
        /// anchor lies at x = 0, w/2, w (left, center, right) and y = h, h/2, 0 (top, middle, bottom).
        /// </summary>
        public static Point2d GetAdjustAlignmentPoint(GeometryCalculator geometry, Point2d oldPoint, double width,
            double height, double angle, Alignment oldAlignment, Alignment newAlignment)
        {
            if (oldAlignment < 0 || newAlignment < 0)
                return oldPoint;
            Point2d from = AnchorOf(oldAlignment, width, height), to = AnchorOf(newAlignment, width, height);
            Point2d move = geometry.RotatePoint(new Point2d(to.X - from.X, to.Y - from.Y), angle);
            return new Point2d(oldPoint.X + move.X, oldPoint.Y + move.Y);
        }

        private static Point2d AnchorOf(Alignment alignment, double width, double height)
        {
            int row = (int)alignment / 3, column = (int)alignment % 3;
            return new Point2d(column * width / 2, height - row * height / 2);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            RcEnumCombo.Draw(this, e, 22, DrawAlignment);
            base.OnDrawItem(e);
        }

        /// <summary>A text box frame with a dot at the anchor.</summary>
        private static void DrawAlignment(Graphics g, Rectangle r, Pen pen, object value)
        {
            int h = Math.Max(6, r.Height - 4);
            var box = new Rectangle(r.X + 2, r.Y + (r.Height - h) / 2, r.Width - 4, h);
            g.DrawRectangle(pen, box);
            int row = (int)value / 3, column = (int)value % 3;
            int x = box.X + column * box.Width / 2, y = box.Y + row * box.Height / 2;
            using (var brush = new SolidBrush(Color.Red))
                g.FillEllipse(brush, x - 2, y - 2, 5, 5);
        }
    }

    /// <summary>The document's drawings: an icon (paper or drawing) and the name.</summary>
    public class RcDrawingComboBox : ComboBox
    {
        private Application app;
        private bool showIcon = true;

        public RcDrawingComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool ShowIconInTextBox
        {
            get { return showIcon; }
            set
            {
                showIcon = value;
                Invalidate();
            }
        }

        /// <summary>From now on the combo follows the active document and selects the drawing of an activated view.</summary>
        public void SetApplication(Application app)
        {
            Detach();
            this.app = app;
            if (app == null)
                return;
            app.DocumentActivated += App_DocumentActivated;
            app.TabViewActivated += App_TabViewActivated;
        }

        /// <summary>The document's drawings (a null document clears), selecting its current drawing.</summary>
        public void UpdateComboBoxItems(Document doc)
        {
            BeginUpdate();
            Items.Clear();
            if (doc != null)
                foreach (Drawing drawing in doc.Drawings)
                    Items.Add(drawing);
            EndUpdate();
            SelectedIndex = doc == null ? -1 : Items.IndexOf(doc.CurrentDrawing);
        }

        public Drawing GetSelectedDrawing()
        {
            return SelectedItem as Drawing;
        }

        private void App_DocumentActivated(object sender, DocumentEventArgs e)
        {
            UpdateComboBoxItems(e.Document);
        }

        private void App_TabViewActivated(object sender, TabViewEventArgs e)
        {
            if (e.TabView is DrawingView view && Items.Contains(view.Drawing) && SelectedItem != view.Drawing)
                SelectedIndex = Items.IndexOf(view.Drawing);
        }

        private void Detach()
        {
            if (app == null)
                return;
            app.DocumentActivated -= App_DocumentActivated;
            app.TabViewActivated -= App_TabViewActivated;
            app = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Detach();
            base.Dispose(disposing);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color fore = RcComboDraw.Background(this, e);
            if (RcComboDraw.HasItem(this, e))
            {
                var drawing = (Drawing)Items[e.Index];
                int left = e.Bounds.X + 3;
                if (showIcon || !RcComboDraw.IsEdit(e))
                {
                    Rectangle icon = RcComboDraw.Glyph(e.Bounds, Math.Max(8, e.Bounds.Height - 5));
                    if (drawing is Paper)
                        RcIconImageList.DrawPaper(e.Graphics, icon, Color.DimGray, false);
                    else
                        RcIconImageList.DrawDrawing(e.Graphics, icon, Color.DimGray);
                    left = icon.Right + 5;
                }
                RcComboDraw.Text(e.Graphics, drawing.Name, e.Font, e.Bounds, left, fore);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>The layouts of every paper of the document, "paper - layout" when AddPaperName.</summary>
    public class RcDrawingLayoutComboBox : ComboBox
    {
        private sealed class Entry
        {
            internal Layout Layout;
            internal string Text;

            public override string ToString()
            {
                return Text;
            }
        }

        private Application app;
        private Document doc;
        private bool addPaperName;
        private bool showIcon = true;

        public RcDrawingLayoutComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool AddPaperName
        {
            get { return addPaperName; }
            set
            {
                if (addPaperName == value)
                    return;
                addPaperName = value;
                if (doc != null)
                    Fill(doc, GetSelectedDrawingLayout());
            }
        }

        public bool ShowIconInTextBox
        {
            get { return showIcon; }
            set
            {
                showIcon = value;
                Invalidate();
            }
        }

        /// <summary>From now on the combo follows the active document and its current layout.</summary>
        public void SetApplication(Application app)
        {
            Detach();
            this.app = app;
            if (app == null)
                return;
            app.DocumentActivated += App_DocumentActivated;
            app.TabViewActivated += App_TabViewActivated;
        }

        /// <summary>The layouts of the document's papers (a null document clears), selecting its current layout.</summary>
        public void UpdateComboBoxItems(Document doc)
        {
            Fill(doc, doc?.CurrentLayout);
        }

        public Layout GetSelectedDrawingLayout()
        {
            return (SelectedItem as Entry)?.Layout;
        }

        private void Fill(Document doc, Layout select)
        {
            this.doc = doc;
            int index = -1;
            BeginUpdate();
            Items.Clear();
            if (doc != null)
            {
                foreach (Layout layout in doc.Drawings.OfType<Paper>().SelectMany(p => p.Layouts))
                {
                    int i = Items.Add(new Entry { Layout = layout, Text = addPaperName ? layout.Paper.Name + " - " + layout.Name : layout.Name });
                    if (layout == select)
                        index = i;
                }
            }
            EndUpdate();
            SelectedIndex = index;
        }

        private void App_DocumentActivated(object sender, DocumentEventArgs e)
        {
            UpdateComboBoxItems(e.Document);
        }

        private void App_TabViewActivated(object sender, TabViewEventArgs e)
        {
            if (doc != null && doc == app.ActiveDocument && GetSelectedDrawingLayout() != doc.CurrentLayout)
                UpdateComboBoxItems(doc);
        }

        private void Detach()
        {
            if (app == null)
                return;
            app.DocumentActivated -= App_DocumentActivated;
            app.TabViewActivated -= App_TabViewActivated;
            app = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Detach();
            base.Dispose(disposing);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color fore = RcComboDraw.Background(this, e);
            if (RcComboDraw.HasItem(this, e))
            {
                var entry = (Entry)Items[e.Index];
                int left = e.Bounds.X + 3;
                if (showIcon || !RcComboDraw.IsEdit(e))
                {
                    Rectangle icon = RcComboDraw.Glyph(e.Bounds, Math.Max(8, e.Bounds.Height - 5));
                    RcIconImageList.DrawPaper(e.Graphics, icon, Color.DimGray, true);
                    left = icon.Right + 5;
                }
                RcComboDraw.Text(e.Graphics, entry.Text, e.Font, e.Bounds, left, fore);
            }
            base.OnDrawItem(e);
        }
    }
}
