/*
 * Checks how the docking panel tracks the host. It covers which shapes are selected and whether a
 * document is active, and how a floating panel is sized under the display-font settings. It also
 * shows how a burst of shape changes folds into one posted message, and how layer-table events
 * reach the layer list and the current-layer combos. A message filter counts that posted message
 * by its id while Host.Pump runs the message loop.
 */
using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.UI.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RCAddInControlsSampleCS.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Id of the message counted after shape changes; the filter below matches this value and
        /// nothing else.
        /// </summary>
        private const int WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED = 0x8000 + 10;

        [Fact]
        public void J4_PanelFollowsSelectionAndDocument()
        {
            using (var host = new Host())
            {
                var group = host.Get<GroupBox>("generalShapeSettingsGroupBox");
                var color = host.Get<RcColorComboBox>("rcColorComboBox");
                Assert.Equal("Default basic shape settings", group.Text);

                // Shapes 0 and 3 put color 3 in the combo, while shapes 0 and 2 give -1, the value
                // the combo reports for that mixed pair.
                host.Select(host.Shape<BasicShape>(0), host.Shape<BasicShape>(3));
                Assert.Equal("Selected basic shapes", group.Text);
                Assert.Equal(3, color.GetSelectedColorNumber());

                host.Select(host.Shape<BasicShape>(0), host.Shape<BasicShape>(2));
                Assert.Equal(-1, color.GetSelectedColorNumber());

                // With no active document, both settings groups are disabled.
                host.App.ActivateDocument(null);
                Assert.False(group.Enabled);
                Assert.False(host.Get<GroupBox>("hatchSettingsGroupBox").Enabled);
            }
        }

        [Fact]
        public void J14_FloatingBarIsSizedToTabControl_DisplayFontGiven_DockedBarLeftAlone()
        {
            using (var host = new Host())
            {
                host.Get<CheckBox>("showLayerInComboBoxCheckBox").Checked = false;
                var list = host.Get<ListBox>("layerListBox");
                var tabControl = host.Get<TabControl>("rcControlsTabControl");
                // The size reaching from the panel's origin to the tab control's right and bottom
                // edges; a floating panel is expected to match it.
                Func<Size> tabs = () => new Size(tabControl.Right, tabControl.Bottom);
                host.Bar.Floating = true;
                Host.Pump();
                Assert.Equal(tabs(), host.Panel.Size);

                // The form is resized by hand first. The next assert can then show that turning on
                // the display font alone neither resizes the panel nor changes its font while
                // UseDisplayFont is off.
                host.Panel.FindForm().ClientSize = new Size(300, 300);
                float fontSize = host.Panel.Font.Size;
                int itemHeight = list.ItemHeight;
                host.App.Settings.ChangeDisplayFont = true;
                Assert.NotEqual(tabs(), host.Panel.Size);
                Assert.Equal(fontSize, host.Panel.Font.Size);

                // Only once UseDisplayFont is on does the ratio of 1.5 enlarge the font and the
                // list's item height, and the floating panel is again sized to the tab control.
                host.App.AddInManager.UseDisplayFont = true;
                host.App.Settings.DisplayFontRatio = 1.5;
                Assert.True(host.Panel.Font.Size > fontSize);
                Assert.True(list.ItemHeight > itemHeight);
                Assert.Equal(tabs(), host.Panel.Size);

                // Once docked, a font name change leaves the panel's size alone, and the panel
                // stays in the main window.
                host.Bar.Floating = false;
                Size docked = host.Panel.Size;
                host.App.Settings.DisplayFontName = "Serif";
                Assert.Equal(docked, host.Panel.Size);
                Assert.Same(host.App.MainWindow, host.Panel.FindForm());
            }
        }

        [Fact]
        public void J15_BurstOfShapeChangesRebuildsPanelOnce()
        {
            using (var host = new Host())
            {
                var color = host.Get<RcColorComboBox>("rcColorComboBox");
                BasicShape first = host.Shape<BasicShape>(0), second = host.Shape<BasicShape>(1);
                host.Select(first, second);
                var counter = new MessageCounter();
                System.Windows.Forms.Application.AddMessageFilter(counter);
                try
                {
                    // Three property changes in a row; the combo still reads -1 right after them,
                    // so the panel only updates when the posted message is handled.
                    first.ColorNumber = 7;
                    second.ColorNumber = 7;
                    first.LinewidthNumber = 5;
                    Assert.Equal(-1, color.GetSelectedColorNumber());

                    // Pumping handles the whole burst: exactly one message is counted and the
                    // combo now shows 7 for both shapes. The second burst below adds exactly one
                    // more.
                    Host.Pump();
                    Assert.Equal(1, counter.Count);
                    Assert.Equal(7, color.GetSelectedColorNumber());

                    first.ColorNumber = 8;
                    second.ColorNumber = 8;
                    Host.Pump();
                    Assert.Equal(2, counter.Count);
                    Assert.Equal(8, color.GetSelectedColorNumber());
                }
                finally
                {
                    // Removed in finally so that a failing assert does not leave the filter on
                    // this thread's message loop.
                    System.Windows.Forms.Application.RemoveMessageFilter(counter);
                }
            }
        }

        private sealed class MessageCounter : IMessageFilter
        {
            public int Count;

            /// <summary>
            /// Returns false so that the message still reaches its window; the filter only counts.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED)
                    Count++;
                return false;
            }
        }

        [Fact]
        public void J16_LayerEventsUpdateListAndCombos()
        {
            using (var host = new Host())
            {
                host.Get<CheckBox>("showLayerInComboBoxCheckBox").Checked = false;
                var list = host.Get<ListBox>("layerListBox");
                var tree = host.Get<RcLayerTreeComboBox>("rcLayerTreeComboBox");
                Layer root = host.Doc.LayerTable.RootLayerGroup;
                // At the start, the tree combo selects the root group and the list holds the
                // root's children, in order.
                Assert.Same(root, tree.GetSelectedLayer());
                Assert.Equal(root.ChildLayers, list.Items.Cast<Layer>());

                Layer added = host.Doc.LayerTable.AddLayer(root, "New");
                Assert.Contains(added, list.Items.Cast<Layer>());

                list.SelectedItem = host.Layer("Walls");
                // After New moves to index 0, it is first in the list and has also become the
                // list's selection, replacing Walls, which was selected just before.
                host.Doc.LayerTable.MoveLayer(added, 0);
                Assert.Same(added, list.Items[0]);
                Assert.Same(added, list.SelectedItem);

                host.Doc.LayerTable.DeleteLayer(added);
                Assert.DoesNotContain(added, list.Items.Cast<Layer>());

                // Changing the current layer's color updates the current-layer combo to 6. Then,
                // with shapes 0 and 3 selected, switching the current layer to Walls gives that
                // combo 2. The shape combos meanwhile keep the selection's color 3 and line type
                // 1.
                host.Doc.LayerTable.CurrentLayer.Color = host.Doc.Colors.GetColorByNumber(6);
                Assert.Equal(6, host.Get<RcColorComboBox>("rcCurrentLayerColorComboBox").GetSelectedColorNumber());
                host.Select(host.Shape<BasicShape>(0), host.Shape<BasicShape>(3));
                host.Doc.LayerTable.CurrentLayer = host.Layer("Walls");
                Assert.Equal(2, host.Get<RcColorComboBox>("rcCurrentLayerColorComboBox").GetSelectedColorNumber());
                Assert.Equal(3, host.Get<RcColorComboBox>("rcColorComboBox").GetSelectedColorNumber());
                Assert.Equal(1, host.Get<RcLineTypeComboBox>("rcLineTypeComboBox").GetSelectedLineTypeNumber());
            }
        }
    }
}
