// Stand-in for the CAD host's UI controls: the layer tree combo box and the layer tree view.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    public class RcLayerTreeComboBox : ComboBox
    {
        public delegate void SelectedLayerChangedEventHandler<T>(object sender, T e);

        public class SelectedLayerChangedEventArgs : EventArgs
        {
            public SelectedLayerChangedEventArgs(Layer layer) { Layer = layer; }
            public Layer Layer { get; }
        }

        public event SelectedLayerChangedEventHandler<SelectedLayerChangedEventArgs> SelectedLayerChanged;

        public bool AutoSelectCurrentLayer { get; set; }
        public bool ComboBoxDropDownListStyle { get; set; }
        public bool SelectedOnlyLayer { get; set; }
        public bool ShowIconInTextBox { get; set; }
        public bool WithLayer { get; set; }
        public bool WithRootLayerGroup { get; set; }
        public void SetApplication(Application app) { }
        public void SetSelectedLayer(int id) { SelectedLayerChanged?.Invoke(this, new SelectedLayerChangedEventArgs(null)); }
        public Layer GetSelectedLayer() { return null; }
    }

    public class RcLayerTreeView : TreeView
    {
        public enum RcLayerTreeViewHitTestLocations { CurrentIcon, StateIcon, Label, Other }

        public class RcLayerTreeViewHitTestInfo
        {
            public RcLayerTreeViewHitTestInfo(TreeNode node, RcLayerTreeViewHitTestLocations location)
            {
                Node = node;
                Location = location;
            }

            public TreeNode Node { get; }
            public RcLayerTreeViewHitTestLocations Location { get; }
        }

        public bool AutoExpandSelectedLayerGroup { get; set; }
        public bool AutoSelectAddOrOrderChangLayer { get; set; }
        public bool AutoSelectCurrentLayer { get; set; }
        public bool HighlightLayerGroupInHotTracking { get; set; }
        public bool HighlightSelectedNode { get; set; }
        public bool HighlightWithoutFocus { get; set; }
        public bool WithLayer { get; set; }
        public bool WithRootLayerGroup { get; set; }
        public void SetApplication(Application app) { }
        public void UpdateLayerTree(Document doc, bool keepState) { }
        public RcLayerTreeViewHitTestInfo RcHitTest(Point p) { return null; }
        public Layer GetSelectedLayer() { return null; }
    }
}
