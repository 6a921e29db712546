// Stand-in for the CAD host's UI controls: the layer tree combo box and the layer tree view. Both
// list the layer tree of the active document (depth first from the root layer group) and follow
// its layer events after SetApplication.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObleTia.ObleTiaCAD.UI.Controls
{
    /// <summary>
    /// The layer tree in a combo, indented by depth, with a group or layer icon. SelectedLayerChanged
    /// is raised only by SetSelectedLayer and by a user's pick, and only when the selection changes;
    /// refills and the automatic selection of the current layer change it silently.
    /// </summary>
    public class RcLayerTreeComboBox : ComboBox
    {
        public delegate void SelectedLayerChangedEventHandler<T>(object sender, T e);

        public class SelectedLayerChangedEventArgs : EventArgs
        {
            internal SelectedLayerChangedEventArgs(Layer layer)
            {
                Layer = layer;
            }

            /// <summary>The selected layer or group, null when nothing is selected.</summary>
            public Layer Layer { get; }
        }

        private sealed class Entry
        {
            internal Layer Layer;
            internal int Depth;

            public override string ToString()
            {
                return Layer.Name;
            }
        }

        private Application app;
        private Document doc;
        private Layer selected;
        private bool updating;
        private bool withLayer = true;
        private bool withRoot;
        private bool showIcon = true;

        public RcLayerTreeComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public event SelectedLayerChangedEventHandler<SelectedLayerChangedEventArgs> SelectedLayerChanged;

        /// <summary>Follow the current layer (or, without layers, its group) when it changes.</summary>
        public bool AutoSelectCurrentLayer { get; set; }

        public bool ComboBoxDropDownListStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList; }
            set { DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>A group cannot be picked; a pick of a group goes back to the previous selection.</summary>
        public bool SelectedOnlyLayer { get; set; }

        public bool ShowIconInTextBox
        {
            get { return showIcon; }
            set
            {
                showIcon = value;
                Invalidate();
            }
        }

        /// <summary>List layers too, or groups only.</summary>
        public bool WithLayer
        {
            get { return withLayer; }
            set
            {
                if (withLayer == value)
                    return;
                withLayer = value;
                Refill(null);
            }
        }

        /// <summary>List the root layer group itself.</summary>
        public bool WithRootLayerGroup
        {
            get { return withRoot; }
            set
            {
                if (withRoot == value)
                    return;
                withRoot = value;
                Refill(null);
            }
        }

        /// <summary>From now on the combo lists the layers of the application's active document.</summary>
        public void SetApplication(Application app)
        {
            Detach();
            this.app = app;
            if (app == null)
                return;
            app.DocumentActivated += App_DocumentActivated;
            app.CurrentLayerChanged += App_CurrentLayerChanged;
            app.LayerAdded += App_LayerAdded;
            app.LayerChanged += App_LayerChanged;
            app.LayerOrderChanged += App_LayerOrderChanged;
            app.LayerDeleting += App_LayerDeleting;
            doc = app.ActiveDocument;
            selected = null;
            Refill(null);
        }

        /// <summary>Selects the layer or group with the ID (one not listed selects nothing); raises SelectedLayerChanged when the selection changes.</summary>
        public void SetSelectedLayer(int id)
        {
            int index = -1;
            for (int i = 0; i < Items.Count; i++)
                if (((Entry)Items[i]).Layer.ID == id)
                    index = i;
            Select(index, true);
        }

        public Layer GetSelectedLayer()
        {
            return (SelectedItem as Entry)?.Layer;
        }

        private void Refill(Layer exclude)
        {
            Layer keep = selected;
            updating = true;
            BeginUpdate();
            Items.Clear();
            if (doc != null)
            {
                Layer root = doc.LayerTable.RootLayerGroup;
                if (withRoot)
                    Add(root, 0, exclude);
                else
                    foreach (Layer child in root.ChildLayers)
                        Add(child, 0, exclude);
            }
            EndUpdate();
            updating = false;
            Select(IndexOf(keep), false);
        }

        private void Add(Layer layer, int depth, Layer exclude)
        {
            if (layer == exclude || (!layer.IsGroup && !withLayer))
                return;
            Items.Add(new Entry { Layer = layer, Depth = depth });
            if (layer.IsGroup)
                foreach (Layer child in layer.ChildLayers)
                    Add(child, depth + 1, exclude);
        }

        private int IndexOf(Layer layer)
        {
            for (int i = 0; layer != null && i < Items.Count; i++)
                if (((Entry)Items[i]).Layer == layer)
                    return i;
            return -1;
        }

        private void Select(int index, bool raise)
        {
            updating = true;
            if (SelectedIndex != index)
                SelectedIndex = index;
            updating = false;
            Layer layer = index < 0 ? null : ((Entry)Items[index]).Layer;
            if (layer == selected)
                return;
            selected = layer;
            if (raise)
                SelectedLayerChanged?.Invoke(this, new SelectedLayerChangedEventArgs(layer));
        }

        private void SelectCurrentLayer()
        {
            Layer current = doc?.LayerTable.CurrentLayer;
            Select(IndexOf(withLayer ? current : current?.ParentLayer), false);
        }

        /// <summary>A user's pick: a group is refused with SelectedOnlyLayer, a change raises SelectedLayerChanged.</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (updating)
                return;
            int index = SelectedIndex;
            if (index >= 0 && SelectedOnlyLayer && ((Entry)Items[index]).Layer.IsGroup)
                index = IndexOf(selected);
            Select(index, true);
        }

        /// <summary>With SelectedOnlyLayer the arrow keys step over the groups.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (SelectedOnlyLayer && !DroppedDown && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                int step = e.KeyCode == Keys.Up ? -1 : 1;
                for (int i = SelectedIndex + step; i >= 0 && i < Items.Count; i += step)
                {
                    if (!((Entry)Items[i]).Layer.IsGroup)
                    {
                        Select(i, true);
                        break;
                    }
                }
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>A drop-down height below two items (the host shows its own popup there) is widened to show the list.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DropDownHeight < ItemHeight * 2)
                DropDownHeight = ItemHeight * MaxDropDownItems + 2;
        }

        private void App_DocumentActivated(object sender, DocumentEventArgs e)
        {
            doc = e.Document;
            selected = null;
            Refill(null);
            if (AutoSelectCurrentLayer)
                SelectCurrentLayer();
        }

        private void App_CurrentLayerChanged(object sender, CurrentLayerChangedEventArgs e)
        {
            Invalidate();
            if (AutoSelectCurrentLayer)
                SelectCurrentLayer();
        }

        private void App_LayerAdded(object sender, LayerEventArgs e)
        {
            Refill(null);
        }

        private void App_LayerChanged(object sender, LayerChangedEventArgs e)
        {
            Refill(null);
        }

        private void App_LayerOrderChanged(object sender, LayerOrderChangedEventArgs e)
        {
            Refill(null);
        }

        private void App_LayerDeleting(object sender, LayerDeletingEventArgs e)
        {
            Refill(e.Layer);
        }

        private void Detach()
        {
            if (app == null)
                return;
            app.DocumentActivated -= App_DocumentActivated;
            app.CurrentLayerChanged -= App_CurrentLayerChanged;
            app.LayerAdded -= App_LayerAdded;
            app.LayerChanged -= App_LayerChanged;
            app.LayerOrderChanged -= App_LayerOrderChanged;
            app.LayerDeleting -= App_LayerDeleting;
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
                Layer layer = entry.Layer;
                bool edit = RcComboDraw.IsEdit(e);
                int left = e.Bounds.X + 3 + (edit ? 0 : entry.Depth * 12);
                if (showIcon || !edit)
                {
                    int size = Math.Max(8, e.Bounds.Height - 5);
                    var icon = new Rectangle(left, e.Bounds.Y + (e.Bounds.Height - size) / 2, size, size - 1);
                    if (layer.IsGroup)
                        RcIconImageList.DrawFolder(e.Graphics, icon, Color.FromArgb(150, 110, 20), Color.FromArgb(250, 215, 110));
                    else
                        RcIconImageList.DrawSheet(e.Graphics, icon, Color.DimGray);
                    left = icon.Right + 5;
                }
                if (layer.Hide && (e.State & DrawItemState.Selected) == 0)
                    fore = Color.Gray;
                if (layer.IsCurrent)
                    using (var bold = new Font(e.Font, FontStyle.Bold))
                        RcComboDraw.Text(e.Graphics, layer.Name, bold, e.Bounds, left, fore);
                else
                    RcComboDraw.Text(e.Graphics, layer.Name, e.Font, e.Bounds, left, fore);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// The layer tree. Each node's Tag is its Layer; a layer node shows a current-layer icon and a
    /// state icon before its name (a group node a group icon). The control draws the node text
    /// itself (OwnerDrawText); the node text starts with spaces that make room for the icons.
    /// </summary>
    public class RcLayerTreeView : TreeView
    {
        public enum RcLayerTreeViewHitTestLocations { CurrentIcon, StateIcon, Label, Other }

        public class RcLayerTreeViewHitTestInfo
        {
            internal RcLayerTreeViewHitTestInfo(TreeNode node, RcLayerTreeViewHitTestLocations location)
            {
                Node = node;
                Location = location;
            }

            public TreeNode Node { get; }
            public RcLayerTreeViewHitTestLocations Location { get; }
        }

        private readonly RcIconImageList icons = new RcIconImageList();
        private Application app;
        private Document doc;
        private Font boldFont;
        private string pad = "";
        private Layer wanted;
        private bool autoExpand;
        private bool withLayer = true;
        private bool withRoot = true;
        private bool highlightSelected = true;
        private bool highlightWithoutFocus;

        public RcLayerTreeView()
        {
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
            UpdateIconSize();
        }

        /// <summary>Expand the groups down to a layer that is selected automatically.</summary>
        public bool AutoExpandSelectedLayerGroup
        {
            get { return autoExpand; }
            set
            {
                autoExpand = value;
                // a layer that was wanted but stood in a collapsed group is shown now
                if (value && wanted != null && FindNode(Nodes, wanted.ID) != null)
                    SelectLayer(wanted);
            }
        }

        /// <summary>Select a layer that is added or moved.</summary>
        public bool AutoSelectAddOrOrderChangLayer { get; set; }

        /// <summary>Select the current layer when it changes.</summary>
        public bool AutoSelectCurrentLayer { get; set; }

        public bool HighlightLayerGroupInHotTracking
        {
            get { return HotTracking; }
            set { HotTracking = value; }
        }

        public bool HighlightSelectedNode
        {
            get { return highlightSelected; }
            set
            {
                highlightSelected = value;
                Invalidate();
            }
        }

        public bool HighlightWithoutFocus
        {
            get { return highlightWithoutFocus; }
            set
            {
                highlightWithoutFocus = value;
                Invalidate();
            }
        }

        public bool WithLayer
        {
            get { return withLayer; }
            set
            {
                if (withLayer == value)
                    return;
                withLayer = value;
                if (doc != null)
                    UpdateLayerTree(doc, true);
            }
        }

        public bool WithRootLayerGroup
        {
            get { return withRoot; }
            set
            {
                if (withRoot == value)
                    return;
                withRoot = value;
                if (doc != null)
                    UpdateLayerTree(doc, true);
            }
        }

        /// <summary>From now on the tree follows the layers of the application's active document.</summary>
        public void SetApplication(Application app)
        {
            Detach();
            this.app = app;
            if (app == null)
                return;
            app.DocumentActivated += App_DocumentActivated;
            app.CurrentLayerChanged += App_CurrentLayerChanged;
            app.LayerAdded += App_LayerAdded;
            app.LayerChanged += App_LayerChanged;
            app.LayerOrderChanged += App_LayerOrderChanged;
            app.LayerDeleting += App_LayerDeleting;
        }

        /// <summary>
        /// Fills the nodes from the document's root layer group (a null document clears). With
        /// keepState (and the same document) the collapsed groups and the selected layer stay;
        /// otherwise every group is expanded and, with AutoSelectCurrentLayer, the current layer is
        /// selected.
        /// </summary>
        public void UpdateLayerTree(Document doc, bool keepState)
        {
            bool keep = keepState && doc == this.doc;
            Rebuild(doc, keep, null);
            if (!keep && AutoSelectCurrentLayer && doc != null)
                SelectLayer(doc.LayerTable.CurrentLayer);
        }

        /// <summary>Which part of a node is at the point: null off the nodes.</summary>
        public RcLayerTreeViewHitTestInfo RcHitTest(Point p)
        {
            TreeNode node = GetNodeAt(p);
            if (node == null)
                return null;
            Rectangle b = node.Bounds;
            var location = RcLayerTreeViewHitTestLocations.Other;
            int iconsRight = b.X + 2 + icons.LayerStateImageWideSize().Width;
            if (p.Y >= b.Top && p.Y < b.Bottom && p.X >= b.X)
            {
                var layer = node.Tag as Layer;
                if (p.X < iconsRight)
                {
                    if (layer != null && !layer.IsGroup)
                        location = p.X < b.X + 2 + icons.LayerStateImageWideSize().Width / 2
                            ? RcLayerTreeViewHitTestLocations.CurrentIcon : RcLayerTreeViewHitTestLocations.StateIcon;
                }
                else if (p.X < b.Right + 4)
                {
                    location = RcLayerTreeViewHitTestLocations.Label;
                }
            }
            return new RcLayerTreeViewHitTestInfo(node, location);
        }

        public Layer GetSelectedLayer()
        {
            return SelectedNode?.Tag as Layer;
        }

        private void Rebuild(Document doc, bool keepState, Layer exclude)
        {
            this.doc = doc;
            var collapsed = new HashSet<int>();
            int selectedID = 0;
            bool hadSelection = false;
            if (keepState)
            {
                CollectCollapsed(Nodes, collapsed);
                if (GetSelectedLayer() != null)
                {
                    selectedID = GetSelectedLayer().ID;
                    hadSelection = true;
                }
            }
            BeginUpdate();
            Nodes.Clear();
            if (doc != null)
            {
                Layer root = doc.LayerTable.RootLayerGroup;
                if (withRoot)
                {
                    TreeNode node = NewNode(root);
                    Nodes.Add(node);
                    AddChildren(node.Nodes, root, exclude);
                }
                else
                {
                    AddChildren(Nodes, root, exclude);
                }
                ExpandAll();
                foreach (int id in collapsed)
                    FindNode(Nodes, id)?.Collapse();
                if (hadSelection)
                    SelectedNode = FindNode(Nodes, selectedID);
            }
            EndUpdate();
        }

        private void AddChildren(TreeNodeCollection nodes, Layer group, Layer exclude)
        {
            foreach (Layer child in group.ChildLayers)
            {
                if (child == exclude || (!child.IsGroup && !withLayer))
                    continue;
                TreeNode node = NewNode(child);
                nodes.Add(node);
                if (child.IsGroup)
                    AddChildren(node.Nodes, child, exclude);
            }
        }

        private TreeNode NewNode(Layer layer)
        {
            var node = new TreeNode(pad + layer.Name) { Tag = layer };
            if (!layer.IsGroup && layer.IsCurrent)
                node.NodeFont = boldFont;
            if (!layer.IsGroup && layer.Hide)
                node.ForeColor = Color.Gray;
            return node;
        }

        private static void CollectCollapsed(TreeNodeCollection nodes, HashSet<int> collapsed)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0 && !node.IsExpanded)
                    collapsed.Add(((Layer)node.Tag).ID);
                CollectCollapsed(node.Nodes, collapsed);
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, int id)
        {
            foreach (TreeNode node in nodes)
            {
                if (((Layer)node.Tag).ID == id)
                    return node;
                TreeNode found = FindNode(node.Nodes, id);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Selects a layer's node. Its collapsed groups are expanded with AutoExpandSelectedLayerGroup;
        /// without, the nearest shown group is selected instead.
        /// </summary>
        private void SelectLayer(Layer layer)
        {
            TreeNode node = layer == null ? null : FindNode(Nodes, layer.ID);
            if (node == null)
                return;
            wanted = layer;
            if (!autoExpand)
            {
                for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                    if (!parent.IsExpanded)
                        node = parent;
            }
            SelectedNode = node;
            if (node.Tag == layer)
                wanted = null;
        }

        private void UpdateIconSize()
        {
            icons.UpdateLayerStateImageWideListSizeScale(Font.Height / 16.0);
            boldFont?.Dispose();
            boldFont = new Font(Font, FontStyle.Bold);
            int need = icons.LayerStateImageWideSize().Width + 6, x = TextRenderer.MeasureText("x", Font).Width;
            pad = "";
            while (TextRenderer.MeasureText(pad + "x", Font).Width - x < need && pad.Length < 40)
                pad += " ";
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateIconSize();
            if (doc != null)
                UpdateLayerTree(doc, true);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var layer = e.Node.Tag as Layer;
            if (layer == null || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            Graphics g = e.Graphics;
            Rectangle b = e.Bounds;
            int x = e.Node.Bounds.X;
            Size iconSize = icons.LayerStateImageWideSize();
            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, x, b.Y, b.Right - x, b.Height);
            icons.DrawLayerStateImage(g, x + 2, b.Y + (b.Height - iconSize.Height) / 2, iconSize.Width, iconSize.Height, layer, true, true);

            var text = new Rectangle(x + 2 + iconSize.Width + 3, b.Y, Math.Max(0, b.Right - x - iconSize.Width - 5), b.Height);
            Color fore = !layer.IsGroup && layer.Hide ? Color.Gray : ForeColor;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            if (selected && highlightSelected)
            {
                if (Focused || highlightWithoutFocus)
                {
                    g.FillRectangle(SystemBrushes.Highlight, text);
                    fore = SystemColors.HighlightText;
                }
                else
                {
                    g.DrawRectangle(SystemPens.ControlDark, text.X, text.Y, text.Width - 1, text.Height - 1);
                }
            }
            Font font = !layer.IsGroup && layer.IsCurrent ? boldFont : Font;
            if (layer.IsGroup && HotTracking && (e.State & TreeNodeStates.Hot) != 0)
                fore = SystemColors.HotTrack;
            TextRenderer.DrawText(g, layer.Name, font, text, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
            base.OnDrawNode(e);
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

        private void App_DocumentActivated(object sender, DocumentEventArgs e)
        {
            UpdateLayerTree(e.Document, false);
        }

        private void App_CurrentLayerChanged(object sender, CurrentLayerChangedEventArgs e)
        {
            Rebuild(app.ActiveDocument, true, null);
            if (AutoSelectCurrentLayer)
                SelectLayer(e.Layer);
        }

        private void App_LayerAdded(object sender, LayerEventArgs e)
        {
            Rebuild(app.ActiveDocument, true, null);
            if (AutoSelectAddOrOrderChangLayer)
                SelectLayer(e.Layer);
        }

        private void App_LayerChanged(object sender, LayerChangedEventArgs e)
        {
            Rebuild(app.ActiveDocument, true, null);
        }

        private void App_LayerOrderChanged(object sender, LayerOrderChangedEventArgs e)
        {
            Rebuild(app.ActiveDocument, true, null);
            if (AutoSelectAddOrOrderChangLayer)
                SelectLayer(e.Layer);
        }

        private void App_LayerDeleting(object sender, LayerDeletingEventArgs e)
        {
            Rebuild(app.ActiveDocument, true, e.Layer);
        }

        private void Detach()
        {
            if (app == null)
                return;
            app.DocumentActivated -= App_DocumentActivated;
            app.CurrentLayerChanged -= App_CurrentLayerChanged;
            app.LayerAdded -= App_LayerAdded;
            app.LayerChanged -= App_LayerChanged;
            app.LayerOrderChanged -= App_LayerOrderChanged;
            app.LayerDeleting -= App_LayerDeleting;
            app = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Detach();
                boldFont?.Dispose();
                boldFont = null;
            }
            base.Dispose(disposing);
        }
    }
}
