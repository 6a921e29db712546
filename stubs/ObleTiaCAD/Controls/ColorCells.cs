// Stand-in for the CAD host's UI controls: the "same as layer" color radio button and the color
// cells (standard colors 1-16, the document's user colors 17 and up).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    /// <summary>A radio button with a swatch of the layer's color beside its text.</summary>
    public class RcLayerColorRadioButton : RadioButton
    {
        private ColorItem color;

        /// <summary>Nothing to follow: the items come from the document given to UpdateComboBoxItems / UpdateColors.</summary>
        public void SetApplication(Application app)
        {
        }

        /// <summary>The swatch shows the color; null shows none.</summary>
        public void SetColor(ColorItem color)
        {
            this.color = color;
            Invalidate();
        }

        /// <summary>The document's colors; null (no document) clears the swatch.</summary>
        public void UpdateColors(ColorItemCollection colors)
        {
            if (colors == null)
                color = null;
            else if (color != null)
                color = colors.GetColorByNumber(color.Number);
            Invalidate();
        }

        /// <summary>Room for the swatch after the text, when the button sizes itself.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            return new Size(size.Width + Font.Height + 4, size.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Max(6, Math.Min(ClientSize.Height - 4, Font.Height));
            int x = 18 + TextRenderer.MeasureText(Text, Font).Width + 4;
            x = Math.Min(x, ClientSize.Width - size - 2);
            var swatch = new Rectangle(x, (ClientSize.Height - size) / 2, size, size);
            RcComboDraw.Swatch(e.Graphics, swatch, color == null ? Color.Empty : color.Color,
                Enabled ? SystemColors.ControlText : SystemColors.GrayText);
        }
    }

    /// <summary>
    /// Square color cells laid out in rows in the control's size. Clicking a cell (or Space on the
    /// focused one; the arrow keys move the focus) selects it and reports it through
    /// OnCellCheckedChanged: check = false for the cell that was selected, then check = true.
    /// </summary>
    public abstract class RcColorCellsControl : Control
    {
        private readonly List<ColorItem> cells = new List<ColorItem>();
        private int selected = -1;
        private int focusIndex;
        private int cellSize;
        private int columns = 8;
        private Size area;
        private Size shrunk;

        internal RcColorCellsControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            TabStop = true;
        }

        /// <summary>Columns and rows of the grid for a number of cells.</summary>
        private protected abstract Size Grid(int count);

        private protected abstract void OnCellCheckedChanged(bool check, int number);

        /// <summary>
        /// Lays the cells out in the control's current size: square cells, as large as fit. The
        /// control then shrinks to the cells, so that it can be centered by GetTotalButtonsWidth; a
        /// later refill lays the cells out in the size it was given.
        /// </summary>
        public void UpdateButtonsSize()
        {
            if (Size != shrunk)
                area = Size;
            Size grid = Grid(cells.Count);
            columns = Math.Max(1, grid.Width);
            int rows = Math.Max(1, grid.Height);
            cellSize = Math.Max(0, Math.Min(area.Width / columns, area.Height / rows));
            shrunk = new Size(Math.Max(1, GetTotalButtonsWidth()), Math.Max(1, rows * cellSize));
            Size = shrunk;
            Invalidate();
        }

        /// <summary>The width of the cells of one row.</summary>
        public int GetTotalButtonsWidth()
        {
            return Math.Min(columns, cells.Count) * cellSize;
        }

        /// <summary>
        /// Checks the cell with the color's number, reported as a pick is; false (and none
        /// selected) where no cell has it.
        /// </summary>
        public bool SetSelectCellColor(ColorItem color)
        {
            int index = color == null ? -1 : cells.FindIndex(c => c.Number == color.Number);
            if (index >= 0)
                Pick(index);
            else
                SetSelected(-1);
            return index >= 0;
        }

        public void AllNotSelectCell()
        {
            SetSelected(-1);
        }

        private protected void SetCells(IEnumerable<ColorItem> colors)
        {
            int number = selected >= 0 ? cells[selected].Number : -1;
            cells.Clear();
            if (colors != null)
                cells.AddRange(colors);
            selected = cells.FindIndex(c => c.Number == number);
            focusIndex = Math.Max(0, Math.Min(focusIndex, cells.Count - 1));
            UpdateButtonsSize();
        }

        private void SetSelected(int index)
        {
            selected = index;
            if (index >= 0)
                focusIndex = index;
            Invalidate();
        }

        private Rectangle CellBounds(int index)
        {
            return new Rectangle(index % columns * cellSize, index / columns * cellSize, cellSize, cellSize);
        }

        private void Pick(int index)
        {
            if (index < 0 || index >= cells.Count)
                return;
            int old = selected;
            SetSelected(index);
            if (old >= 0 && old != index)
                OnCellCheckedChanged(false, cells[old].Number);
            OnCellCheckedChanged(true, cells[index].Number);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Size != shrunk)
                UpdateButtonsSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (cellSize < 3)
                return;
            for (int i = 0; i < cells.Count; i++)
            {
                Rectangle r = Rectangle.Inflate(CellBounds(i), -2, -2);
                Color color = Enabled ? cells[i].Color : ControlPaint.Light(cells[i].Color, 0.6f);
                using (var brush = new SolidBrush(color))
                    g.FillRectangle(brush, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            if (selected >= 0)
            {
                Rectangle r = Rectangle.Inflate(CellBounds(selected), -1, -1);
                using (var pen = new Pen(Enabled ? SystemColors.ControlText : SystemColors.GrayText, 3))
                    g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
            }
            if (Focused && ShowFocusCues && focusIndex < cells.Count)
                ControlPaint.DrawFocusRectangle(g, CellBounds(focusIndex));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || cellSize <= 0)
                return;
            Focus();
            int column = e.X / cellSize, row = e.Y / cellSize;
            if (column < columns && e.X >= 0 && e.Y >= 0)
                Pick(row * columns + column);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (cells.Count == 0)
                return;
            int move = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1
                : e.KeyCode == Keys.Up ? -columns : e.KeyCode == Keys.Down ? columns : 0;
            if (move != 0)
            {
                int next = focusIndex + move;
                if (next >= 0 && next < cells.Count)
                    focusIndex = next;
                Invalidate();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space)
            {
                Pick(focusIndex);
                e.Handled = true;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
    }

    /// <summary>The 16 standard colors (numbers 1-16).</summary>
    public class RcStandardColorCellsControl : RcColorCellsControl
    {
        /// <summary>Normal: 2 rows of 8; OneRow: 1 row of 16; FourRows: 4 rows of 4.</summary>
        public enum CellRowCount { Normal, OneRow, FourRows }

        public delegate void ColorCellCheckedChangedEventHandler<T>(object sender, T e);

        public class CellEventArgs : EventArgs
        {
            public bool check;
            public int number;
        }

        public CellRowCount cellRowCount = CellRowCount.Normal;

        public event ColorCellCheckedChangedEventHandler<CellEventArgs> ColorCellCheckedChanged;

        /// <summary>The standard colors of the active document, or of a new document's table when none.</summary>
        public void SetApplication(Application app)
        {
            ColorItemCollection colors = app?.ActiveDocument?.Colors ?? new ColorItemCollection();
            SetCells(colors.StandardColors);
        }

        private protected override Size Grid(int count)
        {
            return cellRowCount == CellRowCount.OneRow ? new Size(16, 1)
                : cellRowCount == CellRowCount.FourRows ? new Size(4, 4) : new Size(8, 2);
        }

        private protected override void OnCellCheckedChanged(bool check, int number)
        {
            ColorCellCheckedChanged?.Invoke(this, new CellEventArgs { check = check, number = number });
        }
    }

    /// <summary>The document's user colors (numbers 17 and up), rows of 8.</summary>
    public class RcUserColorCellsControl : RcColorCellsControl
    {
        public delegate void ColorCellCheckedChangedEventHandler<T>(object sender, T e);

        public class CellEventArgs : EventArgs
        {
            public bool check;
            public int number;
        }


        public event ColorCellCheckedChangedEventHandler<CellEventArgs> ColorCellCheckedChanged;

        public void SetApplication(Application app)
        {
            UpdateColors(app?.ActiveDocument?.Colors);
        }

        /// <summary>The cells of the colors' user colors; null (no document) leaves no cells.</summary>
        public void UpdateColors(ColorItemCollection colors)
        {
            SetCells(colors?.UserColors);
        }

        private protected override Size Grid(int count)
        {
            return new Size(8, Math.Max(2, (count + 7) / 8));
        }

        private protected override void OnCellCheckedChanged(bool check, int number)
        {
            ColorCellCheckedChanged?.Invoke(this, new CellEventArgs { check = check, number = number });
        }
    }
}
