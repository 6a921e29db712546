/*
 * Drives the layer list on the current-change tab and the layer tree on the layer tab with
 * synthesized mouse events, then checks the document's layers. Each row is hit through its
 * on-screen rectangle. The list test places points inside or past the icon strip, whose width
 * comes from the panel's private icon list. The tree test scans a row for the pixel that the
 * tree's own hit test assigns to an icon or a label. Results are read back from the layer table,
 * from the tree combo, and from what the property buttons write to standard output.
 */
using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.UI.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RCAddInControlsSampleCS.Tests
{
    public class LayerTests
    {
        [Fact]
        public void J8_LayerList_IconClicks_DoubleClicks_Up_Property()
        {
            using (var host = new Host())
            {
                host.ShowTab("currentChangeTabPage");
                host.Get<CheckBox>("showLayerInComboBoxCheckBox").Checked = false;
                var list = host.Get<ListBox>("layerListBox");
                var combo = host.Get<RcLayerTreeComboBox>("rcLayerTreeComboBox");
                // The icon list is a private field of the panel, so it is read by reflection; its
                // wide size gives the width of the icon strip at the left of each list row.
                var icons = (RcIconImageList)host.Panel.GetType().GetField("rcIconImageList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Panel);
                int iconsWidth = icons.LayerStateImageWideSize().Width;
                // Clicks or double-clicks x pixels from the left of the named layer's row, at its
                // vertical middle; the index is looked up on each call because a double-click
                // below replaces the list's items.
                Action<string, int, string> click = (name, x, method) =>
                {
                    int index = list.Items.Cast<Layer>().ToList().FindIndex(l => l.Name == name);
                    Rectangle item = list.GetItemRectangle(index);
                    Host.Raise(list, method, new MouseEventArgs(MouseButtons.Left, 1, item.X + x, item.Y + item.Height / 2, 0));
                };
                Layer layer0 = host.Layer("0"), locked = host.Layer("Locked"), group = host.Layer("Group A");

                // A quarter of the strip width lands in its left half and three quarters in its
                // right half: with a 32-pixel strip the points are 8 and 24, and width plus 10
                // gives 42, past the icons.
                click("Walls", iconsWidth / 4, "OnMouseClick");
                Assert.Equal("Walls", host.Doc.LayerTable.CurrentLayer.Name);
                // A right-half click toggles the state: Locked goes to Invalid and a second click
                // brings it back to Edit; on the hidden layer 0 it also clears Hide.
                click("Locked", iconsWidth * 3 / 4, "OnMouseClick");
                Assert.Equal(ShapeState.Invalid, locked.State);
                click("Locked", iconsWidth * 3 / 4, "OnMouseClick");
                Assert.Equal(ShapeState.Edit, locked.State);
                layer0.Hide = true;
                click("0", iconsWidth * 3 / 4, "OnMouseClick");
                Assert.False(layer0.Hide);
                Assert.Equal(ShapeState.Edit, layer0.State);

                // Double-clicking a group's name opens it: the tree combo selects the group and
                // the list shows only its children, until the up button returns both to the root
                // group.
                click("Group A", iconsWidth + 10, "OnMouseDoubleClick");
                Assert.Same(group, combo.GetSelectedLayer());
                Assert.Equal(group.ChildLayers, list.Items.Cast<Layer>());
                host.Get<Button>("upOneLevelButton").PerformClick();
                Assert.Same(host.Doc.LayerTable.RootLayerGroup, combo.GetSelectedLayer());

                click("0", iconsWidth + 10, "OnMouseDoubleClick");
                Assert.True(layer0.IsCurrent);
                list.SelectedItem = locked;
                Assert.EndsWith("layer bar: select Locked", Host.Output(() => host.Get<Button>("layerPropertyButton1").PerformClick()).Trim());
            }
        }

        [Fact]
        public void J9_LayerTree_IconClicks_DoubleClick_ExpandAll_AutoExpand_Property_CurrentLayerCombos()
        {
            using (var host = new Host())
            {
                host.ShowTab("layerTabPage");
                var tree = host.Get<RcLayerTreeView>("rcLayerTreeView");
                Func<TreeNodeCollection, string, TreeNode> find = null;
                // find is declared as null first so that the lambda can call itself; it searches
                // depth-first by each node's Tag layer name and returns the first match, or null.
                find = (nodes, name) => nodes.Cast<TreeNode>().Select(n => ((Layer)n.Tag).Name == name ? n : find(n.Nodes, name)).FirstOrDefault(n => n != null);
                Func<string, RcLayerTreeView.RcLayerTreeViewHitTestLocations, MouseEventArgs> at = (name, location) =>
                {
                    Rectangle row = find(tree.Nodes, name).Bounds;
                    // Scans the row from x = 0 and takes the first pixel whose hit-test location
                    // matches; the event uses x + 1 to sit one pixel inside that area. First
                    // throws if no pixel across the tree's width matches.
                    int x = Enumerable.Range(0, tree.Width).First(i => tree.RcHitTest(new Point(i, row.Y + row.Height / 2))?.Location == location);
                    return new MouseEventArgs(MouseButtons.Left, 1, x + 1, row.Y + row.Height / 2, 0);
                };
                Host.Raise(tree, "OnMouseClick", at("Walls", RcLayerTreeView.RcLayerTreeViewHitTestLocations.CurrentIcon));
                Assert.Equal("Walls", host.Doc.LayerTable.CurrentLayer.Name);
                Host.Raise(tree, "OnMouseClick", at("Locked", RcLayerTreeView.RcLayerTreeViewHitTestLocations.StateIcon));
                Assert.Equal(ShapeState.Invalid, host.Layer("Locked").State);

                // The label double-click then makes A-1 the current layer, and that is why the
                // combo picks below are read back from A-1.
                tree.SelectedNode = find(tree.Nodes, "A-1");
                Host.Raise(tree, "OnMouseDoubleClick", at("A-1", RcLayerTreeView.RcLayerTreeViewHitTestLocations.Label));
                Assert.Equal("A-1", host.Doc.LayerTable.CurrentLayer.Name);

                tree.CollapseAll();
                host.Get<Button>("expandAllButton").PerformClick();
                Assert.True(find(tree.Nodes, "Group A").IsExpanded);
                // CheckBox.OnClick flips Checked, and the assert shows that the tree's auto-expand
                // setting follows it.
                Host.Raise(host.Get<CheckBox>("autoExpandCheckBox"), "OnClick", EventArgs.Empty);
                Assert.True(tree.AutoExpandSelectedLayerGroup);

                tree.SelectedNode = find(tree.Nodes, "Walls");
                Assert.EndsWith("layer bar: select Walls", Host.Output(() => host.Get<Button>("layerPropertyButton2").PerformClick()).Trim());

                host.Pick<RcColorComboBox>("rcCurrentLayerColorComboBox", c => c.SelectColor(4));
                host.Pick<RcLineTypeComboBox>("rcCurrentLayerLineTypeComboBox", c => c.SelectLineType(3));
                host.Pick<RcLineWidthComboBox>("rcCurrentLayerLineWidthComboBox", c => c.SelectLineWidth(5));
                Layer current = host.Layer("A-1");
                // Each picked number lands on the matching property of the current layer: color 4,
                // line type 3, line width 5.
                Assert.Equal(new[] { 4, 3, 5 }, new[] { current.Color.Number, current.Linetype.Number, current.Linewidth.Number });
            }
        }
    }
}
