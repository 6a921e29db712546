// Stand-in for the CAD host's UI controls: the icon list. All icons are plain placeholder glyphs
// drawn with GDI+ (lines, rectangles, ellipses); there are no image files. The static glyph
// helpers are shared with the other stand-in controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    public class RcIconImageList
    {
        public enum ButtonIconImageType { ExpandAll, ParentLayerGroup }

        private double scale = 1.0;

        /// <summary>The size of one layer state icon at scale 1.</summary>
        public Size LayerStateImageListDefaultSize => new Size(16, 16);

        public void UpdateLayerStateImageWideListSizeScale(double scale)
        {
            if (scale > 0)
                this.scale = scale;
        }

        /// <summary>Two icons side by side (current-layer icon and state icon), scaled.</summary>
        public Size LayerStateImageWideSize()
        {
            int size = Math.Max(1, (int)Math.Round(16 * scale));
            return new Size(2 * size, size);
        }

        public void DrawButtonImage(Graphics g, Rectangle rect, ButtonIconImageType type)
        {
            if (rect.Width <= 2 || rect.Height <= 2)
                return;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int s = Math.Min(rect.Width, rect.Height);
            var r = new Rectangle(rect.X + (rect.Width - s) / 2, rect.Y + (rect.Height - s) / 2, s, s);
            using (var pen = new Pen(SystemColors.ControlText, Math.Max(1f, s / 12f)))
            {
                if (type == ButtonIconImageType.ExpandAll)
                {
                    // a small tree: three rows, each one level deeper, joined by a vertical line
                    int box = Math.Max(2, s / 5);
                    for (int i = 0; i < 3; i++)
                    {
                        int x = r.X + i * s / 4, y = r.Y + i * s / 3 + 1;
                        g.DrawRectangle(pen, x, y, box, box);
                        g.DrawLine(pen, x + box + 2, y + box / 2, r.Right - 1, y + box / 2);
                        if (i > 0)
                            g.DrawLine(pen, x - s / 4 + box / 2, y - s / 3 + box, x - s / 4 + box / 2, y + box / 2);
                    }
                }
                else
                {
                    // a folder with an arrow pointing up
                    DrawFolder(g, new Rectangle(r.X, r.Y + s / 3, s - 1, s * 2 / 3 - 1), SystemColors.ControlText, Color.Empty);
                    int cx = r.X + s / 2;
                    g.DrawLine(pen, cx, r.Y, cx, r.Y + s * 2 / 3);
                    g.DrawLine(pen, cx, r.Y, cx - s / 5, r.Y + s / 5);
                    g.DrawLine(pen, cx, r.Y, cx + s / 5, r.Y + s / 5);
                }
            }
            g.SmoothingMode = old;
        }

        /// <summary>
        /// A group: one group glyph over the area. A layer: the current-layer glyph in the left half
        /// (filled for the current layer) and the state glyph (hidden, edit, read-only, invalid) in
        /// the right half.
        /// </summary>
        public void DrawLayerStateImage(Graphics g, int x, int y, int width, int height, Layer layer, bool drawCurrent, bool drawState)
        {
            if (layer == null || width <= 0 || height <= 0)
                return;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (layer.IsGroup)
            {
                int w = Math.Min(width, height * 3 / 2);
                DrawFolder(g, new Rectangle(x + (width - w) / 2, y + height / 8, w - 1, height - height / 4 - 1),
                    Color.FromArgb(150, 110, 20), Color.FromArgb(250, 215, 110));
            }
            else
            {
                int half = width / 2;
                if (drawCurrent)
                    DrawCurrentGlyph(g, Square(x, y, half, height), layer.IsCurrent);
                if (drawState)
                    DrawStateGlyph(g, Square(x + half, y, width - half, height), layer);
            }
            g.SmoothingMode = old;
        }

        private static Rectangle Square(int x, int y, int width, int height)
        {
            int s = Math.Max(4, Math.Min(width, height) - Math.Max(2, Math.Min(width, height) / 5));
            return new Rectangle(x + (width - s) / 2, y + (height - s) / 2, s, s);
        }

        private static void DrawCurrentGlyph(Graphics g, Rectangle r, bool current)
        {
            if (current)
            {
                g.FillEllipse(Brushes.ForestGreen, r);
                g.DrawEllipse(Pens.DarkGreen, r);
                g.FillEllipse(Brushes.White, Rectangle.Inflate(r, -r.Width * 3 / 8, -r.Height * 3 / 8));
            }
            else
            {
                g.DrawEllipse(Pens.Gray, r);
            }
        }

        private static void DrawStateGlyph(Graphics g, Rectangle r, Layer layer)
        {
            float w = Math.Max(1f, r.Width / 7f);
            if (layer.Hide)
            {
                // a closed eye: an ellipse crossed out
                using (var pen = new Pen(Color.Gray, w))
                {
                    g.DrawEllipse(pen, r.X, r.Y + r.Height / 4, r.Width, r.Height / 2);
                    g.DrawLine(pen, r.X, r.Bottom, r.Right, r.Y);
                }
            }
            else if (layer.State == ShapeState.Edit)
            {
                // a pencil: a thick diagonal with a point
                using (var pen = new Pen(Color.RoyalBlue, w * 1.6f))
                    g.DrawLine(pen, r.X + r.Width / 4, r.Bottom - r.Height / 4, r.Right, r.Y);
                g.FillPolygon(Brushes.Black, new[] { new Point(r.X, r.Bottom), new Point(r.X + r.Width / 3, r.Bottom - r.Height / 8),
                    new Point(r.X + r.Width / 8, r.Bottom - r.Height / 3) });
            }
            else if (layer.State == ShapeState.ReadOnly)
            {
                // a lock: a body and a shackle
                var body = new Rectangle(r.X + r.Width / 8, r.Y + r.Height / 2, r.Width * 3 / 4, r.Height / 2);
                g.FillRectangle(Brushes.DarkOrange, body);
                using (var pen = new Pen(Color.DarkOrange, w))
                    g.DrawArc(pen, r.X + r.Width / 4, r.Y + 1, r.Width / 2, r.Height * 2 / 3, 180, 180);
            }
            else
            {
                // invalid: a red cross in a circle
                using (var pen = new Pen(Color.Firebrick, w))
                {
                    g.DrawEllipse(pen, r);
                    Rectangle c = Rectangle.Inflate(r, -r.Width / 4, -r.Height / 4);
                    g.DrawLine(pen, c.Left, c.Top, c.Right, c.Bottom);
                    g.DrawLine(pen, c.Left, c.Bottom, c.Right, c.Top);
                }
            }
        }

        /// <summary>A folder: the group glyph.</summary>
        internal static void DrawFolder(Graphics g, Rectangle r, Color line, Color fill)
        {
            int tab = Math.Max(2, r.Height / 4);
            var points = new[] { new Point(r.X, r.Y), new Point(r.X + r.Width * 2 / 5, r.Y), new Point(r.X + r.Width / 2, r.Y + tab),
                new Point(r.Right, r.Y + tab), new Point(r.Right, r.Bottom), new Point(r.X, r.Bottom) };
            if (!fill.IsEmpty)
                using (var brush = new SolidBrush(fill))
                    g.FillPolygon(brush, points);
            using (var pen = new Pen(line))
                g.DrawPolygon(pen, points);
        }

        /// <summary>A sheet with lines: the layer glyph.</summary>
        internal static void DrawSheet(Graphics g, Rectangle r, Color line)
        {
            g.FillRectangle(Brushes.White, r);
            using (var pen = new Pen(line))
            {
                g.DrawRectangle(pen, r);
                for (int y = r.Y + r.Height / 3; y < r.Bottom - 1; y += Math.Max(2, r.Height / 3))
                    g.DrawLine(pen, r.X + 2, y, r.Right - 2, y);
            }
        }

        /// <summary>A paper: a page with a frame inside, for papers and their layouts.</summary>
        internal static void DrawPaper(Graphics g, Rectangle r, Color line, bool layout)
        {
            g.FillRectangle(Brushes.White, r);
            using (var pen = new Pen(line))
            {
                g.DrawRectangle(pen, r);
                Rectangle inner = Rectangle.Inflate(r, -Math.Max(1, r.Width / 5), -Math.Max(1, r.Height / 5));
                if (layout)
                    g.FillRectangle(Brushes.LightSteelBlue, inner);
                g.DrawRectangle(pen, inner);
            }
        }

        /// <summary>A drawing: a page with a line and a circle on it.</summary>
        internal static void DrawDrawing(Graphics g, Rectangle r, Color line)
        {
            g.FillRectangle(Brushes.White, r);
            using (var pen = new Pen(line))
            {
                g.DrawRectangle(pen, r);
                g.DrawLine(pen, r.X + 2, r.Bottom - 2, r.Right - 2, r.Y + 2);
                g.DrawEllipse(pen, r.X + r.Width / 2, r.Y + r.Height / 2, r.Width / 3, r.Height / 3);
            }
        }
    }
}
