// Stand-in for the CAD host's UI controls: the "same as layer" radio button and the color cells.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    public class RcLayerColorRadioButton : RadioButton
    {
        public void SetApplication(Application app) { }
        public void SetColor(ColorItem color) { }
        public void UpdateColors(ColorItemCollection colors) { }
    }

    public class RcStandardColorCellsControl : Control
    {
        public enum CellRowCount { Normal, One, Four }
        public delegate void ColorCellCheckedChangedEventHandler<T>(object sender, T e);
        public class CellEventArgs : EventArgs { public bool check; public int number; }
        public event ColorCellCheckedChangedEventHandler<CellEventArgs> ColorCellCheckedChanged;
        public CellRowCount cellRowCount = CellRowCount.Normal;
        public void SetApplication(Application app) { ColorCellCheckedChanged?.Invoke(this, null); }
        public void UpdateButtonsSize() { }
        public int GetTotalButtonsWidth() { return 0; }
        public bool SetSelectCellColor(ColorItem color) { return false; }
        public void AllNotSelectCell() { }
    }

    public class RcUserColorCellsControl : Control
    {
        public delegate void ColorCellCheckedChangedEventHandler<T>(object sender, T e);
        public class CellEventArgs : EventArgs { public bool check; public int number; }
        public event ColorCellCheckedChangedEventHandler<CellEventArgs> ColorCellCheckedChanged;
        public void SetApplication(Application app) { ColorCellCheckedChanged?.Invoke(this, null); }
        public void UpdateColors(ColorItemCollection colors) { }
        public void UpdateButtonsSize() { }
        public int GetTotalButtonsWidth() { return 0; }
        public bool SetSelectCellColor(ColorItem color) { return false; }
        public void AllNotSelectCell() { }
    }
}
