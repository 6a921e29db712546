/*
 * Drives the add-in's edit panel through a Host and checks where each change lands. Every test
 * builds its own Host in a using block and selects shapes with Select, where Select with no
 * arguments clears the selection. It then changes a panel control with Pick, Click, Key or a
 * raised mouse event, and asserts on the shapes, on the document's default settings or on the
 * panel's own state. A change is expected to reach the selected shapes of the matching kind that
 * can take it, and to go to the document's defaults when there are none. A settings button then
 * runs an EditChange command or a Settings command, which the tests read from captured console
 * output.
 */
using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.Geometry;
using ObleTia.ObleTiaCAD.UI.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RCAddInControlsSampleCS.Tests
{
    public class EditTests
    {
        [Fact]
        public void J5_ColorLineTypeLineWidth_ToEditableSelectedShapes_OrDefault()
        {
            using (var host = new Host())
            {
                // Shape 3 is the one the edits must skip: the second assert expects it to keep
                // colour 3, line type 1 and line width 2, while shape 0 takes the picked 5, 2 and
                // 3.
                BasicShape editable = host.Shape<BasicShape>(0), readOnly = host.Shape<BasicShape>(3);
                host.Select(editable, readOnly);
                host.Pick<RcColorComboBox>("rcColorComboBox", c => c.SelectColor(5));
                host.Pick<RcLineTypeComboBox>("rcLineTypeComboBox", c => c.SelectLineType(2));
                host.Pick<RcLineWidthComboBox>("rcLineWidthComboBox", c => c.SelectLineWidth(3));
                Assert.Equal(new[] { 5, 2, 3 }, new[] { editable.ColorNumber, editable.LinetypeNumber, editable.LinewidthNumber });
                Assert.Equal(new[] { 3, 1, 2 }, new[] { readOnly.ColorNumber, readOnly.LinetypeNumber, readOnly.LinewidthNumber });

                // With the selection cleared, the combos write to BasicShapeSettings instead. The
                // line type is not picked here, so only colour 4 and width 6 are checked.
                host.Select();
                host.Pick<RcColorComboBox>("rcColorComboBox", c => c.SelectColor(4));
                host.Pick<RcLineWidthComboBox>("rcLineWidthComboBox", c => c.SelectLineWidth(6));
                Assert.Equal(4, host.Doc.BasicShapeSettings.Color.Number);
                Assert.Equal(6, host.Doc.BasicShapeSettings.Linewidth.Number);

                // Unchecking the box is expected to turn the combo's ShowName off directly, with
                // no further pick.
                host.Get<CheckBox>("lineTypeShowNameCheckBox").Checked = false;
                Assert.False(host.Get<RcLineTypeComboBox>("rcLineTypeComboBox").ShowName);
            }
        }

        [Fact]
        public void J6_CurrentDrawingAndLayout()
        {
            using (var host = new Host())
            {
                // The layout group is expected to follow the active tab view: off for Drawings[1],
                // on for Drawings[0], and off again once a start view is activated at the end.
                var layoutGroup = host.Get<GroupBox>("currentDrawingLayoutGroupBox");
                Drawing detail = host.Doc.Drawings[1];
                // Picking index 1 must both activate a drawing view of Drawings[1] and make that
                // drawing current.
                host.Pick<RcDrawingComboBox>("rcDrawingComboBox", c => c.SelectedIndex = 1);
                Assert.Same(detail, ((DrawingView)host.App.ActiveWindow.ActiveTabView).Drawing);
                Assert.True(detail.IsCurrent);
                Assert.False(layoutGroup.Enabled);

                host.Pick<RcDrawingComboBox>("rcDrawingComboBox", c => c.SelectedIndex = 0);
                Assert.True(layoutGroup.Enabled);
                // Layout index 1 is named Layout 2. The text of item 0 carries the paper name
                // Sheet 1 until addPaperNameCheckBox is cleared further down.
                var layouts = host.Pick<RcDrawingLayoutComboBox>("rcDrawingLayoutComboBox", c => c.SelectedIndex = 1);
                Assert.Equal("Layout 2", host.Doc.CurrentLayout.Name);
                Assert.Contains("Sheet 1", layouts.GetItemText(layouts.Items[0]));
                // Layout index 2 belongs to Drawings[2], so picking it switches the active view to
                // that drawing, and the drawing combo follows.
                host.Pick<RcDrawingLayoutComboBox>("rcDrawingLayoutComboBox", c => c.SelectedIndex = 2);
                Drawing sheet2 = host.Doc.Drawings[2];
                Assert.Same(sheet2, ((DrawingView)host.App.ActiveWindow.ActiveTabView).Drawing);
                Assert.Same(sheet2, host.Get<RcDrawingComboBox>("rcDrawingComboBox").GetSelectedDrawing());
                host.Get<CheckBox>("addPaperNameCheckBox").Checked = false;
                Assert.DoesNotContain("Sheet 1", layouts.GetItemText(layouts.Items[0]));

                host.App.ActiveWindow.ActivateTabView(new TabView(TabViewType.StartView, "Start"));
                Assert.False(layoutGroup.Enabled);
            }
        }

        [Fact]
        public void J7_LayerCombo_MovesEditableSelectedShapes_OrSetsCurrentLayer_NeverAGroup()
        {
            using (var host = new Host())
            {
                var combo = host.Get<RcLayerTreeComboBox>("rcLayerTreeComboBox");
                BasicShape first = host.Shape<BasicShape>(0), second = host.Shape<BasicShape>(2), readOnly = host.Shape<BasicShape>(3);
                Layer walls = host.Layer("Walls"), locked = host.Layer("Locked");
                // Shape 3 is expected to stay on Locked while shapes 0 and 2 move to Walls.
                host.Select(first, second, readOnly);
                combo.SetSelectedLayer(walls.ID);
                Assert.Equal(new[] { walls.ID, walls.ID, locked.ID }, new[] { first.LayerID, second.LayerID, readOnly.LayerID });

                // Picking the group Group A must move nothing, so shape 0 stays on Walls.
                combo.SetSelectedLayer(host.Layer("Group A").ID);
                Assert.Equal(walls.ID, first.LayerID);

                // With nothing selected, the pick sets the document's current layer, and the group
                // box caption names that role.
                host.Select();
                combo.SetSelectedLayer(host.Layer("A-2").ID);
                Assert.Equal("A-2", host.Doc.LayerTable.CurrentLayer.Name);
                Assert.Equal("Current layer", host.Get<GroupBox>("currentLayerGroupBox").Text);
            }
        }

        [Fact]
        public void J10_Arrows_ToSelectedShapesOfThatKind_OrDefault_AndSettingsButtons()
        {
            using (var host = new Host())
            {
                host.ShowTab("arrowTabPage");
                var linear = host.Shape<LinearDimensionShape>();
                var radius = host.Shape<RadiusDimensionShape>();
                // The selection holds two dimension kinds and a lead but no balloon. For this
                // selection the end-arrow combo is expected to show Undef.
                host.Select(linear, radius, host.Shape<LeadShape>());
                Assert.Equal(ArrowType.Undef, host.Get<RcArrowTypeComboBox>("rcDimensionEndArrowTypeComboBox").GetSelectedArrowType());

                // Each combo writes only to selected shapes of its kind. The linear dimension
                // takes Slash and Dot, the radius takes only the start Slash because it has no end
                // arrow, and the lead takes None.
                host.Pick<RcArrowTypeComboBox>("rcDimensionEndArrowTypeComboBox", c => c.SelectArrowType(ArrowType.Dot));
                host.Pick<RcArrowTypeComboBox>("rcDimensionStartArrowTypeComboBox", c => c.SelectArrowType(ArrowType.Slash));
                host.Pick<RcArrowTypeComboBox>("rcLeadArrowTypeComboBox", c => c.SelectArrowType(ArrowType.None));
                Assert.Equal(new[] { ArrowType.Slash, ArrowType.Dot, ArrowType.Slash }, new[] { linear.StartArrowType, linear.EndArrowType, radius.StartArrowType });
                Assert.Equal(ArrowType.None, host.Shape<LeadShape>().ArrowType);
                // The balloon was not selected, so it keeps Dot, the arrow it starts with.
                Assert.Equal(ArrowType.Dot, host.Shape<BalloonShape>().ArrowType);
                // Here the button runs the EditChange command because dimensions are selected. The
                // balloon button further down runs the Settings command because no balloon is
                // selected.
                Assert.Equal("command: EditChangeDimensionSetting", Host.Output(() => host.Get<Button>("dimensionSettingsButton").PerformClick()).Trim());

                // No balloon is among the selected shapes, so this pick lands in the document's
                // BalloonSettings even though other shapes stay selected.
                host.Pick<RcArrowTypeComboBox>("rcBalloonArrowTypeComboBox", c => c.SelectArrowType(ArrowType.OpenArrow));
                Assert.Equal(ArrowType.OpenArrow, host.Doc.BalloonSettings.ArrowType);
                Assert.Equal("command: SettingsBalloonSetting", Host.Output(() => host.Key("balloonSettingsButton", Keys.Return)).Trim());
            }
        }

        [Fact]
        public void J11_Hatching_TypeButtonsAndKeys_CustomRule_FillColor_SettingsButton()
        {
            using (var host = new Host())
            {
                host.ShowTab("hatchPage");
                HatchSettings settings = host.Doc.HatchSettings;
                var custom = host.Get<RadioButton>("hatchStyleRadioButton3");
                // Button 4 sets Transparent, which turns the fill colour group off. The key moves
                // that follow are expected to go from button 4 to Pls, from 2 to Custom (button 3)
                // and from 3 to Normal.
                host.Click("hatchStyleRadioButton4");
                Assert.Equal(HatchType.Transparent, settings.HatchType);
                Assert.False(host.Get<GroupBox>("fillColorGroupBox").Enabled);
                host.Key("hatchStyleRadioButton4", Keys.Right);
                Assert.Equal(HatchType.Pls, settings.HatchType);
                host.Key("hatchStyleRadioButton2", Keys.Down);
                Assert.Equal(HatchType.Custom, settings.HatchType);
                host.Key("hatchStyleRadioButton3", Keys.Right);
                Assert.Equal(HatchType.Normal, settings.HatchType);

                // Once CustomHatchs[0] is deleted, the custom button is expected to be disabled,
                // and the key moves from buttons 1 and 2 then give Pls and Normal.
                host.Doc.CustomHatchs.Delete(host.Doc.CustomHatchs[0]);
                Assert.False(custom.Enabled);
                host.Key("hatchStyleRadioButton1", Keys.Up);
                Assert.Equal(HatchType.Pls, settings.HatchType);
                host.Key("hatchStyleRadioButton2", Keys.Right);
                Assert.Equal(HatchType.Normal, settings.HatchType);
                // Checking the disabled custom button by hand and raising its click must be
                // rejected. The default stays Normal, and button 1, the Normal button, is checked
                // again.
                custom.Checked = true;
                Host.Raise(custom, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.Equal(HatchType.Normal, settings.HatchType);
                Assert.True(host.Get<RadioButton>("hatchStyleRadioButton1").Checked);

                // Shapes 0 and 1 are a Normal and a Pls hatch. The same forced click leaves both
                // unchanged and falls back to button 0, the state the panel shows for mixed hatch
                // types.
                HatchShape normal = host.Shape<HatchShape>(0), pls = host.Shape<HatchShape>(1);
                host.Select(normal, pls);
                custom.Checked = true;
                Host.Raise(custom, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.Equal(new[] { HatchType.Normal, HatchType.Pls }, new[] { normal.HatchType, pls.HatchType });
                Assert.True(host.Get<RadioButton>("hatchStyleRadioButton0").Checked);
                Assert.Equal("command: EditChangeHatchSetting", Host.Output(() => host.Get<Button>("hatchSettingsButton").PerformClick()).Trim());
                // Adding a custom hatch is expected to enable the custom button again.
                host.Doc.CustomHatchs.Add(new CustomHatch("Tiles"));
                Assert.True(custom.Enabled);

                // Clicks the centre of a colour cell by index, in a grid of at most 8 columns of
                // square cells. The cell size is the total width over the column count: 8 for the
                // 16 standard cells, or the user colour count if that is below 8. Cell 5 is
                // clicked at column 5, row 0, and cell 8 at column 0, row 1, each half a cell in.
                Action<string, int> cell = (name, index) =>
                {
                    var cells = host.Get<RcColorCellsControl>(name);
                    int size = cells.GetTotalButtonsWidth() / Math.Min(8, name.StartsWith("rcStandard") ? 16 : host.Doc.Colors.UserColors.Count());
                    Host.Raise(cells, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, index % 8 * size + size / 2, index / 8 * size + size / 2, 0));
                };
                // The layer colour radio is expected to be checked with nothing selected and
                // cleared once hatch shape 0 is selected. Clicking it then sets that shape's fill
                // colour number to 0.
                var layerColor = host.Get<RadioButton>("rcLayerColorRadioButton");
                host.Select();
                Assert.True(layerColor.Checked);
                host.Select(normal);
                Assert.False(layerColor.Checked);
                layerColor.PerformClick();
                Assert.Equal(0, normal.BackgroundColorNumber);
                // Standard cell n gives colour number n + 1 (5 gives 6, and 8 gives 9 below). User
                // cell 0 gives 17, the number after the 16 standard colours.
                cell("rcStandardColorCellsControl", 5);
                Assert.Equal(6, normal.BackgroundColorNumber);
                cell("rcUserColorCellsControl", 0);
                Assert.Equal(17, normal.BackgroundColorNumber);

                // With nothing selected, the cell goes to HatchSettings and the number label shows
                // it. For a mixed selection the label shows a dash instead.
                host.Select();
                cell("rcStandardColorCellsControl", 8);
                Assert.Equal(9, settings.BackgroundColor.Number);
                Assert.Equal("9", host.Get<Label>("selectedColorNumberLabel").Text);
                Assert.Equal("command: SettingsHatchSetting", Host.Output(() => host.Key("hatchSettingsButton", Keys.Return)).Trim());
            }
        }

        [Fact]
        public void J12_PointMarkerAndText_TextAnchorMovesSoTheTextStays()
        {
            using (var host = new Host())
            {
                host.ShowTab("pointMarkerTabPage");
                var marker = host.Shape<PointMarkerShape>();
                var text = host.Shape<TextShape>();
                host.Select(marker, text);
                // Changing the alignment of the selected text must keep the text where it is by
                // moving its anchor point.
                host.Pick<RcPointMarkerTypeComboBox>("rcPointMarkerTypeComboBox", c => c.SelectPointMarkerType(PointMarkerType.Circle));
                host.Pick<RcAlignmentComboBox>("rcAlignmentComboBox", c => c.SelectAlignmentType(Alignment.TopRight));
                Assert.Equal(PointMarkerType.Circle, marker.MarkerType);
                Assert.Equal(Alignment.TopRight, text.Alignment);
                // The expected anchor fits a 40 by 5 text at (10, 20), turned 30 degrees and
                // anchored bottom-left. Moving the anchor to top-right adds (40, 5) rotated by 30
                // degrees. That gives x = 10 + 34.641 - 2.5 = 42.141 and y = 20 + 20 + 4.330 =
                // 44.330, compared to 6 decimal places.
                double a = 30 * Math.PI / 180;
                Assert.Equal(10 + 40 * Math.Cos(a) - 5 * Math.Sin(a), text.Point.X, 6);
                Assert.Equal(20 + 40 * Math.Sin(a) + 5 * Math.Cos(a), text.Point.Y, 6);
                Assert.Equal("command: EditChangeTextSetting", Host.Output(() => host.Get<Button>("textSettingsButton").PerformClick()).Trim());

                host.Select();
                // With nothing selected, the alignment goes to TextSettings, and the point marker
                // button runs its Settings command.
                host.Pick<RcAlignmentComboBox>("rcAlignmentComboBox", c => c.SelectAlignmentType(Alignment.MiddleCenter));
                Assert.Equal(Alignment.MiddleCenter, host.Doc.TextSettings.Alignment);
                Assert.Equal("command: SettingsPointMarkerSetting", Host.Output(() => host.Get<Button>("pointMarkerSettingsButton").PerformClick()).Trim());
            }
        }

        [Fact]
        public void J13_SelectedShapeColorIsStoredAndShownBack()
        {
            using (var host = new Host())
            {
                // The combo's RGB colour is stored in Settings.SelectedShapeColor as an ARGB int,
                // and a later change of that setting is expected to show back in the combo.
                var combo = host.Pick<RcColorComboBox>("rcSelectedShapeColorComboBox", c => c.ColorRGBModeValue = Color.Blue);
                Assert.Equal(Color.Blue.ToArgb(), host.App.Settings.SelectedShapeColor);

                host.App.Settings.SelectedShapeColor = Color.Lime.ToArgb();
                Assert.Equal(Color.Lime.ToArgb(), combo.ColorRGBModeValue.ToArgb());

                // The red value is checked only after the macro command's callback, so running
                // that callback must bring the hidden bar's combo up to date. Single requires the
                // host to list exactly one macro command.
                host.Bar.Visible = false;
                host.App.Settings.SelectedShapeColor = Color.Red.ToArgb();
                host.App.CommandManager.MacroCommands.Single().Callback();
                Assert.Equal(Color.Red.ToArgb(), combo.ColorRGBModeValue.ToArgb());
            }
        }

        [Fact]
        public void CommonValues_MixedSelections()
        {
            using (var host = new Host())
            {
                var linear = host.Shape<LinearDimensionShape>();
                var diameter = host.Shape<DiameterDimensionShape>();
                // Both dimensions keep the start arrow ClosedArrow, but their end arrows differ
                // once the diameter's is set to Dot. So the start combo shows ClosedArrow and the
                // end combo shows Undef.
                diameter.EndArrowType = ArrowType.Dot;
                host.Select(linear, diameter);
                Assert.Equal(ArrowType.ClosedArrow, host.Get<RcArrowTypeComboBox>("rcDimensionStartArrowTypeComboBox").GetSelectedArrowType());
                Assert.Equal(ArrowType.Undef, host.Get<RcArrowTypeComboBox>("rcDimensionEndArrowTypeComboBox").GetSelectedArrowType());

                // These are a Normal and a Pls hatch, so no single type button applies. Button 0
                // is checked, the colour label shows a dash and the fill colour group is off.
                host.Select(host.Shape<HatchShape>(0), host.Shape<HatchShape>(1));
                Assert.False(host.Get<RadioButton>("hatchStyleRadioButton1").Checked);
                Assert.True(host.Get<RadioButton>("hatchStyleRadioButton0").Checked);
                Assert.Equal("-", host.Get<Label>("selectedColorNumberLabel").Text);
                Assert.False(host.Get<GroupBox>("fillColorGroupBox").Enabled);

                // Shapes 0 and 1 are expected to differ in line type and layer, so both combos
                // show no item (-1).
                host.Select(host.Shape<BasicShape>(0), host.Shape<BasicShape>(1));
                Assert.Equal(-1, host.Get<RcLineTypeComboBox>("rcLineTypeComboBox").GetSelectedLineTypeNumber());
                Assert.Equal(-1, host.Get<RcLayerTreeComboBox>("rcLayerTreeComboBox").SelectedIndex);
            }
        }

        [Fact]
        public void UndoUnit_ShapeEditsMergeIntoAnOpenUnit_DefaultsWaitForNone()
        {
            using (var host = new Host())
            {
                UndoManager undo = host.Doc.UndoManager;
                BasicShape shape = host.Shape<BasicShape>(0);
                host.Select(shape);
                // The undo unit opened before the edit is still open after it, so the colour
                // change to the selected shape goes into that unit.
                undo.BeginUndoUnit();
                host.Pick<RcColorComboBox>("rcColorComboBox", c => c.SelectColor(6));
                Assert.Equal(6, shape.ColorNumber);
                Assert.True(undo.IsInUndoUnit);

                // With nothing selected and the unit still open, picking colour 2 is expected to
                // leave the default at 0, its starting value. The unit is closed afterwards.
                host.Select();
                host.Pick<RcColorComboBox>("rcColorComboBox", c => c.SelectColor(2));
                Assert.Equal(0, host.Doc.BasicShapeSettings.Color.Number);
                undo.EndUndoUnit();
            }
        }
    }
}
