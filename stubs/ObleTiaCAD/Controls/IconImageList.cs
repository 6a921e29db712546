// Stand-in for the CAD host's UI controls: the icon list, plain placeholder glyphs drawn with GDI+.
using System;
using System.Drawing;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    public class RcIconImageList
    {
        public enum ButtonIconImageType { ExpandAll, ParentLayerGroup }

        private double scale = 1.0;

        public Size LayerStateImageListDefaultSize => new Size(16, 16);

        public void UpdateLayerStateImageWideListSizeScale(double scale) { this.scale = scale; }

        public Size LayerStateImageWideSize()
        {
            int size = (int)Math.Round(16 * scale);
            return new Size(2 * size, size);
        }

        public void DrawButtonImage(Graphics g, Rectangle rect, ButtonIconImageType type) { }

        public void DrawLayerStateImage(Graphics g, int x, int y, int width, int height, Layer layer, bool drawCurrent, bool drawState) { }
    }
}
