using System;
using System.Drawing;
using System.Windows.Forms;
using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.UI;
using ObleTia.ObleTiaCAD.UI.Controls;
using ObleTia.ObleTiaCAD.Command;
using ObleTia.ObleTiaCAD.Geometry;

namespace RCAddInControlsSampleCS
{
    partial class DockingBarUserControl : UserControl
    {
        /// <summary>
        /// Sentinel layer ID meaning "no single layer". It is the mixed marker when selected shapes
        /// sit on different layers. It is the default of SetColorToHatchFillColorGroupBox's layer
        /// argument, in which case no layer color is shown. It is also the "nothing was selected"
        /// value when the layer list box rebuilds and tries to restore its selection.
        /// </summary>
        private const int UNDEF_LAYER_ID = -2;

        #region Declaration

        /// <summary>
        /// AppAddIn
        /// </summary>
        private AppAddIn AppAddIn;

        #region DockingBarUserControl members and methods

        /// <summary>
        /// Win32 POINT layout of two 32-bit integers, kept in native order so that MSG below
        /// matches the native message record PeekMessage writes into.
        /// </summary>
        internal struct POINTAPI
        {
            public int x;
            public int y;
        }
        /// <summary>
        /// Mirror of the Win32 MSG record, field for field in native order. It serves only as the
        /// output buffer PeekMessage fills while WndProc drains queued shape-change messages; its
        /// contents are never read afterwards.
        /// </summary>
        internal struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public POINTAPI pt;
        }
       

        /// <summary>
        /// Queues a message to this control's window and returns without waiting. App_ShapeChanged
        /// uses it so that the refresh runs later from the UI message loop rather than inside the
        /// host's event callback.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// With the PM_REMOVE flag it takes the next matching message off the queue and returns
        /// true while one was found. WndProc loops on it to throw away duplicate copies.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        internal static extern bool PeekMessage(ref MSG msg, IntPtr hWnd, int wMsgFilterMin,
        int wMsgFilterMax, int wRemoveMsg);
        #endregion

        /// <summary>
        /// Reusable buffer handed to PeekMessage by reference; as a field it is not recreated on
        /// every drained message.
        /// </summary>
        private MSG msg;
        /// <summary>
        /// Start of the Windows message range reserved for application-private messages, so a code
        /// built on it cannot collide with system messages.
        /// </summary>
        private const int WM_APP = 0x8000;
        /// <summary>
        /// Private message posted once per host ShapeChanged event; WM_APP + 10 gives 0x800A.
        /// </summary>
        private const int WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED = (WM_APP + 10);
        /// <summary>
        /// PeekMessage flag that removes the found message from the queue; without it the drain
        /// loop in WndProc would find the same message on every pass.
        /// </summary>
        private const int PM_REMOVE = 0x0001;
        /// <summary>
        /// Draws the layer-state icons in the layer list box and the images on the up and
        /// auto-expand buttons. Its layer-state image size is rescaled whenever this control's font
        /// changes (see thisControl_FontChanged), and both the drawing and the hit testing use that
        /// size.
        /// </summary>
        private RcIconImageList rcIconImageList;
        /// <summary>
        /// Cached copies of the add-in's display-font settings, filled in
        /// DockingBarUserControl_Load. App_SettingsChanged compares new settings against these
        /// three values to decide whether the floating bar must be resized, then overwrites them.
        /// </summary>
        private bool changeDisplayFont;
        /// <summary>
        /// This add-in's own docking bar. Its Visible flag gates nearly every host-event handler,
        /// and its Floating state decides whether AdjustFloatingBar resizes anything.
        /// </summary>
        private CustomDockingBar myAddInDockingBar;
        /// <summary>
        /// When true, the list-style color combo on the last tab is shown, enabled and kept in step
        /// with the main color combo. The constructor reads this value to set visibility, and
        /// UpdateControls reads it before enabling and filling that combo.
        /// </summary>
        private bool useRcColorListComboBox;
        private string fontName = "";
        private double fontRatio = 1.0;
        #endregion

        #region DockingBarUserControl Event handling procedure

        /// <summary>
        /// Switches the active window to the drawing picked in the combo. This happens only when
        /// the active tab shows no drawing or shows one with a different ID, so picking the drawing
        /// already on screen does nothing. A missing document, an empty pick or a missing window
        /// also end the method without a change.
        /// </summary>
        private void rcDrawingComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (AppAddIn.ActiveDocument == null)
                return;

            Drawing selectedDrawing = rcDrawingComboBox.GetSelectedDrawing();
            if (selectedDrawing == null)
                return;

            Drawing activeTabDrawing = GetActiveTabDrawing();

            // Drawings are compared by ID rather than by object. A null active-tab drawing always
            // leads to a switch.
            bool callShowDrawingView = false;
            if (activeTabDrawing == null)
                callShowDrawingView = true;
            else if (activeTabDrawing.ID != selectedDrawing.ID)
                callShowDrawingView = true;

            if (callShowDrawingView == false)
                return;

            Window activeWindow = AppAddIn.ActiveWindow;
            if (activeWindow == null)
                return;

            activeWindow.ShowDrawingView(selectedDrawing);
        }

        /// <summary>
        /// Runs on every index change, including those made in code. It rebuilds the layout combo
        /// for the active document. The layout group is then enabled when the selected drawing is a
        /// Paper or when no drawing is selected, and disabled for any other drawing kind.
        /// </summary>
        private void rcDrawingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            bool enabled = true;
            Drawing selectedDrawing = rcDrawingComboBox.GetSelectedDrawing();
            if (selectedDrawing != null && !(selectedDrawing is Paper))
                enabled = false;

            rcDrawingLayoutComboBox.UpdateComboBoxItems(doc);
            currentDrawingLayoutGroupBox.Enabled = enabled;
        }

        /// <summary>
        /// Enables the layout group and its combo when a drawing view tab becomes active, and
        /// disables the group for any other tab type or when there is no tab. While the bar is
        /// hidden the event is ignored.
        /// </summary>
        private void App_TabViewActivated(object sender, TabViewEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            TabView tabView = e.TabView;
            if (tabView != null && tabView.TabViewType == TabViewType.DrawingView)
            {
                currentDrawingLayoutGroupBox.Enabled = true;
                rcDrawingLayoutComboBox.Enabled = true;
            }
            else
            {
                currentDrawingLayoutGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// Makes the picked layout current. It returns early when there is no document, no picked
        /// layout or no current layout, or when the pick has the same ID as the current layout. The
        /// switch is wrapped in its own undo unit so it can be undone as one step.
        /// </summary>
        private void rcDrawingLayoutComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;
            Layout selectedLayout = rcDrawingLayoutComboBox.GetSelectedDrawingLayout();
            if (selectedLayout == null)
                return;
            Layout currentLayout = doc.CurrentLayout;
            if (currentLayout == null)
                return;
            if (currentLayout.ID == selectedLayout.ID)
                return;

            doc.UndoManager.BeginUndoUnit();
            doc.CurrentLayout = selectedLayout;
            doc.UndoManager.EndUndoUnit();
        }

        /// <summary>
        /// Copies the check box into the layout combo's AddPaperName flag.
        /// DockingBarUserControl_Load sets the box and the flag to true at start.
        /// </summary>
        private void addPaperNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            rcDrawingLayoutComboBox.AddPaperName = checkBox.Checked;
        }

        /// <summary>
        /// Returns the drawing shown in the active tab, or null when there is no window, no tab, or
        /// a tab type other than FrameView or DrawingView. Both accepted tab types are cast to
        /// DrawingView to read the drawing.
        /// </summary>
        private Drawing GetActiveTabDrawing()
        {
            if (AppAddIn.ActiveWindow == null)
                return null;

            TabView tabView = AppAddIn.ActiveWindow.ActiveTabView;
            if (tabView == null)
                return null;

            TabViewType tabViewType = tabView.TabViewType;
            if (tabViewType != TabViewType.FrameView && tabViewType != TabViewType.DrawingView)
                return null;

            return ((DrawingView)(tabView)).Drawing;
        }

        /// <summary>
        /// Applies a layer chosen in the layer tree combo. In list-box mode (check box off) it only
        /// refreshes the combo state and the list, and never changes the document. Otherwise, for a
        /// plain layer: if any shapes are selected it moves each editable selected shape onto that
        /// layer; if none are selected it makes the layer current. A group layer changes nothing.
        /// </summary>
        private void SetCurrentLayerOrLayerOfShapes(Layer layer)
        {
            if (layer == null)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (showLayerInComboBoxCheckBox.Checked == false)
            {
                //レイヤのリストなしコンボボックスの場合、選択したレイヤは「現在のレイヤ」か「図形のレイヤ」に設定しない。
                UpdateLayerTreeComboBoxState();
                UpdateLayerGroupToLayerListBox();
                return;
            }

            if (layer.IsGroup == false && selectedAllShapes.Count > 0)
            {
                //グループ図形でない、かつ、図形が選択している場合、レイヤをコードで設定すること限られるため、
                //図形のレイヤを選択したレイヤに設定する

                bool beginUndoUnit = false;

                for (int i = 0; i < selectedAllShapes.Count; i++)
                {
                    Shape shape = selectedAllShapes[i].Shape;
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (layer.ID == shape.LayerID)
                        continue;

                    // The undo unit is opened at the first shape that actually changes, and only
                    // when no outer unit is already open. A selection where every shape is already
                    // on the layer, or none is editable, therefore records no empty undo step, and
                    // inside an outer unit the changes join that unit.
                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    shape.LayerID = layer.ID;
                }

                // Only a unit opened by this loop is closed, so an outer caller's unit is never
                // ended here.
                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();

                return;
            }

            // A layer that is already current is skipped, so reselecting it records no undo step.
            if (layer.IsGroup == false && layer.IsCurrent == false)
            {
                //グループ図形でない場合、現在のレイヤを選択したレイヤに設定する

                doc.UndoManager.BeginUndoUnit();
                doc.LayerTable.CurrentLayer = layer;
                doc.UndoManager.EndUndoUnit();

                return;
            }
            //グループ図形の場合、つまり、選択したノードは図形を配置することができないので、
            //「現在のレイヤ」も「図形のレイヤ」のどっちも変更しない
        }

        /// <summary>
        /// Switches the layer combo between listing layers (checked) and navigating groups with the
        /// list box (unchecked). UpdateControls runs first because, through
        /// UpdateCurrentChangeTabControls, it reapplies the combo's mode flags from the check box.
        /// The SelectedOnlyLayer test afterwards therefore already reflects the new mode.
        /// </summary>
        private void showLayerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            UpdateControls(doc);

            if (rcLayerTreeComboBox.SelectedOnlyLayer == false)
            {
                //ノードを選択表示する場合：リスト欄の内容を保持するには、コンボボックスの選択を表示している「現在のレイヤ」に戻す
                int currentLayerGroupLayerID = doc.LayerTable.CurrentLayer.ParentLayer.ID;
                // Points the combo at the group that holds the current layer. The list box rebuilt
                // next then lists the current layer among its siblings, so the list does not go
                // empty when list mode is entered.
                rcLayerTreeComboBox.SetSelectedLayer(currentLayerGroupLayerID);

                UpdateLayerGroupToLayerListBox();
            }
        }

        /// <summary>
        /// Enables or disables the drawing and layer groups for a document or for null, then redoes
        /// their layout. Each combo is refilled only when its group's enabled state flipped or when
        /// a document exists but the combo is still empty, so ordinary selection changes do not
        /// rebuild the items.
        /// </summary>
        private void UpdateCurrentChangeTabControls(Document doc)
        {
            bool docValid = true;
            if (doc == null)
                docValid = false;

            bool prevEnabled = currentDrawingGroupBox.Enabled;
            currentDrawingGroupBox.Enabled = docValid;
            bool prevEnabled1 = currentLayerGroupBox.Enabled;
            currentLayerGroupBox.Enabled = docValid;
            rcDrawingLayoutComboBox.Enabled = docValid;

            UpdateCurrentChangeTabControlsSizeAndPosition();

            // Example: the first call with a document after a call with null flips prevEnabled
            // from false to true and fills the combo. Later calls with the same document and a
            // non-empty combo skip the rebuild.
            if (prevEnabled != docValid || (doc != null && rcDrawingComboBox.Items.Count == 0))
                rcDrawingComboBox.UpdateComboBoxItems(doc);

            if (prevEnabled1 != docValid || (doc != null && rcDrawingLayoutComboBox.Items.Count == 0))
                rcDrawingLayoutComboBox.UpdateComboBoxItems(doc);

            UpdateLayerTreeComboBoxState();
            UpdateLayerGroupToLayerListBox();
        }

        /// <summary>
        /// Applies one of two layer-combo modes from the check box. Checked: the combo lists
        /// layers, only layers can be picked, the root group is hidden, and the list box and up
        /// button are hidden. Unchecked: the combo also shows the root group, picks are not limited
        /// to layers, and the list box below lists the chosen group's children. In both modes the
        /// combo follows the current layer automatically.
        /// </summary>
        private void UpdateLayerTreeComboBoxState()
        {
            rcLayerTreeComboBox.WithLayer = showLayerInComboBoxCheckBox.Checked ? true : false;
            rcLayerTreeComboBox.SelectedOnlyLayer = showLayerInComboBoxCheckBox.Checked ? true : false;
            rcLayerTreeComboBox.WithRootLayerGroup = showLayerInComboBoxCheckBox.Checked ? false : true;
            rcLayerTreeComboBox.AutoSelectCurrentLayer = true;

            bool upOneLevelButtonEnabled = false;
            // The up button is enabled only in list mode, and only when the combo's selection is a
            // group with a non-negative ID; any other selection leaves it disabled.
            if (showLayerInComboBoxCheckBox.Checked == false)
            {
                Layer layer = rcLayerTreeComboBox.GetSelectedLayer();
                if (layer != null && layer.IsGroup && layer.ID >= 0)
                    upOneLevelButtonEnabled = true;
            }

            upOneLevelButton.Enabled = upOneLevelButtonEnabled;
            layerListBox.Visible = showLayerInComboBoxCheckBox.Checked ? false : true;
            // The up button copies the list box's visibility, so the two appear and disappear
            // together.
            upOneLevelButton.Visible = layerListBox.Visible;
        }

        /// <summary>
        /// Lays out the current-layer group for the active mode. In list mode the item height is
        /// 1.2 times the font height, so a font height of 15 gives 18. The combo is narrowed by 1.2
        /// button widths to leave room for the up button beside it: a list 200 pixels wide and a
        /// button 25 wide give a combo 170 wide.
        /// </summary>
        private void UpdateCurrentChangeTabControlsSizeAndPosition()
        {
            if (showLayerInComboBoxCheckBox.Checked == false)
            {
                layerListBox.ItemHeight = (int)(layerListBox.Font.Height * 1.2);
                rcLayerTreeComboBox.Width = layerListBox.Width - (int)(upOneLevelButton.Width * 1.2);

                Rectangle layerListBoxRect = layerListBox.Bounds;
                // The property button sits under the list box, right-aligned, a quarter of its own
                // height below it. The group box then ends a third of the button height under the
                // button: a 24-pixel button whose top is at Y=100 gives a group height of 124 + 8
                // = 132.
                layerPropertyButton1.Location = new Point(layerListBoxRect.Right - layerPropertyButton1.Width,
                    layerListBoxRect.Bottom + (layerPropertyButton1.Height / 4));
                currentLayerGroupBox.Height = layerPropertyButton1.Bottom + layerPropertyButton1.Height / 3;

                return;
            }

            // In combo-only mode the combo takes the list box's full width, and the property
            // button hangs under the combo instead, with the same quarter and third spacing.
            rcLayerTreeComboBox.Width = layerListBox.Width;
            Rectangle rect = rcLayerTreeComboBox.Bounds;
            layerPropertyButton1.Location = new Point(rect.Right - layerPropertyButton1.Width,
                rect.Bottom + (layerPropertyButton1.Height / 4));
            currentLayerGroupBox.Height = layerPropertyButton1.Bottom + layerPropertyButton1.Height / 3;
        }

        /// <summary>
        /// Enables the layer-tree group and the current-layer attribute group for a document or for
        /// null. The tree and the three attribute combos are refilled only when a group's enabled
        /// state flipped or when a document exists but they are empty. Finally the combos are set
        /// to the current layer's color, line type and width.
        /// </summary>
        private void UpdateLayerTabControls(Document doc)
        {
            bool docValid = true;
            if (doc == null)
                docValid = false;

            bool prevEnabled = layerTreeViewGroupBox.Enabled;
            layerTreeViewGroupBox.Enabled = docValid;
            bool prevEnabled1 = currentLayerSettingGroupBox.Enabled;
            currentLayerSettingGroupBox.Enabled = docValid;

            if (prevEnabled != docValid || (doc != null && rcLayerTreeView.GetNodeCount(true) == 0))
                rcLayerTreeView.UpdateLayerTree(doc, false);

            if (prevEnabled1 != docValid || (doc != null && rcCurrentLayerColorComboBox.Items.Count == 0))
                rcCurrentLayerColorComboBox.UpdateComboBoxItems(doc, true);

            if (prevEnabled1 != docValid || (doc != null && rcCurrentLayerLineTypeComboBox.Items.Count == 0))
                rcCurrentLayerLineTypeComboBox.UpdateComboBoxItems(doc, true);

            if (prevEnabled1 != docValid || (doc != null && rcCurrentLayerLineWidthComboBox.Items.Count == 0))
                rcCurrentLayerLineWidthComboBox.UpdateComboBoxItems(doc, true);

            UpdateCurrentLayerAttribute();
            return;
        } 

        /// <summary>
        /// Uses Click rather than CheckedChanged, so only user clicks reach the tree. Setting
        /// Checked in code raises no Click, which is why DockingBarUserControl_Load copies the
        /// initial state into the tree itself.
        /// </summary>
        private void autoExpandCheckBox_Click(object sender, EventArgs e)
        {
            //「ここまで自動展開」状態が変わった時

            bool value = autoExpandCheckBox.Checked;
            rcLayerTreeView.AutoExpandSelectedLayerGroup = value;
        }

        /// <summary>
        /// Owner-paints the expand-all icon over the check box, inset 5 pixels on each side. When
        /// the box is checked, a 4-pixel highlight frame inset 2 pixels is drawn around it to mark
        /// the on state.
        /// </summary>
        private void autoExpandCheckBox_Paint(object sender, PaintEventArgs e)
        {
            var button = (CheckBox)sender;
            Rectangle buttonRect = button.ClientRectangle;

            Rectangle iconRect = Rectangle.Inflate(buttonRect, -5, -5);
            rcIconImageList.DrawButtonImage(e.Graphics, iconRect, RcIconImageList.ButtonIconImageType.ExpandAll);

            if (button.Checked == true)
            {
                Pen pen = new Pen(SystemBrushes.Highlight, 4f);

                Rectangle highlightRect = Rectangle.Inflate(buttonRect, -2, -2);
                e.Graphics.DrawRectangle(pen, highlightRect);

                // The pen is created for each paint and disposed here, so no GDI pen is kept
                // between repaints.
                pen.Dispose();
            }
        }

        /// <summary>
        /// Moves the combo selection one level up to the parent group of the selected layer. The
        /// button is only enabled while the selection is a group with a non-negative ID (see
        /// UpdateLayerTreeComboBoxState).
        /// </summary>
        private void upOneLevelButton_Click(object sender, EventArgs e)
        {
            Layer currnetSelectedLayer = rcLayerTreeComboBox.GetSelectedLayer();
            if (currnetSelectedLayer == null)
                return;

            Layer parentLayer = currnetSelectedLayer.ParentLayer;
            rcLayerTreeComboBox.SetSelectedLayer(parentLayer.ID);
        }

        /// <summary>
        /// In list mode, meaning the list box is visible and enabled, a combo change is navigation:
        /// it updates the up button and relists the chosen group's children. Otherwise the chosen
        /// layer is applied through SetCurrentLayerOrLayerOfShapes, which may move selected shapes
        /// to it or make it the current layer.
        /// </summary>
        private void rcLayerTreeComboBox_SelectedLayerChanged(object sender, RcLayerTreeComboBox.SelectedLayerChangedEventArgs e)
        {
            if (layerListBox.Visible == true && layerListBox.Enabled == true)
            {
                bool upOneLevelButtonEnabled = false;
                Layer layer = e.Layer;
                if (layer != null && layer.IsGroup && layer.ID >= 0)
                    upOneLevelButtonEnabled = true;

                upOneLevelButton.Enabled = upOneLevelButtonEnabled;

                UpdateLayerGroupToLayerListBox();

                return;
            }

            SetCurrentLayerOrLayerOfShapes(e.Layer);
        }

        /// <summary>
        /// Paints the parent-group icon inset by a tenth of the button's width and height on each
        /// side, so a 30x30 button gets a 24x24 icon.
        /// </summary>
        private void upFolderButton_Paint(object sender, PaintEventArgs e)
        {
            var button = (Button)sender;
            Rectangle buttonRect = button.ClientRectangle;

            Rectangle iconRect = Rectangle.Inflate(buttonRect, -buttonRect.Width / 10, -buttonRect.Height / 10);
            rcIconImageList.DrawButtonImage(e.Graphics, iconRect, RcIconImageList.ButtonIconImageType.ParentLayerGroup);
        }

        /// <summary>
        /// A left click on a plain layer row acts on its icon strip: the left half of the icon area
        /// makes the layer current, and the right half cycles its state. Clicks elsewhere on the
        /// row, and any click on a group row, change nothing here. After an icon click the row list
        /// is repainted so the icons show the new state.
        /// </summary>
        private void layerListBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Left))
            {
                //リスト欄の指摘位置にどいうアイテムはないの場合、終了
                var listBox = (ListBox)sender;
                Point location = e.Location;
                int index = listBox.IndexFromPoint(location);
                if (index < 0)
                    return;

                //アイテムをレイヤとしてキャストの場合、失敗となると、終了
                Layer layer = (Layer)(listBox.Items[index]);
                // The cast expects every item to be a Layer, which holds because
                // UpdateLayerGroupToLayerListBox adds only child layers.
                if (layer != null && layer.IsGroup == false)
                {
                    Document doc = AppAddIn.ActiveDocument;
                    if (doc == null)
                        return;

                    // GetLayerListBoxLocation returns 1 for the current-layer icon half and 2 for
                    // the state icon half; any other value falls through to the repaint.
                    int locationFlag = GetLayerListBoxLocation(index, location);
                    if (locationFlag == 1)
                    {
                        //「現在のレイヤ」状態のボタンをクリックする場合

                        if (layer.IsCurrent == false)
                        {
                            doc.UndoManager.BeginUndoUnit();
                            doc.LayerTable.CurrentLayer = layer;
                            doc.UndoManager.EndUndoUnit();
                        }
                    }
                    else if (locationFlag == 2)
                    {
                        //「編集」状態ボタンをクリックする場合

                        //現在のレイヤの状態を切り替えしない
                        if (layer.IsCurrent == true)
                            return;

                        //現在のレイヤの状態を保存して、undo用の操作単位を開始
                        ShapeState prevState = layer.State;
                        // The state cycle happens in one undo step: a hidden layer is first made
                        // visible; otherwise Edit goes to ReadOnly, ReadOnly goes to Invalid, and
                        // Invalid or any other state goes back to Edit.
                        doc.UndoManager.BeginUndoUnit();

                        if (layer.Hide)
                        {
                            //非表示レイヤの場合、「表示」状態に戻す
                            layer.Hide = false;
                        }
                        else if (prevState == ShapeState.Edit)
                            layer.State = ShapeState.ReadOnly;
                        else if (prevState == ShapeState.ReadOnly)
                            layer.State = ShapeState.Invalid;
                        else
                            layer.State = ShapeState.Edit;
                        //プログラムコードでレイヤの状態を変更したので、undo用の操作単位を終了
                        doc.UndoManager.EndUndoUnit();
                    }

                    listBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// Classifies a point within list row index. It returns 0 when the row has no rectangle or
        /// the point lies outside the row, 8 when the point is inside the row, 4 when it is on a
        /// group's type icon, and, for a plain layer, 1 on the left half of the icon area and 2 on
        /// the right half. Example: with a 32-pixel icon area starting at X=0, X=10 gives 1, X=20
        /// gives 2 and X=50 stays 8.
        /// </summary>
        private int GetLayerListBoxLocation(int index, Point p)
        {
            int locationFlag = 0;

            //リスト欄のアイテムのサイズを取得できないの場合、終了
            var listBox = layerListBox;
            Rectangle itemRect = listBox.GetItemRectangle(index);
            if (itemRect.IsEmpty)
                return locationFlag;

            //アイテムとレイヤとしてキャストの場合、失敗、終了
            Layer layer = (Layer)(listBox.Items[index]);
            if (layer == null)
                return locationFlag;

            if (itemRect.Contains(p))
                locationFlag = 8;
            else
                return locationFlag;

            //図形タイプアイコン、「現在のレイヤ」状態、「表示」状態のアイコンか「編集」状態のアイコンのサイズを取得
            Size size = rcIconImageList.LayerStateImageWideSize();

            //図形タイプアイコンのエリア
            Rectangle itemTypeIconRect = itemRect;
            // The icon area is LayerStateImageWideSize().Width wide from the row's left edge, the
            // same width layerListBox_DrawItem uses to paint the icons, so the hit zones line up
            // with what is drawn.
            itemTypeIconRect.Width = size.Width;
            if (layer.IsGroup)
            {
                if (itemTypeIconRect.Contains(p))
                    locationFlag = 4;
            }
            else
            {
                //レイヤの場合

                //「現在のレイヤ」状態のアイコンのエリア
                Rectangle iconRect1 = itemTypeIconRect;
                iconRect1.Width /= 2;

                //「表示」状態のアイコンか「編集」状態のアイコンのエリア
                Rectangle iconRect2 = iconRect1;
                iconRect2.X += iconRect1.Width;

                if (iconRect1.Contains(p))
                    locationFlag = 1;
                else if (iconRect2.Contains(p))
                    locationFlag = 2;
            }

            return locationFlag;
        }

        /// <summary>
        /// A left double-click on a group row navigates into that group by selecting it in the
        /// combo. On a plain layer row, a double-click on the row outside the icon halves makes the
        /// layer current when it is not current already.
        /// </summary>
        private void layerListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Left))
            {
                //リスト欄の指摘位置にどいうアイテムはないの場合、終了
                var listBox = (ListBox)sender;
                Point location = e.Location;
                int index = listBox.IndexFromPoint(location);
                if (index < 0)
                    return;

                //アイテムをレイヤとしてキャストの場合、失敗となると、終了
                Layer layer = (Layer)(listBox.Items[index]);
                if (layer != null)
                {
                    if (layer.IsGroup == true)
                    {
                        //レイヤグループの場合、コンボボックスでそのレイヤグループを選択した状態にする

                        rcLayerTreeComboBox.SetSelectedLayer(layer.ID);
                        return;
                    }

                    //図形タイプのアイコンの領域をダブルクリックの場合
                    int locationFlag = GetLayerListBoxLocation(index, location);
                    // Only flag 8 counts here, so double-clicks on the icon halves are left to the
                    // single-click handler, which has already run for the first click of the pair.
                    if (locationFlag == 8)
                    {
                        if (layer.IsCurrent == false)
                        {
                            //「現在のレイヤ」として設定して、レイヤの設定（状態）とレイヤの属性を更新
                            Document doc = AppAddIn.ActiveDocument;
                            doc.UndoManager.BeginUndoUnit();

                            doc.LayerTable.CurrentLayer = layer;
                            doc.UndoManager.EndUndoUnit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows properties for the list box's selection in list mode, or for the combo's selection
        /// otherwise. Nothing happens when that source has no layer selected.
        /// </summary>
        private void layerPropertyButton1_Click(object sender, EventArgs e)
        {
            Layer layer = null;
            if (layerListBox.Visible == true)
            {
                layer = (Layer)layerListBox.SelectedItem;
            }
            else
            {
                layer = rcLayerTreeComboBox.GetSelectedLayer();
            }

            if (layer != null)
                ShowLayerProperty(layer);
        }

        private void layerPropertyButton2_Click(object sender, EventArgs e)
        {
            Layer layer = rcLayerTreeView.GetSelectedLayer();
            if (layer != null)
                ShowLayerProperty(layer);
        }

        /// <summary>
        /// Activates the host's properties bar and then the layer bar, and selects the layer's node
        /// in the layer bar.
        /// </summary>
        public void ShowLayerProperty(Layer layer)
        {
            AppAddIn.PropertiesBar.Activate();
            AppAddIn.LayerBar.Activate();
            AppAddIn.LayerBar.SelectNode(layer);
        }

        /// <summary>
        /// Rebuilds the list box with the children of the group selected in the layer combo,
        /// restoring the previous selection by layer ID. A null combo selection clears the list. A
        /// plain-layer selection leaves the list exactly as it was. BeginUpdate and EndUpdate stop
        /// the list from repainting once per added item.
        /// </summary>
        private void UpdateLayerGroupToLayerListBox()
        {
            Layer layerGroup = rcLayerTreeComboBox.GetSelectedLayer();
            if (layerGroup == null)
            {
                layerListBox.Items.Clear();
                return;
            }

            if (!layerGroup.IsGroup)
                return;

            layerListBox.BeginUpdate();

            // The selected layer's ID is captured before the items are cleared. If that layer is
            // still a child after the rebuild, its new index is reselected, so a selected layer
            // with ID 12 that now sits at index 3 leaves index 3 selected.
            int selectedLayerID = UNDEF_LAYER_ID;
            if (layerListBox.Items.Count > 0)
            {
                Layer selectedLayer = (Layer)layerListBox.SelectedItem;
                if (selectedLayer != null)
                    selectedLayerID = selectedLayer.ID;
                layerListBox.Items.Clear();
            }

            //レイヤグループにあるレイヤをリスト欄に入れる
            if (layerListBox.Items.Count == 0)
            {
                foreach(Layer layer in layerGroup.ChildLayers)
                {
                    //リスト欄にレイヤを入れる
                    int newIndex = layerListBox.Items.Add(layer);

                    if (layer.ID == selectedLayerID)
                    {
                        //リスト欄の現在選択しているアイテムを更新
                        layerListBox.SelectedIndex = newIndex;
                    }
                }
            }

            layerListBox.EndUpdate();
        }

        /// <summary>
        /// Removes the layer object from the list; a layer that is not listed leaves the list
        /// unchanged.
        /// </summary>
        private void DeleteLayerFromLayerListBox(Layer layer)
        {
            layerListBox.Items.Remove(layer);
        }

        /// <summary>
        /// Owner-draws one row: background, layer-state icons, then the name. Selected or hot rows
        /// get a fill inset 2 pixels, using the highlight brush when focused, a dark brush when
        /// this control's background is dark, and white smoke otherwise. Other rows are filled with
        /// the list box's back color.
        /// </summary>
        private void layerListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            var listBox = (ListBox)sender;

            //リスト欄から指定インデックスのアイテムがない場合、終了する
            int itemIndex = e.Index;
            if (itemIndex < 0)
                return;


            //リスト欄の要素を描画する
            System.Drawing.Graphics g = e.Graphics;

            //スムース
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            Color backgroundColor = e.BackColor; 

            //アイテムが選択した場合または、Focus状態の場合、選択した要素に対して、アイテムのサイズより四辺を2ピクセル減らした正方形を描く
            if ((e.State & DrawItemState.Selected) != DrawItemState.None ||
                (e.State & DrawItemState.HotLight) != DrawItemState.None)
            {
                Brush brush = null;
                if ((e.State & DrawItemState.Focus) != DrawItemState.None)
                {
                    brush = SystemBrushes.Highlight;
                }
                else if (this.BackColor.GetBrightness() < 0.5)
                {
                    brush = SystemBrushes.ControlDarkDark;
                }
                else
                {
                    brush = Brushes.WhiteSmoke;
                }

                Rectangle backRect = Rectangle.Inflate(e.Bounds, -2, -2);
                // The fill color is kept so the text color below can be picked against the real
                // background. The cast works because each brush chosen above is a solid brush.
                backgroundColor = (brush as SolidBrush).Color;
                g.FillRectangle(brush, backRect);
            }
            else
            {
                //リスト欄の要素が選択していない場合、そのアイテムの背景色を取得して、すでに描いた背景を＋背景色にする
                backgroundColor = listBox.BackColor;
                Brush brush = new SolidBrush(backgroundColor);
                g.FillRectangle(brush, e.Bounds);

                brush.Dispose();
            }

            //アイテムからレイヤを取得
            Layer layer = (Layer)(listBox.Items[itemIndex]);

            //アイテムアイコン要素のエリアを取得し、アイコンエリア要素とレイヤのエリア要素に広さを設定
            Rectangle baseRect = e.Bounds;
            Rectangle itemIconRect = baseRect;
            Rectangle itemLayerRect = baseRect;
            Size size = rcIconImageList.LayerStateImageWideSize();

            // Icons are vertically centered in the row: a 20-pixel row with 16-pixel icons starts
            // them 2 pixels down.
            itemIconRect.Height = size.Height;
            itemIconRect.Width = size.Width;
            itemIconRect.Y += (baseRect.Height - size.Height) / 2;


            //リスト欄のアイテムがレイヤとして、アイテムアイコンのエリアにアイコンを描く
            rcIconImageList.DrawLayerStateImage
                (g, itemIconRect.X, itemIconRect.Y, itemIconRect.Width, itemIconRect.Height,
                layer, true, true);

            //ラベルテキストのエリア要素にすでに描いているアイコンのサイズより広さを増やし、Xをアイコンノ右端に指定。
            itemLayerRect.X = itemIconRect.Right + 1;

            //アイテムからレイヤの名前を取得
            string itemText = layer.Name;

            //レイヤエリアの幅は0以上にするために、レイヤの名前を描くエリアの広さをアイテム全体より、アイコンのエリアの広さを引く
            itemLayerRect.Width = Math.Max(0, baseRect.Width - itemIconRect.Width + 2);

            //状態によって、描くテキスト所に用いるフォントと色を指定
            Font font = null;
            // Text is white on backgrounds whose brightness is under 0.5 and the window text color
            // otherwise, so it stays readable on a dark selection fill. A hidden layer then
            // overrides this with gray.
            Color foreColor = e.ForeColor;
            if (backgroundColor.GetBrightness() < 0.5)
                foreColor = Color.White;
            else
                foreColor = SystemColors.WindowText;
            // The current layer's name is drawn bold, and a hidden layer uses the normal font in
            // gray; every other row, groups included, uses a clone of the item font. Each branch
            // creates a new font, so the single Dispose after drawing always releases an object
            // this method owns and never the shared item font.
            if (!layer.IsGroup)
            {
                if (layer.IsCurrent || layer.Hide)
                {
                    //レイヤ種類の場合

                    if (layer.IsCurrent)
                    {
                        //「現在のレイヤ」状態の場合
                        font = new Font(e.Font, FontStyle.Bold);
                    }
                    else if (layer.Hide)
                    {
                        //「表示しない」状態の場合
                        font = (Font)e.Font.Clone();
                        foreColor = Color.Gray;
                    }
                }
                else
                {
                    font = (Font)(e.Font.Clone());
                }
            }
            else
            {
                //他の状態の場合、描くテキストフォントはアイテムと同じ
                font = (Font)(e.Font.Clone());
            }

            // EndEllipsis trims names too long for the text area with an ellipsis, and
            // VerticalCenter centers them in the row.
            TextFormatFlags textFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(g, itemText, font, itemLayerRect, foreColor, textFormat);
            font.Dispose();
        }

        #region Tree list　event process
        /// <summary>
        /// A left click on the tree's icon parts. The current-layer icon makes the layer current,
        /// and the state icon cycles it in one undo step: hidden to visible, otherwise Edit to
        /// ReadOnly to Invalid and back to Edit. Clicks that hit no node, nodes without a Layer
        /// tag, the current layer's state icon and a missing document all end early.
        /// </summary>
        private void rcLayerTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(System.Windows.Forms.MouseButtons.Left))
            {
                //指摘位置のノードはツリーのノードじゃないの場合、終了
                RcLayerTreeView.RcLayerTreeViewHitTestInfo hitTestInfo = rcLayerTreeView.RcHitTest(e.Location);
                if (hitTestInfo == null)
                    return;

                //レイヤのノードじゃないの場合、終了
                Layer layer = (Layer)(hitTestInfo.Node.Tag);
                if (layer == null)
                    return;

                Document doc = AppAddIn.ActiveDocument;
                if (doc == null)
                    return;

                //アイコンを指摘の場合
                if (hitTestInfo.Location == RcLayerTreeView.RcLayerTreeViewHitTestLocations.CurrentIcon)
                {
                    //「現在のレイヤ」でない場合、「現在のレイヤ」に設定
                    if (layer.IsCurrent == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        doc.LayerTable.CurrentLayer = layer;
                        doc.UndoManager.EndUndoUnit();
                    }
                }
                else if (hitTestInfo.Location == RcLayerTreeView.RcLayerTreeViewHitTestLocations.StateIcon)
                {
                    //指摘の状態ボタン

                    //データ設定できないの場合の場合、終了
                    if (layer.IsCurrent == true)
                        return;

                    ShapeState prevState = layer.State;
                    doc.UndoManager.BeginUndoUnit();
                    // レイヤーバーで非表示レイヤーの状態切り替えが必要な場合、状態が「非表示」でも処理は可能。
                    if (layer.Hide == true)
                        layer.Hide = false;
                    else if (prevState == ShapeState.Edit)
                        layer.State = ShapeState.ReadOnly;
                    else if (prevState == ShapeState.ReadOnly)
                        layer.State = ShapeState.Invalid;
                    else
                        layer.State = ShapeState.Edit;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        private void expandAllButton_Click(object sender, EventArgs e)
        {
            rcLayerTreeView.ExpandAll();
        }

        /// <summary>
        /// A double-click on a node's label makes that layer current, but only when the
        /// double-clicked node is already the selected node, is a plain layer and is not current
        /// yet. Double-clicks on icons, indent or empty space are ignored.
        /// </summary>
        private void rcLayerTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(System.Windows.Forms.MouseButtons.Left))
            {
                TreeViewHitTestInfo hitTestInfo = rcLayerTreeView.HitTest(e.Location);
                if (hitTestInfo == null)
                    return;

                if (hitTestInfo.Location != TreeViewHitTestLocations.Label)
                    return;

                TreeNode current_selected_node = rcLayerTreeView.SelectedNode;
                if (current_selected_node == null)
                    return;

                if (current_selected_node.Equals(hitTestInfo.Node) == false)
                    return;

                Document doc = AppAddIn.ActiveDocument;
                if (doc == null)
                    return;

                Layer current_selected_layer = (Layer)(current_selected_node.Tag);
                if (current_selected_layer != null && !current_selected_layer.IsGroup
                    && current_selected_layer.IsCurrent == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    doc.LayerTable.CurrentLayer = current_selected_layer;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }
        #endregion

        #region <<<レイヤバー名前のリスト欄に配置する部品の制御>>>

        /// <summary>
        /// 現在のレイヤの属性表示を更新する
        /// </summary>
        private void UpdateCurrentLayerAttribute()
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            Layer currentLayer = doc.LayerTable.CurrentLayer;
            rcCurrentLayerColorComboBox.SelectColor(currentLayer.Color.Number);

            rcCurrentLayerLineTypeComboBox.SelectLineType(currentLayer.Linetype.Number);

            rcCurrentLayerLineWidthComboBox.SelectLineWidth(currentLayer.Linewidth.Number);
        }
       
        /// <summary>
        /// メニュー、ボタン、リスト欄のコンボボックスを選択したら、そのアイテムを「現在のレイヤ」の設定に当てはめる。
        /// </summary>
        private void rcCurrentLayerColorComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //サンプルコントロールで用いるドキュメントが有効ではない場合の場合、終了
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            //コンボボックスが選択している色の番号を取得し、「0以下」場合、終了
            int colorNumber = rcCurrentLayerColorComboBox.GetSelectedColorNumber();
            Layer currentLayer = doc.LayerTable.CurrentLayer;

            //色の番号を「現在のレイヤ」の色と比較し、変更ないの場合、終了
            if (colorNumber > 0 && colorNumber != currentLayer.Color.Number)
            {
                //「現在のレイヤ」の変更する操作単位を設定
                doc.UndoManager.BeginUndoUnit();

                //色を新しく設定し、変更する操作単位を終了
                ColorItem newColor = doc.Colors.GetColorByNumber(colorNumber);
                currentLayer.Color = newColor;

                doc.UndoManager.EndUndoUnit();
            }
        }

        /// <summary>
        /// Same pattern as the color handler: only a positive line-type number that differs from
        /// the current layer's opens an undo unit, so reselecting the same type records nothing.
        /// </summary>
        private void rcCurrentLayerLineTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            int lineTypeNumber = rcCurrentLayerLineTypeComboBox.GetSelectedLineTypeNumber();
            Layer currentLayer = doc.LayerTable.CurrentLayer;
            if (lineTypeNumber > 0 && lineTypeNumber != currentLayer.Linetype.Number)
            {
                doc.UndoManager.BeginUndoUnit();
                LinetypeItem newLinetype = doc.Linetypes.GetLinetypeByNumber(lineTypeNumber);
                currentLayer.Linetype = newLinetype;
                doc.UndoManager.EndUndoUnit();
            }
        }

        /// <summary>
        /// Line-width twin of the line-type handler, with the same positive-and-different rule and
        /// its own undo unit.
        /// </summary>
        private void rcCurrentLayerLineWidthComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            int lineWidthNumber = rcCurrentLayerLineWidthComboBox.GetSelectedLineWidthNumber();
            Layer currentLayer = doc.LayerTable.CurrentLayer;
            if (lineWidthNumber > 0 && lineWidthNumber != currentLayer.Linewidth.Number)
            {
                doc.UndoManager.BeginUndoUnit();
                LinewidthItem newLinewidth = doc.Linewidths.GetLinewidthByNumber(lineWidthNumber);
                currentLayer.Linewidth = newLinewidth;
                doc.UndoManager.EndUndoUnit();
            }
        }
        #endregion
        #region <<<ハッチングタブページの制御>>>

        /// <summary>
        /// Hands the application to the three hatch fill-color controls, with the standard grid set
        /// to the Normal row count. DockingBarUserControl_Load calls it once, before any colors are
        /// pushed into these controls.
        /// </summary>
        private void InitializeHatchFillColorGroupBox()
        {
            rcLayerColorRadioButton.SetApplication(AppAddIn.Application);

            rcStandardColorCellsControl.cellRowCount = RcStandardColorCellsControl.CellRowCount.Normal;
            rcStandardColorCellsControl.SetApplication(AppAddIn.Application);
            rcUserColorCellsControl.SetApplication(AppAddIn.Application);
        }

        /// <summary>
        /// Fits the standard and user color-cell grids into their group boxes and centers them. The
        /// margin is 20% of the smaller group dimension: a 200x100 group gives a 20-pixel margin, a
        /// 160x40 grid area and a top of 40. The grid is then centered horizontally by its real
        /// total button width, so 150 pixels of buttons gives X = 25.
        /// </summary>
        private void UpdateHacthPageTabControlSizeAndPosition()
        {
            rcLayerColorRadioButton.Font = this.Font;
            rcStandardColorCellsControl.Font = this.Font;
            rcUserColorCellsControl.Font = rcControlsTabControl.Font;

            Rectangle standardColorGroupBoxRect = standardColorGroupBox.Bounds;

            //「標準色」グループボックずの中にある色ボタンを配置するエリアの要素を取得
            Rectangle stdBorderRect = standardColorGroupBoxRect;
            int stdSpace = Math.Min((int)(standardColorGroupBoxRect.Width * 0.2), (int)(standardColorGroupBoxRect.Height * 0.2));
            stdBorderRect.Width = standardColorGroupBoxRect.Width - stdSpace * 2;
            stdBorderRect.Height = standardColorGroupBoxRect.Height - stdSpace * 3;

            //「標準色」グループボックずの中にある色ボタンを配置するエリアを作成し、セルの高さを計算
            rcStandardColorCellsControl.Size = new Size(stdBorderRect.Width, stdBorderRect.Height);
            // UpdateButtonsSize runs after resizing and before GetTotalButtonsWidth, so the width
            // used for centering reflects the new cell size.
            rcStandardColorCellsControl.UpdateButtonsSize();

            //色ボタンを配置するエリアを作成し、全ての色ボタンの広さを取得
            int stdControlTotalButtonWidth = rcStandardColorCellsControl.GetTotalButtonsWidth();

            //コントロール全体が中心で色ボタンに対して、色ボタンを表示するエリアの左右幅を１：１になるように、左上の位置を取得
            int X = (int)((standardColorGroupBoxRect.Width - stdControlTotalButtonWidth) * 0.5);
            int Y = (int)(stdSpace * 2);
            Point stdColorCellPoint = new Point(X, Y);

            //「標準色」グループボックスにある色ボタンを作成したエリアの左上の位置を設定
            rcStandardColorCellsControl.Location = stdColorCellPoint;

            Rectangle userColorGroupBoxRect = userColorCellsGroupBox.Bounds;

            //「標準色」グループボックスとの中心にさせる
            Rectangle userBorderRect = userColorGroupBoxRect;
            // The user grid's margin never exceeds the standard grid's, so both grids share the
            // same inset unless the user group is smaller, in which case it shrinks its own
            // margin.
            int userSpace = Math.Min(stdSpace,
                Math.Min((int)(userColorGroupBoxRect.Width * 0.2), (int)(userColorGroupBoxRect.Height * 0.2)));
            userBorderRect.Width = userColorGroupBoxRect.Width - userSpace * 2;
            userBorderRect.Height = userColorGroupBoxRect.Height - userSpace * 3;

            rcUserColorCellsControl.Size = new Size(userBorderRect.Width, userBorderRect.Height);
            rcUserColorCellsControl.UpdateButtonsSize();

            int userControlTotalButtonWidth = rcUserColorCellsControl.GetTotalButtonsWidth();

            X = (int)((userColorGroupBoxRect.Width - userControlTotalButtonWidth) * 0.5);
            Y = (int)(userSpace * 2);
            Point userColorCellPoint = new Point(X, Y);
            rcUserColorCellsControl.Location = userColorCellPoint;
        }

        /// <summary>
        /// Redoes the color-grid layout whenever the hatch page changes size.
        /// </summary>
        private void hatchPage_SizeChanged(object sender, EventArgs e)
        {
            UpdateHacthPageTabControlSizeAndPosition();
        }

        /// <summary>
        /// Lays out the hatch page just before it is shown. The page is matched by its Name string,
        /// which must stay "hatchPage".
        /// </summary>
        private void rcControlsTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name == "hatchPage")
                UpdateHacthPageTabControlSizeAndPosition();
        }

        /// <summary>
        /// Mouse clicks on the four style buttons all apply the newly checked style. Button 0 has
        /// no handler; SelectHatchStyleRadioButtonValue checks it for any type other than the four
        /// shown.
        /// </summary>
        private void hatchStyleRadioButton1_MouseClick(object sender, MouseEventArgs e)
        {
            UpdateHatchTypeToSelectedShapesOrSetting();
        }

        private void hatchStyleRadioButton2_MouseClick(object sender, MouseEventArgs e)
        {
            UpdateHatchTypeToSelectedShapesOrSetting();
        }

        private void hatchStyleRadioButton3_MouseClick(object sender, MouseEventArgs e)
        {
            UpdateHatchTypeToSelectedShapesOrSetting();
        }

        private void hatchStyleRadioButton4_MouseClick(object sender, MouseEventArgs e)
        {
            UpdateHatchTypeToSelectedShapesOrSetting();
        }

        /// <summary>
        /// Arrow keys and Space are handled here so movement follows a fixed order: Normal, Transparent,
        /// Pls, Custom, wrapping around and skipping Custom when there are no custom
        /// hatches; the new choice is applied right away.
        /// </summary>
        private void hatchStyleRadioButton1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Document doc = AppAddIn.ActiveDocument;
                if (doc == null)
                    return;
                // Custom (button 3) can only be reached when the document has custom hatches;
                // without them, Left or Up from Normal lands on Pls instead.
                int customHatchsCount = doc.CustomHatchs.Count;

                if (e.KeyCode == Keys.Space)
                {
                    hatchStyleRadioButton1.Checked = true;
                }
                else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    hatchStyleRadioButton4.Checked = true;
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    if (customHatchsCount > 0)
                        hatchStyleRadioButton3.Checked = true;
                    else
                        hatchStyleRadioButton2.Checked = true;
                }

                UpdateHatchTypeToSelectedShapesOrSetting();
            }
        }

        /// <summary>
        /// Pls (button 2): Right or Down goes to Custom when custom hatches exist, or wraps to
        /// Normal when none do; Left or Up goes back to Transparent.
        /// </summary>
        private void hatchStyleRadioButton2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Document doc = AppAddIn.ActiveDocument;
                if (doc == null)
                    return;
                int customHatchsCount = doc.CustomHatchs.Count;

                if (e.KeyCode == Keys.Space)
                {
                    hatchStyleRadioButton2.Checked = true;
                }
                else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    if (customHatchsCount > 0)
                        hatchStyleRadioButton3.Checked = true;
                    else
                        hatchStyleRadioButton1.Checked = true;
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    hatchStyleRadioButton4.Checked = true;
                }

                UpdateHatchTypeToSelectedShapesOrSetting();
            }
        }

        /// <summary>
        /// Custom (button 3) does not check the document: Right or Down wraps to Normal, and Left
        /// or Up goes to Pls.
        /// </summary>
        private void hatchStyleRadioButton3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (e.KeyCode == Keys.Space)
                {
                    hatchStyleRadioButton3.Checked = true;
                }
                else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    hatchStyleRadioButton1.Checked = true;
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    hatchStyleRadioButton2.Checked = true;
                }

                UpdateHatchTypeToSelectedShapesOrSetting();
            }
        }

        /// <summary>
        /// Transparent (button 4): Right or Down goes to Pls, and Left or Up goes back to Normal.
        /// </summary>
        private void hatchStyleRadioButton4_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (e.KeyCode == Keys.Space)
                {
                    hatchStyleRadioButton4.Checked = true;
                }
                else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    hatchStyleRadioButton2.Checked = true;
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    hatchStyleRadioButton1.Checked = true;
                }

                UpdateHatchTypeToSelectedShapesOrSetting();
            }
        }

        /// <summary>
        /// Applies the checked hatch style, and the fill-color group is enabled only for Normal.
        /// With hatch shapes selected, each editable one of another type is changed inside one
        /// lazily opened undo unit; picking Custom while the document has no custom hatches instead
        /// resets the buttons to the undefined marker. Without a hatch selection the default hatch
        /// setting is changed, and a Custom pick with no custom hatches snaps the buttons back to
        /// the current default.
        /// </summary>
        private void UpdateHatchTypeToSelectedShapesOrSetting()
        {
            HatchType hatchType = GeHatchStyleRadioButtonValue();
            fillColorGroupBox.Enabled = (hatchType == HatchType.Normal ? true : false);

            if (hatchType < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            int customHatchsCount = doc.CustomHatchs.Count;

            if (selectedHatchShapes.Count > 0)
            {
                if (customHatchsCount <= 0 && hatchType == HatchType.Custom)
                {
                    SelectHatchStyleRadioButtonValue((HatchType.Undef));
                    return;
                }

                bool beginUndoUnit = false;
                for (int i = 0; i < selectedHatchShapes.Count; i++)
                {
                    HatchShape shape = (HatchShape)(selectedHatchShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (hatchType == shape.HatchType)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    shape.HatchType = hatchType;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();

                return;
            }

            HatchSettings hatchSettings = doc.HatchSettings;
            if (customHatchsCount <= 0 && hatchType == HatchType.Custom)
            {
                SelectHatchStyleRadioButtonValue(hatchSettings.HatchType);
                return;
            }

            // The default is written only when it differs and no outer undo unit is open; inside
            // an outer unit the change is skipped rather than nested.
            if (hatchSettings.HatchType != hatchType && doc.UndoManager.IsInUndoUnit == false)
            {
                doc.UndoManager.BeginUndoUnit();
                hatchSettings.HatchType = hatchType;
                doc.UndoManager.EndUndoUnit();
            }
        }

        /// <summary>
        /// Sets the hatch background color. With hatches selected, it changes only the editable
        /// ones of Normal type whose color differs. With none selected, it changes the default
        /// hatch settings, but only when their type is Normal. Number 0 comes from the layer-color
        /// button. The number is resolved to a ColorItem first, and that item's Number is what gets
        /// stored.
        /// </summary>
        private void SetHatchColorToSelectedShapesOrSetting(int colorNumber)
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            ColorItem color = doc.Colors.GetColorByNumber(colorNumber);

            if (selectedHatchShapes.Count > 0)
            {
                bool beginUndoUnit = false;
                for (int i = 0; i < selectedHatchShapes.Count; i++)
                {
                    HatchShape shape = (HatchShape)(selectedHatchShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (shape.HatchType != HatchType.Normal)
                        continue;
                    if (color.Number == shape.BackgroundColorNumber)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }
                    shape.BackgroundColorNumber = color.Number;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
                return;
            }

            HatchSettings hatchSettings = doc.HatchSettings;
            if (hatchSettings.HatchType == HatchType.Normal
                && !color.Number.Equals(hatchSettings.BackgroundColor.Number)
                && doc.UndoManager.IsInUndoUnit == false)
            {
                doc.UndoManager.BeginUndoUnit();
                hatchSettings.BackgroundColor = color;
                doc.UndoManager.EndUndoUnit();
            }
        }

        /// <summary>
        /// Shows the default hatch settings: it checks the matching style button and enables the
        /// fill-color group only for Normal. Colors are pushed into the fill-color group only when
        /// no hatch is selected, and then the layer-color button shows the current layer's color.
        /// </summary>
        private void UpdateHatchSettingsControls(Document doc)
        {
            if (doc == null)
                return;

            HatchSettings hatchSettings = doc.HatchSettings;
            HatchType hatchType = hatchSettings.HatchType;
            SelectHatchStyleRadioButtonValue(hatchType);

            if (hatchType == HatchType.Normal)
            {
                fillColorGroupBox.Enabled = true;

                //図形が選択していない場合
                if (selectedHatchShapes.Count == 0)
                {
                    LayerTable layerTable = doc.LayerTable;

                    ColorItem layerColor = doc.Colors.LayerColor;
                    rcLayerColorRadioButton.SetColor(layerColor);

                    int currentLayerID = layerTable.CurrentLayer.ID;
                    SetColorToHatchFillColorGroupBox(hatchSettings.BackgroundColor.Number, currentLayerID);
                }
            }
            else
            {
                fillColorGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// Document overload: reads the custom hatch count and passes it to the count overload; a
        /// null document leaves the button unchanged.
        /// </summary>
        private void UpdateHatchStyleCustomRadioButtonState(Document doc)
        {
            if (doc == null)
                return;

            int customHatchsCount = doc.CustomHatchs.Count;
            UpdateHatchStyleCustomRadioButtonState(customHatchsCount);
        }

        /// <summary>
        /// Custom is enabled when the hatch group is enabled and custom hatches exist, and disabled
        /// when none exist. When the group is disabled but hatches exist, its state is left as it
        /// was.
        /// </summary>
        private void UpdateHatchStyleCustomRadioButtonState(int customHatchsCount)
        {
            if (hatchSettingsGroupBox.Enabled == true && customHatchsCount > 0)
            {
                hatchStyleRadioButton3.Enabled = true;
                return;
            }

            if (customHatchsCount == 0)
                hatchStyleRadioButton3.Enabled = false;
        }

        /// <summary>
        /// Maps a hatch type to its radio button. Any other value, including the -1 mixed marker
        /// cast to HatchType in UpdateControls, checks button 0.
        /// </summary>
        private void SelectHatchStyleRadioButtonValue(HatchType hatchType)
        {
            if (hatchType == HatchType.Normal)
            {
                hatchStyleRadioButton1.Checked = true;
            }
            else if (hatchType == HatchType.Pls)
            {
                hatchStyleRadioButton2.Checked = true;
            }
            else if (hatchType == HatchType.Custom)
            {
                hatchStyleRadioButton3.Checked = true;
            }
            else if (hatchType == HatchType.Transparent)
            {
                hatchStyleRadioButton4.Checked = true;
            }
            else
            {
                hatchStyleRadioButton0.Checked = true;
            }
        }

        /// <summary>
        /// Inverse of SelectHatchStyleRadioButtonValue for buttons 1 to 4; when only button 0 is
        /// checked, or none, it returns Undef.
        /// </summary>
        private HatchType GeHatchStyleRadioButtonValue()
        {
            HatchType hatchType = HatchType.Undef;

            if (hatchStyleRadioButton1.Checked)
            {
                hatchType = HatchType.Normal;
            }
            else if (hatchStyleRadioButton2.Checked)
            {
                hatchType = HatchType.Pls;
            }
            else if (hatchStyleRadioButton3.Checked)
            {
                hatchType = HatchType.Custom;
            }
            else if (hatchStyleRadioButton4.Checked)
            {
                hatchType = HatchType.Transparent;
            }

            return hatchType;
        }

        private void hatchSettingsButton_Click(object sender, EventArgs e)
        {
            hatchSettings();
        }

        /// <summary>
        /// Marks Return as an input key so that the button's KeyDown receives it instead of the key
        /// being handled as a dialog key. The dimension, lead, balloon, point marker and text
        /// buttons use the same pairing.
        /// </summary>
        private void hatchSettingsButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        private void hatchSettingsButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                hatchSettings();
            }
        }

        /// <summary>
        /// With hatch shapes selected, runs the host command that edits their hatch settings;
        /// otherwise runs the command for the default hatch settings.
        /// </summary>
        private void hatchSettings()
        {
            if (selectedHatchShapes.Count > 0)
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.EditChangeHatchSetting);
            }
            else
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.SettingsHatchSetting);
            }
        }

        /// <summary>
        /// Shows a color in the fill-color group and returns whether a matching cell was found. A
        /// negative number clears every choice and shows "-"; 0 checks the layer-color button; 1 to
        /// 16 go to the standard grid and 17 and up to the user grid, and the number appears in the
        /// label. A non-zero number with no ColorItem returns false before the label changes.
        /// Example: 5 selects a standard cell and shows "5", while 20 selects a user cell.
        /// </summary>
        public bool SetColorToHatchFillColorGroupBox(int colorNumber, int layerColorLayerID = UNDEF_LAYER_ID)
        {
            bool findButton = false;
            string text = "-";

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return false;

            //「レイヤと同じ色」状態ラジオボタンの色を指定

            ColorItem layerColor = null;
            // The layer-color button shows the given layer's color; with UNDEF_LAYER_ID or an
            // unknown ID it is given null.
            if (layerColorLayerID != UNDEF_LAYER_ID)
            {
                Layer hatchLayer = doc.LayerTable.GetLayerByID(layerColorLayerID);
                if (hatchLayer != null)
                    layerColor = hatchLayer.Color;
            }
            rcLayerColorRadioButton.SetColor(layerColor);

            if (colorNumber < 0)
            {
                rcLayerColorRadioButton.Checked = false;
                rcStandardColorCellsControl.AllNotSelectCell();
                rcUserColorCellsControl.AllNotSelectCell();
            }
            else
            {
                if (colorNumber == 0)
                {
                    // If the button was not already checked, checking it raises its CheckedChanged
                    // handler, which clears both grids and writes color 0 through
                    // SetHatchColorToSelectedShapesOrSetting.
                    rcLayerColorRadioButton.Checked = true;
                }
                else
                {
                    ColorItem color = doc.Colors.GetColorByNumber(colorNumber);
                    if (color == null)
                        return false;

                    if (colorNumber > 0 && colorNumber < 17)
                    {
                        findButton = rcStandardColorCellsControl.SetSelectCellColor(color);
                    }
                    else if (colorNumber >= 17)
                    {
                        findButton = rcUserColorCellsControl.SetSelectCellColor(color);
                    }
                }
                text = colorNumber.ToString();
            }

            selectedColorNumberLabel.Text = text;
            return findButton;
        }

        private void rcLayerColorRadioButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Return reapplies the layer color even when the button is already checked, a case
        /// CheckedChanged alone does not cover.
        /// </summary>
        private void rcLayerColorRadioButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectLayerColor();
            }
        }

        private void rcLayerColorRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (rcLayerColorRadioButton.Checked)
            {
                SelectLayerColor();
            }
        }

        /// <summary>
        /// Clears both color grids and writes color number 0 to the selected Normal hatches, or to
        /// the default setting when no hatch is selected.
        /// </summary>
        private void SelectLayerColor()
        {
            rcStandardColorCellsControl.AllNotSelectCell();
            rcUserColorCellsControl.AllNotSelectCell();

            SetHatchColorToSelectedShapesOrSetting(0);
        }

        /// <summary>
        /// Only the transition to checked acts. It unchecks the layer-color button, clears the
        /// other grid so that a single cell stays chosen, and applies that cell's color number.
        /// </summary>
        private void rcStandardColorCellsControl_ColorCellCheckedChanged(object sender, RcStandardColorCellsControl.CellEventArgs e)
        {
            if (e.check)
            {
                rcLayerColorRadioButton.Checked = false;
                rcUserColorCellsControl.AllNotSelectCell();
                int number = e.number;
                SetHatchColorToSelectedShapesOrSetting(number);
            }
        }

        /// <summary>
        /// Mirror of the standard-grid handler with the two grids swapped.
        /// </summary>
        private void rcUserColorCellsControl_ColorCellCheckedChanged(object sender, RcUserColorCellsControl.CellEventArgs e)
        {
            if (e.check)
            {
                rcLayerColorRadioButton.Checked = false;
                rcStandardColorCellsControl.AllNotSelectCell();
                int number = e.number;
                SetHatchColorToSelectedShapesOrSetting(number);
            }
        }

        #endregion

        #endregion

        #region Selected shape

        /// <summary>
        /// Selection snapshots rebuilt by UpdateControls: selectedAllShapes holds every non-layout
        /// shape, and each other list holds one kind. Every edit handler chooses between editing
        /// shapes and editing defaults by whether its list is empty, so the lists are only as fresh
        /// as the last UpdateControls call.
        /// </summary>
        private System.Collections.Generic.List<SelectedShape> selectedAllShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedBasicShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedHatchShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedDimensionShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedLeadShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedBalloonShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedPointMarkerShapes
            = new System.Collections.Generic.List<SelectedShape>();
        private System.Collections.Generic.List<SelectedShape> selectedTextShapes
            = new System.Collections.Generic.List<SelectedShape>();

        #endregion

        /// <summary>
        /// Stores the add-in and its own docking bar, then builds the child controls.
        /// SetApplication on the host controls is left to the Load event. Icon sizes start at scale
        /// 1.0 and are rescaled when the font changes.
        /// </summary>
        public DockingBarUserControl(AppAddIn app)
        {
            AppAddIn = app;
            myAddInDockingBar = AppAddIn.GetMyDockingBar();

            // initialize           
            InitializeComponent();

            rcIconImageList = new RcIconImageList();

            rcIconImageList.UpdateLayerStateImageWideListSizeScale(1.0);

            this.FontChanged += new EventHandler(thisControl_FontChanged);
            this.Load += DockingBarUserControl_Load;

            // DockingBarUserControlの画面デザイン調整
            rcColorListComboBox.Visible = useRcColorListComboBox;
            // The list-style color combo is shown and enabled only when useRcColorListComboBox is
            // true.
            rcColorListComboBox.Enabled = useRcColorListComboBox;
        }

        /// <summary>
        /// Finishes setup in a fixed order. It gives every host control the application, caches the
        /// display-font settings for later comparison, subscribes to host events, then fills the
        /// controls from the active document, or disables them when the bar is hidden. Default
        /// check-box values are then copied into their combos and the tree explicitly, and layout
        /// and the selected-shape color are applied last.
        /// </summary>
        private void DockingBarUserControl_Load(object sender, EventArgs e)
        {
            rcColorComboBox.SetApplication(AppAddIn.Application);
            rcColorListComboBox.SetApplication(AppAddIn.Application);
            rcLineTypeComboBox.SetApplication(AppAddIn.Application);
            rcLineWidthComboBox.SetApplication(AppAddIn.Application);

            rcDrawingComboBox.SetApplication(AppAddIn.Application);
            rcDrawingLayoutComboBox.SetApplication(AppAddIn.Application);
            rcLayerTreeComboBox.SetApplication(AppAddIn.Application);
            rcLayerTreeView.SetApplication(AppAddIn.Application);

            rcCurrentLayerColorComboBox.SetApplication(AppAddIn.Application);
            rcCurrentLayerLineTypeComboBox.SetApplication(AppAddIn.Application);
            rcCurrentLayerLineWidthComboBox.SetApplication(AppAddIn.Application);

            InitializeHatchFillColorGroupBox();

            //サンプルアドインの設定を取得
            ApplicationSettings settings = AppAddIn.Settings;
            changeDisplayFont = settings.ChangeDisplayFont;
            fontName = settings.DisplayFontName;
            fontRatio = settings.DisplayFontRatio;

            SetEventHandler();

            //ドッキングウィンドウを可視状態を変化する時の処理を追加
            AppAddIn.DockingBarVisibleChanged += AppAddIn_DockingBarVisibleChanged;

            // ドッキングウィンドウが表示されている場合、アクティブなドキュメントでコントロールを更新する
            Document doc = null;
            // While the bar is hidden doc stays null, so UpdateControls disables the controls;
            // AppAddIn_DockingBarVisibleChanged fills them once the bar is shown.
            if (myAddInDockingBar.Visible)
                doc = AppAddIn.ActiveDocument;

            UpdateControls(doc);

            // 線種の品名を表示のチェックボックスの値
            lineTypeShowNameCheckBox.Checked = true;
            rcLineTypeComboBox.ShowName = lineTypeShowNameCheckBox.Checked;

            // タブ名の有無を付けるのチェックボックスの値
            addPaperNameCheckBox.Checked = true;
            rcDrawingLayoutComboBox.AddPaperName = addPaperNameCheckBox.Checked;

            // 図形を配置すると、対応するレイヤグループを展開するする状態が保存されている
            bool checkValue = autoExpandCheckBox.Checked;
            rcLayerTreeView.AutoExpandSelectedLayerGroup = checkValue;

            UpdateControlsSizeAttribute();

            // ユーザ設定を更新する
            UpdateAppSettingControls();
        }

        /// <summary>
        /// Unsubscribes from every host event when the window handle is destroyed, so the host no
        /// longer calls into a control without a window.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            RemoveEventHandler();

            AppAddIn.DockingBarVisibleChanged -= AppAddIn_DockingBarVisibleChanged;
            RemoveAppCommand();
            base.OnHandleDestroyed(e);
        }

        #region private method

        /// <summary>
        /// Every host event subscribed here has a matching removal in RemoveEventHandler, so adding
        /// an event means updating both methods.
        /// </summary>
        private void SetEventHandler()
        {
            AppAddIn.DocumentActivated += new DocumentEventHandler(App_DocumentActivated);
            AppAddIn.CurrentLayerChanged += new CurrentLayerChangedEventHandler(App_CurrentLayerChanged);
            AppAddIn.LayerAdded += new LayerEventHandler(App_LayerAdded);
            AppAddIn.LayerChanged += new LayerChangedEventHandler(App_LayerChanged);
            AppAddIn.LayerOrderChanged += new LayerOrderChangedEventHandler(App_LayerOrderChanged);
            AppAddIn.LayerDeleting += new LayerDeletingEventHandler(App_LayerDeleting);
            AppAddIn.CustomHatchAdded += App_CustomHatchAdded;
            AppAddIn.CustomHatchDeleting += App_CustomHatchDeleting;

            AppAddIn.ShapeSettingsChanged += new ShapeSettingsEventHandler(App_ShapeSettingsEventHandler);
            AppAddIn.SelectionChanged += new SelectionChangedEventHandler(App_SelectionChangedEventHandler);
            AppAddIn.ShapeChanged += new ShapeEventHandler(App_ShapeChanged);

            AppAddIn.TabViewActivated += new TabViewEventHandler(App_TabViewActivated);
            AppAddIn.ApplicationSettingsChanged += new ApplicationSettingsEventHandler(App_SettingsChanged);

            AppAddIn.DockingBarFloated += AppAddIn_DockingBarFloated;
        }

        /// <summary>
        /// Removing with a newly created delegate works because delegates compare equal when their
        /// target and method match.
        /// </summary>
        private void RemoveEventHandler()
        {
            AppAddIn.DocumentActivated -= new DocumentEventHandler(App_DocumentActivated);
            AppAddIn.CurrentLayerChanged -= new CurrentLayerChangedEventHandler(App_CurrentLayerChanged);
            AppAddIn.LayerAdded -= new LayerEventHandler(App_LayerAdded);
            AppAddIn.LayerChanged -= new LayerChangedEventHandler(App_LayerChanged);
            AppAddIn.LayerOrderChanged -= new LayerOrderChangedEventHandler(App_LayerOrderChanged);
            AppAddIn.LayerDeleting -= new LayerDeletingEventHandler(App_LayerDeleting);
            AppAddIn.CustomHatchAdded -= App_CustomHatchAdded;
            AppAddIn.CustomHatchDeleting -= App_CustomHatchDeleting;

            AppAddIn.ShapeSettingsChanged -= new ShapeSettingsEventHandler(App_ShapeSettingsEventHandler);
            AppAddIn.SelectionChanged -= new SelectionChangedEventHandler(App_SelectionChangedEventHandler);
            AppAddIn.ShapeChanged -= new ShapeEventHandler(App_ShapeChanged);

            AppAddIn.TabViewActivated -= new TabViewEventHandler(App_TabViewActivated);
            AppAddIn.ApplicationSettingsChanged -= new ApplicationSettingsEventHandler(App_SettingsChanged);

            AppAddIn.DockingBarFloated -= AppAddIn_DockingBarFloated;
        }

        private void RemoveAppCommand()
        {
        }
        /// <summary>
        /// Folds a burst of shape changes into one refresh. On the private message it removes every
        /// further copy already queued for this window, then calls SelectedShapeChaged once. Five
        /// ShapeChanged events raised before the queue is pumped give five posts but a single
        /// refresh. All other messages go to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED)
            {
                IntPtr hWnd = Handle;

                do { } while (PeekMessage(ref msg, hWnd, WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED,
                       WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED, PM_REMOVE));

                SelectedShapeChaged();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        #region Event handling procedure

        /// <summary>
        /// A font change on the tab control redoes the layout of the current-layer group, the
        /// layer-combo mode and the hatch grids.
        /// </summary>
        private void rcControlsTabControl_FontChanged(object sender, EventArgs e)
        {
            UpdateControlsSizeAttribute();
        }

        private void UpdateControlsSizeAttribute()
        {
            UpdateCurrentChangeTabControlsSizeAndPosition();
            UpdateLayerTreeComboBoxState();
            UpdateHacthPageTabControlSizeAndPosition();
        }

        /// <summary>
        /// Refreshes the controls for the newly activated document. While the bar is hidden the
        /// event is ignored, and the visibility handler catches up later.
        /// </summary>
        private void App_DocumentActivated(object sender, DocumentEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Document doc = e.Document;

            UpdateControls(doc);

            UpdateCurrentLayerAttribute();
        }

        /// <summary>
        /// Central refresh. It enables or disables every group for the document or for null, and
        /// rebuilds combo items when needed. It then sorts the current selection into per-kind
        /// lists and, per kind, shows the value the selected shapes share or, when none of that
        /// kind is selected, the document default. A shared value turns into -1, or UNDEF_LAYER_ID
        /// for layers, as soon as two selected shapes differ.
        /// </summary>
        private void UpdateControls(Document doc)
        {
            bool docValid = true;
            if (doc == null)
                docValid = false;

            // Enabled states are read before being overwritten. A flip from disabled to enabled is
            // what triggers the item rebuilds and, for basic shapes, the default-settings resync
            // further down.
            bool prevEnabled = rcColorComboBox.Enabled;
            rcColorComboBox.Enabled = docValid;
            if (useRcColorListComboBox == true)
                rcColorListComboBox.Enabled = docValid;
            bool prevEnabled1 = rcLineTypeComboBox.Enabled;
            rcLineTypeComboBox.Enabled = docValid;
            lineTypeShowNameCheckBox.Enabled = docValid;
            bool prevEnabled2 = rcLineWidthComboBox.Enabled;
            rcLineWidthComboBox.Enabled = docValid;

            if (prevEnabled != docValid || (doc != null && rcColorComboBox.Items.Count == 0))
            {
                rcColorComboBox.UpdateComboBoxItems(doc, true);
                if (useRcColorListComboBox == true)
                    rcColorListComboBox.UpdateComboBoxItems(doc, true);
            }
            if (prevEnabled1 != docValid || (doc != null && rcLineTypeComboBox.Items.Count == 0))
                rcLineTypeComboBox.UpdateComboBoxItems(doc, true);
            if (prevEnabled2 != docValid || (doc != null && rcLineWidthComboBox.Items.Count == 0))
                rcLineWidthComboBox.UpdateComboBoxItems(doc, true);

            generalShapeSettingsGroupBox.Enabled = docValid;

            UpdateCurrentChangeTabControls(doc);
            UpdateLayerTabControls(doc);

            dimensionSettingsGroupBox.Enabled = docValid;
            leadSettingsGroupBox.Enabled = docValid;
            balloonSettingsGroupBox.Enabled = docValid;

            // Without a document, null colors are passed to the color controls.
            ColorItemCollection colors = doc?.Colors;

            rcLayerColorRadioButton.UpdateColors(colors);
            rcUserColorCellsControl.UpdateColors(colors);

            hatchSettingsGroupBox.Enabled = docValid;
            // Fill-color group state before this refresh; when it was disabled and hatches are
            // selected, the default hatch controls are resynced first.
            bool pervEnabled = fillColorGroupBox.Enabled;
            pointMarkerSettingsGroupBox.Enabled = docValid;
            textSettingsGroupBox.Enabled = docValid;

            // Without a document the method stops after disabling, and the selection lists keep
            // their previous contents.
            if (docValid == false)
                return;

            int colorNumber = -1;
            int linetypeNumber = -1;
            int linewidthNumber = -1;
            int layerID = UNDEF_LAYER_ID;
            int hatchTypeValue = -1;
            int hatchBackgroundColorNumber = -1;
            int hatchLayerID = UNDEF_LAYER_ID;
            int dimensionStartArrowType = -1;
            int dimensionEndArrowType = -1;
            int leadArrowType = -1;
            int balloonArrowType = -1;
            int pointMarkerType = -1;
            int textAlignType = -1;
            int textLayerID = UNDEF_LAYER_ID;

            selectedBasicShapes.Clear();
            selectedHatchShapes.Clear();
            selectedDimensionShapes.Clear();
            selectedLeadShapes.Clear();
            selectedBalloonShapes.Clear();
            selectedPointMarkerShapes.Clear();
            selectedTextShapes.Clear();
            selectedAllShapes.Clear();

            // Null shapes and layout shapes are skipped entirely, so they count in no list, not
            // even selectedAllShapes. Dimension shapes are matched by a subclass test, so an
            // instance of exactly DimensionShape lands in no kind list. A shape of any other kind
            // still goes into selectedAllShapes.
            foreach (SelectedShape selectedShape in doc.SelectionManager.SelectedShapes)
            {
                Shape shape = selectedShape.Shape;

                // レイアウト図形などの場合、とばす
                if (shape == null || (shape is LayoutShape))
                    continue;

                // 選択した図形に対して、図形の種類で振り分け
                if (shape is BasicShape)
                {
                    selectedBasicShapes.Add(selectedShape);
                }
                else if (shape.GetType().IsSubclassOf(typeof(DimensionShape)))
                {
                    selectedDimensionShapes.Add(selectedShape);
                }
                else if (shape is LeadShape)
                {
                    selectedLeadShapes.Add(selectedShape);
                }
                else if (shape is BalloonShape)
                {
                    selectedBalloonShapes.Add(selectedShape);
                }
                else if (shape is HatchShape)
                {
                    selectedHatchShapes.Add(selectedShape);
                }
                else if (shape is PointMarkerShape)
                {
                    selectedPointMarkerShapes.Add(selectedShape);
                }
                else if (shape is TextShape)
                {
                    selectedTextShapes.Add(selectedShape);
                }

                // 全ての種類の図形を選択図形リストに保存する
                selectedAllShapes.Add(selectedShape);
            }

            // 基本図形は選択している場合
            if (selectedBasicShapes.Count > 0)
            {
                generalShapeSettingsGroupBox.Text = Properties.Resources.generalShapeSettingsGroupBoxText_Selected;

                // The default combos are resynced before the selection's values are shown whenever
                // any of the three basic combos was just enabled.
                if (prevEnabled == false || prevEnabled1 == false || prevEnabled2 == false)
                    UpdateBasicShapeSettingsComboBoxs(doc);

                // Example: colors 5, 5 and 7 give 5 after two shapes and -1 at the third. The loop
                // ends early only once color, line type, width and layer are all mixed.
                for (int i = 0; i < selectedBasicShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedBasicShapes[i];
                    BasicShape shape = (BasicShape)(selectedShape.Shape);

                    if (i == 0)
                        colorNumber = shape.ColorNumber;
                    else if (colorNumber != shape.ColorNumber)
                        colorNumber = -1;

                    if (i == 0)
                        linetypeNumber = shape.LinetypeNumber;
                    else if (linetypeNumber != shape.LinetypeNumber)
                        linetypeNumber = -1;

                    if (i == 0)
                        linewidthNumber = shape.LinewidthNumber;
                    else if (linewidthNumber != shape.LinewidthNumber)
                        linewidthNumber = -1;

                    if (i == 0)
                        layerID = shape.LayerID;
                    else if (layerID != shape.LayerID)
                        layerID = UNDEF_LAYER_ID;

                    if (colorNumber == -1 && linetypeNumber == -1
                        && linewidthNumber == -1 && layerID == UNDEF_LAYER_ID)
                        break;
                }

                rcColorComboBox.SelectColor(colorNumber);
                rcColorListComboBox.SelectColor(colorNumber);

                rcLineTypeComboBox.SelectLineType(linetypeNumber);

                rcLineWidthComboBox.SelectLineWidth(linewidthNumber);

                Layer layer = null;
                // Layer hints come from the shared layer; with mixed layers, -1 is passed so the
                // combos show no layer value.
                if (layerID != UNDEF_LAYER_ID)
                    layer = doc.LayerTable.GetLayerByID(layerID);

                int layerColorNumber = (layer != null) ? (layer.Color.Number) : -1;
                rcColorComboBox.SetLayerColorNumber(layerColorNumber);
                rcColorListComboBox.SetLayerColorNumber(layerColorNumber);

                int layerLinetypeNumber = (layer != null) ? (layer.Linetype.Number) : -1;
                rcLineTypeComboBox.SetLayerLineTypeNumber(layerLinetypeNumber);

                int layerLinewidthNumber = (layer != null) ? (layer.Linewidth.Number) : -1;
                rcLineWidthComboBox.SetLayerLineWidthNumber(layerLinewidthNumber);
            }
            else
            {
                generalShapeSettingsGroupBox.Text = Properties.Resources.generalShapeSettingsGroupBoxText_Default;

                UpdateBasicShapeSettingsComboBoxs(doc);
            }

            if (selectedDimensionShapes.Count > 0)
            {
                dimensionSettingsGroupBox.Text = Properties.Resources.dimensionSettingsGroupBoxText_Selected;

                // Start and end arrows are compared separately, and the loop ends once both are
                // mixed.
                for (int i = 0; i < selectedDimensionShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedDimensionShapes[i];
                    DimensionShape shape = (DimensionShape)(selectedShape.Shape);

                    ArrowType startArrowType = ArrowType.Undef;
                    ArrowType endArrowType = ArrowType.Undef;
                    GetDimensionArrowType(shape, ref startArrowType, ref endArrowType);

                    if (i == 0)
                    {
                        dimensionStartArrowType = (int)startArrowType;
                        dimensionEndArrowType = (int)endArrowType;
                    }
                    else
                    {
                        if (dimensionStartArrowType != (int)startArrowType)
                            dimensionStartArrowType = -1;
                        if (dimensionEndArrowType != (int)endArrowType)
                            dimensionEndArrowType = -1;
                    }

                    if (dimensionStartArrowType == -1 && dimensionEndArrowType == -1)
                        break;
                }

                rcDimensionStartArrowTypeComboBox.SelectArrowType((ArrowType)dimensionStartArrowType);
                rcDimensionEndArrowTypeComboBox.SelectArrowType((ArrowType)dimensionEndArrowType);
            }
            else
            {
                dimensionSettingsGroupBox.Text = Properties.Resources.dimensionSettingsGroupBoxText_Default;

                UpdateDimensionSettingsComboBoxs(doc);
            }

            if (selectedLeadShapes.Count > 0)
            {
                leadSettingsGroupBox.Text = Properties.Resources.leadSettingsGroupBoxText_Selected;

                // The lead, balloon, point marker and text blocks track a single value each, so
                // their loops break at the first mismatch.
                for (int i = 0; i < selectedLeadShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedLeadShapes[i];
                    LeadShape shape = (LeadShape)(selectedShape.Shape);

                    if (i == 0)
                        leadArrowType = (int)shape.ArrowType;
                    else if (leadArrowType != (int)shape.ArrowType)
                    {
                        leadArrowType = -1;
                        break;
                    }
                }

                rcLeadArrowTypeComboBox.SelectArrowType((ArrowType)leadArrowType);
            }
            else
            {
                leadSettingsGroupBox.Text = Properties.Resources.leadSettingsGroupBoxText_Default;

                UpdateLeadSettingsComboBoxs(doc);
            }

            if (selectedBalloonShapes.Count > 0)
            {
                balloonSettingsGroupBox.Text = Properties.Resources.balloonSettingsGroupBoxText_Selected;

                for (int i = 0; i < selectedBalloonShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedBalloonShapes[i];
                    BalloonShape shape = (BalloonShape)(selectedShape.Shape);

                    if (i == 0)
                        balloonArrowType = (int)shape.ArrowType;
                    else if (balloonArrowType != (int)shape.ArrowType)
                    {
                        balloonArrowType = -1;
                        break;
                    }
                }

                rcBalloonArrowTypeComboBox.SelectArrowType((ArrowType)balloonArrowType);
            }
            else
            {
                balloonSettingsGroupBox.Text = Properties.Resources.balloonSettingsGroupBoxText_Default;

                UpdateBalloonSettingsComboBoxs(doc);
            }

            if (selectedHatchShapes.Count > 0)
            {
                hatchSettingsGroupBox.Text = Properties.Resources.hatchSettingsGroupBoxText_Selected;

                if (pervEnabled == false)
                    UpdateHatchSettingsControls(doc);

                // The background color is taken only from Normal hatches: the first Normal hatch
                // sets it, and a later Normal hatch with another color makes it -1. Hatches of
                // other types never affect it. Example: Pls, Normal(3), Normal(3) gives 3, and
                // adding Normal(8) gives -1.
                bool getBackgroundColorNumber = false;
                for (int i = 0; i < selectedHatchShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedHatchShapes[i];
                    HatchShape shape = (HatchShape)(selectedShape.Shape);
                    HatchType type = shape.HatchType;

                    if (i == 0)
                    {
                        hatchTypeValue = (int)type;
                        if (type == HatchType.Normal)
                        {
                            hatchBackgroundColorNumber = shape.BackgroundColorNumber;
                            getBackgroundColorNumber = true;
                        }
                        hatchLayerID = shape.LayerID;
                    }
                    else
                    {
                        if (hatchTypeValue != (int)type)
                            hatchTypeValue = -1;

                        if (getBackgroundColorNumber == false && type == HatchType.Normal)
                        {
                            hatchBackgroundColorNumber = shape.BackgroundColorNumber;
                            getBackgroundColorNumber = true;
                        }
                        else if (type == HatchType.Normal && hatchBackgroundColorNumber != shape.BackgroundColorNumber)
                            hatchBackgroundColorNumber = -1;

                        if (hatchLayerID != shape.LayerID)
                            hatchLayerID = UNDEF_LAYER_ID;
                    }

                    if (hatchTypeValue == -1 && hatchBackgroundColorNumber == -1 && hatchLayerID == UNDEF_LAYER_ID)
                        break;
                }

                SelectHatchStyleRadioButtonValue((HatchType)hatchTypeValue);

                // With mixed types the fill-color group is cleared; otherwise it shows the shared
                // color, and the layer-color button shows the color of the shared hatch layer.
                if (hatchTypeValue == -1)
                {
                    SetColorToHatchFillColorGroupBox(-1);
                }
                else
                {
                    SetColorToHatchFillColorGroupBox(hatchBackgroundColorNumber, hatchLayerID);
                }

                if (docValid && hatchTypeValue == 0)
                    fillColorGroupBox.Enabled = true;
                else
                    fillColorGroupBox.Enabled = false;
            }
            else
            {
                hatchSettingsGroupBox.Text = Properties.Resources.hatchSettingsGroupBoxText_Default;

                UpdateHatchSettingsControls(doc);
            }
            // The Custom button's enabled state is refreshed on every call, whatever is selected.
            UpdateHatchStyleCustomRadioButtonState(doc);

            if (selectedPointMarkerShapes.Count > 0)
            {
                pointMarkerSettingsGroupBox.Text = Properties.Resources.pointMarkerSettingsGroupBoxText_Selected;

                for (int i = 0; i < selectedPointMarkerShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedPointMarkerShapes[i];
                    PointMarkerShape shape = (PointMarkerShape)(selectedShape.Shape);

                    if (i == 0)
                        pointMarkerType = (int)shape.MarkerType;
                    else if (pointMarkerType != (int)shape.MarkerType)
                    {
                        pointMarkerType = -1;
                        break;
                    }
                }

                rcPointMarkerTypeComboBox.SelectPointMarkerType((PointMarkerType)pointMarkerType);
            }
            else
            {
                pointMarkerSettingsGroupBox.Text = Properties.Resources.pointMarkerSettingsGroupBoxText_Default;

                UpdatePointMarkerSettingsComboBoxs(doc);
            }

            if (selectedTextShapes.Count > 0)
            {
                textSettingsGroupBox.Text = Properties.Resources.textSettingsGroupBoxText_Selected;

                for (int i = 0; i < selectedTextShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedTextShapes[i];
                    TextShape shape = (TextShape)(selectedShape.Shape);

                    if (i == 0)
                        textAlignType = (int)shape.Alignment;
                    else if (textAlignType != (int)shape.Alignment)
                    {
                        textAlignType = -1;
                        break;
                    }
                }

                rcAlignmentComboBox.SelectAlignmentType((Alignment)textAlignType);
            }
            else
            {
                textSettingsGroupBox.Text = Properties.Resources.textSettingsGroupBoxText_Default;

                UpdateTextSettingsComboBoxs(doc);
            }

            // With shapes selected and the combo listing layers, it shows their shared layer, or
            // UNDEF_LAYER_ID when the layers differ. Otherwise it shows the current layer, or in
            // group mode the current layer's parent group, with -1 when there is no parent.
            if (selectedAllShapes.Count > 0 && showLayerInComboBoxCheckBox.Checked == true)
            {
                currentLayerGroupBox.Text = Properties.Resources.layerInfoLabelText_SelectedShapesLayer;

                for (int i = 0; i < selectedAllShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedAllShapes[i];
                    Shape shape = selectedShape.Shape;
                    if (i == 0)
                        textLayerID = shape.LayerID;
                    else if (textLayerID != shape.LayerID)
                    {
                        textLayerID = UNDEF_LAYER_ID;
                        break;
                    }
                }

                rcLayerTreeComboBox.SetSelectedLayer(textLayerID);
            }
            else
            {
                currentLayerGroupBox.Text = Properties.Resources.layerInfoLabelText_CurrentLayer;

                Layer layer = doc.LayerTable.CurrentLayer;
                int selectLayerID = -1;

                if (rcLayerTreeComboBox.WithLayer)
                {
                    selectLayerID = layer.ID;
                }
                else
                {
                    Layer layerGroup = layer.ParentLayer;
                    if (layerGroup != null)
                        selectLayerID = layerGroup.ID;
                }

                rcLayerTreeComboBox.SetSelectedLayer(selectLayerID);
            }
        }

        /// <summary>
        /// Reads the start and end arrow types for the dimension kinds that have them. Radius
        /// dimensions report only a start arrow, and kinds not listed keep Undef on both sides.
        /// </summary>
        private void GetDimensionArrowType
            (DimensionShape shape, ref ArrowType startArrowType, ref ArrowType endArrowType)
        {
            startArrowType = ArrowType.Undef;
            endArrowType = ArrowType.Undef;

            if (shape is LinearDimensionShape)
            {
                startArrowType = ((LinearDimensionShape)(shape)).StartArrowType;
                endArrowType = ((LinearDimensionShape)(shape)).EndArrowType;
            }
            else if (shape is DiameterDimensionShape)
            {
                startArrowType = ((DiameterDimensionShape)(shape)).StartArrowType;
                endArrowType = ((DiameterDimensionShape)(shape)).EndArrowType;
            }
            else if (shape is RadiusDimensionShape)
            {
                startArrowType = ((RadiusDimensionShape)(shape)).StartArrowType;
            }
            else if (shape is ArcDimensionShape)
            {
                startArrowType = ((ArcDimensionShape)(shape)).StartArrowType;
                endArrowType = ((ArcDimensionShape)(shape)).EndArrowType;
            }
            else if (shape is AngularDimensionShape)
            {
                startArrowType = ((AngularDimensionShape)(shape)).StartArrowType;
                endArrowType = ((AngularDimensionShape)(shape)).EndArrowType;
            }
        }

        /// <summary>
        /// Writes one side's arrow type. For radius dimensions only the start side is written, and
        /// kinds not listed are left unchanged.
        /// </summary>
        private void SetDimensionArrowType(DimensionShape shape, bool startSide, ArrowType arrowType)
        {
            if (shape is LinearDimensionShape)
            {
                if (startSide)
                {
                    ((LinearDimensionShape)(shape)).StartArrowType = arrowType;
                    return;
                }
                ((LinearDimensionShape)(shape)).EndArrowType = arrowType;
            }
            else if (shape is DiameterDimensionShape)
            {
                if (startSide)
                {
                    ((DiameterDimensionShape)(shape)).StartArrowType = arrowType;
                    return;
                }
                ((DiameterDimensionShape)(shape)).EndArrowType = arrowType;
            }
            else if (shape is RadiusDimensionShape)
            {
                if (startSide)
                {
                    ((RadiusDimensionShape)(shape)).StartArrowType = arrowType;
                    return;
                }
            }
            else if (shape is ArcDimensionShape)
            {
                if (startSide)
                {
                    ((ArcDimensionShape)(shape)).StartArrowType = arrowType;
                    return;
                }
                ((ArcDimensionShape)(shape)).EndArrowType = arrowType;
                return;
            }
            else if (shape is AngularDimensionShape)
            {
                if (startSide)
                {
                    ((AngularDimensionShape)(shape)).StartArrowType = arrowType;
                    return;
                }
                ((AngularDimensionShape)(shape)).EndArrowType = arrowType;
            }
        }

        /// <summary>
        /// Shows the document's default basic-shape color, line type and width. The current layer's
        /// values are fed as layer hints only when no basic shape is selected; with a selection,
        /// UpdateControls supplies the shared layer's values instead.
        /// </summary>
        private void UpdateBasicShapeSettingsComboBoxs(Document doc)
        {
            if (doc == null)
                return;

            Layer currentLayer = doc.LayerTable.CurrentLayer;
            BasicShapeSettings basicShapeSettings = doc.BasicShapeSettings;

            rcColorComboBox.SelectColor(basicShapeSettings.Color.Number);
            rcColorListComboBox.SelectColor(basicShapeSettings.Color.Number);

            rcLineTypeComboBox.SelectLineType(basicShapeSettings.Linetype.Number);

            rcLineWidthComboBox.SelectLineWidth(basicShapeSettings.Linewidth.Number);

            if (selectedBasicShapes.Count == 0)
            {
                int currentColorNumber = (currentLayer != null) ? (currentLayer.Color.Number) : -1;
                rcColorComboBox.SetLayerColorNumber(currentColorNumber);
                rcColorListComboBox.SetLayerColorNumber(currentColorNumber);

                int currentLinetypeNumber = (currentLayer != null) ? (currentLayer.Linetype.Number) : -1;
                rcLineTypeComboBox.SetLayerLineTypeNumber(currentLinetypeNumber);

                int currentLinewidthNumber = (currentLayer != null) ? (currentLayer.Linewidth.Number) : -1;
                rcLineWidthComboBox.SetLayerLineWidthNumber(currentLinewidthNumber);
            }
        }

        /// <summary>
        /// Shows the document's default dimension arrows. The lead, balloon, point marker and text
        /// counterparts below follow the same null-check-then-select pattern.
        /// </summary>
        private void UpdateDimensionSettingsComboBoxs(Document doc)
        {
            if (doc == null)
                return;

            DimensionSettings dimensionSettings = doc.DimensionSettings;

            rcDimensionStartArrowTypeComboBox.SelectArrowType(dimensionSettings.StartArrowType);
            rcDimensionEndArrowTypeComboBox.SelectArrowType(dimensionSettings.EndArrowType);
        }

        private void UpdateLeadSettingsComboBoxs(Document doc)
        {
            if (doc == null)
                return;

            LeadSettings leadSettings = doc.LeadSettings;
            rcLeadArrowTypeComboBox.SelectArrowType(leadSettings.ArrowType);
        }

        private void UpdateBalloonSettingsComboBoxs(Document doc)
        {
            if (doc == null)
                return;

            BalloonSettings balloonSettings = doc.BalloonSettings;
            rcBalloonArrowTypeComboBox.SelectArrowType(balloonSettings.ArrowType);
        }

        private void UpdatePointMarkerSettingsComboBoxs(Document doc)
        {
            if (doc == null)
                return;

            PointMarkerSettings PointMarkerSettings = doc.PointMarkerSettings;
            rcPointMarkerTypeComboBox.SelectPointMarkerType(PointMarkerSettings.MarkerType);
        }

        private void UpdateTextSettingsComboBoxs(Document doc)
        {
            if (doc == null)
                return;

            TextSettings textSettings = doc.TextSettings;
            rcAlignmentComboBox.SelectAlignmentType(textSettings.Alignment);
        }

        /// <summary>
        /// Refreshes the default basic-shape combos, the hatch controls, the layer list and the
        /// attribute combos, in that order. It then runs a selection refresh when any kind list is
        /// non-empty.
        /// </summary>
        private void App_CurrentLayerChanged(object sender, CurrentLayerChangedEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            SetLayerColorLinetypeLineWidth();
            SetLayerColorHatchFillColor();

            UpdateLayerGroupToLayerListBox();

            UpdateCurrentLayerAttribute();

            SelectedShapeChaged();
        }

        private void App_LayerAdded(object sender, LayerEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            UpdateLayerGroupToLayerListBox();
        }

        /// <summary>
        /// Runs the same refresh chain as App_CurrentLayerChanged.
        /// </summary>
        private void App_LayerChanged(object sender, LayerChangedEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            SetLayerColorLinetypeLineWidth();
            SetLayerColorHatchFillColor();

            UpdateLayerGroupToLayerListBox();

            UpdateCurrentLayerAttribute();

            SelectedShapeChaged();
        }

        /// <summary>
        /// Rebuilds the list for the selected group, then selects the reordered layer in it.
        /// </summary>
        private void App_LayerOrderChanged(object sender, LayerOrderChangedEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Layer layer = e.Layer;

            UpdateLayerGroupToLayerListBox();
            layerListBox.SelectedItem = layer;
        }

        /// <summary>
        /// Removes the reported layer from the list box.
        /// </summary>
        private void App_LayerDeleting(object sender, LayerDeletingEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Layer layer = e.Layer;
            DeleteLayerFromLayerListBox(layer);
        }

        private void App_CustomHatchAdded(object sender, CustomHatchEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            int customHatchsCount = doc.CustomHatchs.Count;
            UpdateHatchStyleCustomRadioButtonState(customHatchsCount);
        }

        /// <summary>
        /// A count of 1 is treated as the last custom hatch going away, so Custom is disabled by
        /// passing 0. With more than one custom hatch nothing changes.
        /// </summary>
        private void App_CustomHatchDeleting(object sender, CustomHatchDeletingEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            int customHatchsCount = doc.CustomHatchs.Count;
            if (customHatchsCount == 1)
            {
                UpdateHatchStyleCustomRadioButtonState(0);
            }
        }

        /// <summary>
        /// Posts a message instead of refreshing directly, so that many shape changes in one
        /// operation lead to one UpdateControls call, made from WndProc.
        /// </summary>
        private void App_ShapeChanged(object sender, ShapeEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            PostMessage(this.Handle, WM_RC_CONTROLS_ADDIN_SHAPE_CHANGED, 0, 0);
        }

        /// <summary>
        /// Refreshes only when some kind list holds shapes. A selection made only of other shape
        /// kinds, or an empty selection, skips the refresh.
        /// </summary>
        private void SelectedShapeChaged()
        {
            if (selectedBasicShapes.Count > 0
                || selectedHatchShapes.Count > 0
                || selectedDimensionShapes.Count > 0
                || selectedLeadShapes.Count > 0
                || selectedBalloonShapes.Count > 0
                || selectedPointMarkerShapes.Count > 0
                || selectedTextShapes.Count > 0
                )
            {
                Document doc = AppAddIn.ActiveDocument;
                if (doc == null)
                    return;

                UpdateControls(doc);
            }
        }

        private void SetLayerColorLinetypeLineWidth()
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            UpdateBasicShapeSettingsComboBoxs(doc);
        }

        private void SetLayerColorHatchFillColor()
        {
            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            UpdateHatchSettingsControls(doc);
        }

        private void App_ShapeSettingsEventHandler(object sender, ShapeSettingsEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            UpdateControls(doc);
        }

        private void App_SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            UpdateControls(doc);
        }

        /// <summary>
        /// A shape is editable when both its drawing and its layer are current, or when both are in
        /// Edit state. Anything else, such as a ReadOnly layer in a non-current drawing, is skipped
        /// by every edit loop.
        /// </summary>
        private bool IsEditableShape(Shape shape)
        {
            if (shape.Drawing.IsCurrent && shape.Layer.IsCurrent)
                return true;

            if (shape.Drawing.State == ShapeState.Edit && shape.Layer.State == ShapeState.Edit)
                return true;

            return false;
        }

        #region 基本図形の設定

        /// <summary>
        /// Both color combos share one apply path through ColorComboBox_SelectionChange.
        /// </summary>
        private void rcColorComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int colorNumber = rcColorComboBox.GetSelectedColorNumber();
            ColorComboBox_SelectionChange(colorNumber);
        }

        private void rcColorListComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int colorNumber = rcColorListComboBox.GetSelectedColorNumber();
            ColorComboBox_SelectionChange(colorNumber);
        }

        /// <summary>
        /// Negative numbers, which mark a mixed pick, are ignored. With basic shapes selected, each
        /// editable one of another color is changed inside a lazily opened undo unit. Otherwise the
        /// default color is replaced when it differs and no outer undo unit is open.
        /// </summary>
        private void ColorComboBox_SelectionChange(int colorNumber)
        {
            if (colorNumber < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedBasicShapes.Count > 0)
            {
                bool beginUndoUnit = false;

                for (int i = 0; i < selectedBasicShapes.Count; i++)
                {
                    BasicShape shape = (BasicShape)(selectedBasicShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (colorNumber == shape.ColorNumber)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    shape.ColorNumber = colorNumber;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                BasicShapeSettings basicShapeSettings = doc.BasicShapeSettings;
                ColorItem color = doc.Colors.GetColorByNumber(colorNumber);
                if (!basicShapeSettings.Color.Equals(color)
                    && doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    basicShapeSettings.Color = color;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        /// <summary>
        /// Line-type twin of ColorComboBox_SelectionChange. It compares by Number for shapes and by
        /// Equals for the default setting, and ignores a null pick.
        /// </summary>
        private void rcLineTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LinetypeItem lineType = rcLineTypeComboBox.GetSelectedLineType();
            if (lineType == null)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedBasicShapes.Count > 0)
            {
                bool beginUndoUnit = false;
                for (int i = 0; i < selectedBasicShapes.Count; i++)
                {
                    BasicShape shape = (BasicShape)(selectedBasicShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (lineType.Number == shape.LinetypeNumber)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }
                    shape.LinetypeNumber = lineType.Number;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                BasicShapeSettings basicShapeSettings = doc.BasicShapeSettings;
                if (!basicShapeSettings.Linetype.Equals(lineType)
                    && doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    basicShapeSettings.Linetype = lineType;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        /// <summary>
        /// Line-width twin of the line-type handler, with the same comparisons and undo handling.
        /// </summary>
        private void rcLineWidthComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LinewidthItem lineWidth = rcLineWidthComboBox.GetSelectedLineWidth();
            if (lineWidth == null)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedBasicShapes.Count > 0)
            {
                bool beginUndoUnit = false;
                for (int i = 0; i < selectedBasicShapes.Count; i++)
                {
                    BasicShape shape = (BasicShape)(selectedBasicShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (lineWidth.Number == shape.LinewidthNumber)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }
                    shape.LinewidthNumber = lineWidth.Number;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                BasicShapeSettings basicShapeSettings = doc.BasicShapeSettings;
                if (!basicShapeSettings.Linewidth.Equals(lineWidth)
                    && doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    basicShapeSettings.Linewidth = lineWidth;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        #endregion
        #region 寸法図形の設定

        /// <summary>
        /// The sending combo's Name decides which side is edited, so both dimension combos share
        /// this handler. Shapes whose arrow on that side reads -1 are skipped. When nothing
        /// changed, for example because every shape already had that arrow or none was editable,
        /// UpdateControls redraws the combos with the real state.
        /// </summary>
        private void rcDimensionArrowTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bool startSide = (((ComboBox)sender).Name == "rcDimensionStartArrowTypeComboBox") ? true : false;

            ArrowType arrowType = ArrowType.Undef;
            if (startSide)
                arrowType = rcDimensionStartArrowTypeComboBox.GetSelectedArrowType();
            else
                arrowType = rcDimensionEndArrowTypeComboBox.GetSelectedArrowType();
            if ((int)arrowType < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedDimensionShapes.Count > 0)
            {
                bool beginUndoUnit = false;

                for (int i = 0; i < selectedDimensionShapes.Count; i++)
                {
                    SelectedShape selectedShape = selectedDimensionShapes[i];
                    DimensionShape shape = (DimensionShape)(selectedShape.Shape);
                    if (IsEditableShape(shape) == false)
                        continue;

                    ArrowType startArrowType = ArrowType.Undef;
                    ArrowType endArrowType = ArrowType.Undef;
                    GetDimensionArrowType(shape, ref startArrowType, ref endArrowType);

                    ArrowType curArrowType = (startSide) ? startArrowType : endArrowType;
                    if ((int)curArrowType == -1)
                        continue;
                    if (arrowType == curArrowType)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    SetDimensionArrowType(shape, startSide, arrowType);
                }

                if (beginUndoUnit)
                {
                    doc.UndoManager.EndUndoUnit();
                    return;
                }

                // 以下の場合、コンボボックスの状態を再描画する必要がある
                //1.矢印の種類が変更体でない
                //2.複数の寸法図形を選択する時、選択した寸法図形の間の矢印の種類が異なる場合
                UpdateControls(doc);
                return;
            }

            DimensionSettings dimensionSettings = doc.DimensionSettings;
            ArrowType settingArrowType = startSide ? dimensionSettings.StartArrowType : dimensionSettings.EndArrowType;
            if ((int)arrowType != -1 && settingArrowType != arrowType
                && doc.UndoManager.IsInUndoUnit == false)
            {
                doc.UndoManager.BeginUndoUnit();
                if (startSide)
                    dimensionSettings.StartArrowType = arrowType;
                else
                    dimensionSettings.EndArrowType = arrowType;
                doc.UndoManager.EndUndoUnit();
            }
        }

        #endregion
        #region 引出線図形の設定

        /// <summary>
        /// Lead arrow handler: the same shapes-or-defaults split and lazily opened undo unit as the
        /// other handlers, with negative picks ignored.
        /// </summary>
        private void rcLeadArrowTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ArrowType arrowType = rcLeadArrowTypeComboBox.GetSelectedArrowType();
            if ((int)arrowType < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedLeadShapes.Count > 0)
            {
                bool beginUndoUnit = false;
                for (int i = 0; i < selectedLeadShapes.Count; i++)
                {
                    LeadShape shape = (LeadShape)(selectedLeadShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (arrowType == shape.ArrowType)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    shape.ArrowType = arrowType;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                LeadSettings leadSettings = doc.LeadSettings;
                if (leadSettings.ArrowType != arrowType && doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    leadSettings.ArrowType = arrowType;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        #endregion
        #region 注釈文図形の設定

        /// <summary>
        /// Balloon arrow twin of the lead arrow handler.
        /// </summary>
        private void rcBalloonArrowTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ArrowType arrowType = rcBalloonArrowTypeComboBox.GetSelectedArrowType();
            if ((int)arrowType < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedBalloonShapes.Count > 0)
            {
                bool beginUndoUnit = false;

                for (int i = 0; i < selectedBalloonShapes.Count; i++)
                {
                    BalloonShape shape = (BalloonShape)(selectedBalloonShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (arrowType == shape.ArrowType)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    shape.ArrowType = arrowType;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                BalloonSettings balloonSettings = doc.BalloonSettings;
                if (balloonSettings.ArrowType != arrowType && doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    balloonSettings.ArrowType = arrowType;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        #endregion
        #region 点記号図形指定の設定

        /// <summary>
        /// Point-marker twin of the lead arrow handler: a negative pick is ignored, and differing
        /// editable shapes or the default are changed.
        /// </summary>
        private void rcPointMarkerTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            PointMarkerType pointMarkerType = rcPointMarkerTypeComboBox.GetSelectedPointMarkerType();
            if ((int)pointMarkerType < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedPointMarkerShapes.Count > 0)
            {
                bool beginUndoUnit = false;

                for (int i = 0; i < selectedPointMarkerShapes.Count; i++)
                {
                    PointMarkerShape shape = (PointMarkerShape)(selectedPointMarkerShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (pointMarkerType == shape.MarkerType)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }
                    shape.MarkerType = pointMarkerType;

                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                PointMarkerSettings pointMarkerSettings = doc.PointMarkerSettings;
                if (pointMarkerSettings.MarkerType != pointMarkerType &&
                    doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    pointMarkerSettings.MarkerType = pointMarkerType;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }
        #endregion
        #region テキストの設定

        /// <summary>
        /// Changing the alignment also moves the anchor point. GetAdjustAlignmentPoint computes the
        /// new point from the old point, the layout width and height, the angle, and the old and
        /// new alignment. The point is written before the alignment, so the old alignment is still
        /// on the shape when the new point is computed.
        /// </summary>
        private void rcAlignmentComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Alignment alignment = rcAlignmentComboBox.GetSelectedAlignmentType();
            if ((int)alignment < 0)
                return;

            Document doc = AppAddIn.ActiveDocument;
            if (doc == null)
                return;

            if (selectedTextShapes.Count > 0)
            {
                bool beginUndoUnit = false;

                for (int i = 0; i < selectedTextShapes.Count; i++)
                {
                    TextShape shape = (TextShape)(selectedTextShapes[i].Shape);
                    if (IsEditableShape(shape) == false)
                        continue;
                    if (alignment == shape.Alignment)
                        continue;

                    if (beginUndoUnit == false && doc.UndoManager.IsInUndoUnit == false)
                    {
                        doc.UndoManager.BeginUndoUnit();
                        beginUndoUnit = true;
                    }

                    double width = shape.LayoutWidth;
                    double height = shape.LayoutHeight;
                    Point2d oldPoint = shape.Point;
                    double angle = shape.Angle;
                    Point2d newPoint = RcAlignmentComboBox.GetAdjustAlignmentPoint
                        (AppAddIn.Geometry, oldPoint, width, height, angle, shape.Alignment, alignment);

                    shape.Point = newPoint;
                    shape.Alignment = alignment;
                }

                if (beginUndoUnit)
                    doc.UndoManager.EndUndoUnit();
            }
            else
            {
                TextSettings textSettings = doc.TextSettings;
                if (textSettings.Alignment != alignment &&
                    doc.UndoManager.IsInUndoUnit == false)
                {
                    doc.UndoManager.BeginUndoUnit();
                    textSettings.Alignment = alignment;
                    doc.UndoManager.EndUndoUnit();
                }
            }
        }

        #endregion
        #region Options
        /// <summary>
        /// Redoes the layout and refreshes the selected-shape color. It then resizes the floating
        /// bar only when the host uses the display font and any of the flag, font name or ratio
        /// changed. The cached values are replaced in every case, so the next comparison uses the
        /// latest settings.
        /// </summary>
        private void App_SettingsChanged(object sender, ApplicationSettingsEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            //変更したサンプルアドインの設定をサンプルアドインに反映内容を変更する
            UpdateControlsSizeAttribute();

            // 選択ずみ図形色表示更新する
            UpdateAppSettingControls();

            ApplicationSettings aset = e.Settings;
            bool new_changeDisplayFont = aset.ChangeDisplayFont;
            string new_ffname = aset.DisplayFontName;
            double new_ffratio = aset.DisplayFontRatio;

            if (AppAddIn.Application.AddInManager.UseDisplayFont)
            {
                if (changeDisplayFont != new_changeDisplayFont
                    || fontName != new_ffname
                    || fontRatio != new_ffratio)
                {
                    AdjustFloatingBar();
                }
            }
            changeDisplayFont = new_changeDisplayFont;
            fontName = new_ffname;
            fontRatio = new_ffratio;
        }

        /// <summary>
        /// Rescales the layer-state icons to the font with scale = font height / default icon
        /// height * 0.81. A 20-pixel font with 16-pixel default icons gives 1.0125.
        /// </summary>
        private void thisControl_FontChanged(object sender, EventArgs e)
        {
            // レイヤ状態イメージサイズ配列のスケール更新させる

            // 基底画像サイズを取得する
            Size imgSize = this.rcIconImageList.LayerStateImageListDefaultSize;
            int base_size = imgSize.Height;

            // Windowsフォント高さとアイコンサイズの比により、
            // レイヤ状態イメージのサイズ配列を更新する
            // スケール率を画像、テキストおよびアイコン画像、
            // 余白のバランスを考慮すると、画像サイズが0.81倍を対応する表示サイズにする
            double scale = (double)(this.Font.Height) / (double)base_size * 0.81;

            rcIconImageList.UpdateLayerStateImageWideListSizeScale(scale);
        }

        /// <summary>
        /// Shows the selected-shape color setting, stored as a 32-bit ARGB integer, in the RGB-mode
        /// combo.
        /// </summary>
        private void UpdateAppSettingControls()
        {
            if (AppAddIn == null)
                return;

            Color color = Color.FromArgb(AppAddIn.Settings.SelectedShapeColor);
            rcSelectedShapeColorComboBox.ColorRGBModeValue = color;
        }

        #endregion
        #region フローティング・ウィンドウ命令処理

        /// <summary>
        /// Resizes only when the floated bar is this add-in's custom bar, matched by unique name.
        /// </summary>
        private void AppAddIn_DockingBarFloated(object sender, DockingBarEventArgs e)
        {
            if (!myAddInDockingBar.Visible)
                return;

            DockingBar dockingBar = e.DockingBar;
            if (dockingBar is CustomDockingBar &&
                ((CustomDockingBar)dockingBar).UniqueName == AppAddIn.myAddInUniqueName)
            {
                AdjustFloatingBar();
            }
        }

        /// <summary>
        /// Reacts only to this add-in's bar. Showing it refreshes everything from the active
        /// document, catching up on events skipped while it was hidden; hiding it passes null,
        /// which disables all groups.
        /// </summary>
        private void AppAddIn_DockingBarVisibleChanged(object sender, DockingBarEventArgs e)
        {
            //対象以外の場合、そのまま終了する
            DockingBar dockingBar = e.DockingBar;
            if (dockingBar is CustomDockingBar &&
                ((CustomDockingBar)dockingBar).UniqueName == myAddInDockingBar.UniqueName)
            {
                if (dockingBar.Visible)
                {
                    // サンプルドッキングウィンドウを可視状態に変更する時、控えられてできるコントロールを活発させる。
                    Document doc = AppAddIn.ActiveDocument;
                    UpdateControls(doc);
                    UpdateAppSettingControls();
                }
                else
                {
                    // ドッキングウィンドウのコントロールを非可視状態に変更すること
                    UpdateControls(null);
                }
            }
        }
        #endregion

        #region オプション

        /// <summary>
        /// Stores the picked color as its ARGB integer, the inverse of UpdateAppSettingControls.
        /// </summary>
        private void rcSelectedShapeColorComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // 「選択ずみ図形色」入力パレットを使って決めた色

            Color newColor = rcSelectedShapeColorComboBox.ColorRGBModeValue;

            int colorValue = newColor.ToArgb();

            AppAddIn.Settings.SelectedShapeColor = colorValue;
        }

        #endregion
        #region 色図形リストなしコンボボックスの制御

        /// <summary>
        /// Copies the check box into the line-type combo's ShowName flag.
        /// </summary>
        private void lineTypeShowNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            rcLineTypeComboBox.ShowName = checkBox.Checked;
        }
        #endregion

        #region ボタンクリック時の処理

        private void dimensionSettingsButton_Click(object sender, EventArgs e)
        {
            SetDimensionSetting();
        }

        private void leadSettingsButton_Click(object sender, EventArgs e)
        {
            SetLeadSetting();
        }

        private void balloonSettingsButton_Click(object sender, EventArgs e)
        {
            SetBalloonSetting();
        }

        private void pointMarkerSettingsButton_Click(object sender, EventArgs e)
        {
            SetPointMarkerSetting();
        }

        private void textSettingsButton_Click(object sender, EventArgs e)
        {
            SetTextSetting();
        }

        /// <summary>
        /// Return handling for the dimension, lead, balloon, point marker and text buttons follows
        /// the hatch button: PreviewKeyDown marks Return as input so that KeyDown can run the same
        /// action as Click.
        /// </summary>
        private void dimensionSettingsButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        private void dimensionSettingsButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SetDimensionSetting();
            }
        }

        private void leadSettingsButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        private void leadSettingsButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SetLeadSetting();
            }
        }

        private void balloonSettingsButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        private void balloonSettingsButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SetBalloonSetting();
            }
        }

        private void pointMarkerSettingsButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        private void pointMarkerSettingsButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SetPointMarkerSetting();
            }
        }

        private void textSettingsButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.IsInputKey = true;
        }

        private void textSettingsButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SetTextSetting();
            }
        }

        /// <summary>
        /// Each settings action runs the host's edit command for the selected shapes of its kind
        /// when any exist, or the default-settings command otherwise.
        /// </summary>
        private void SetDimensionSetting()
        {
            if (selectedDimensionShapes.Count > 0)
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.EditChangeDimensionSetting);
            }
            else
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.SettingsDimensionSetting);
            }
        }

        private void SetLeadSetting()
        {
            if (selectedLeadShapes.Count > 0)
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.EditChangeLeadSetting);
            }
            else
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.SettingsLeadSetting);
            }
        }

        private void SetBalloonSetting()
        {
            if (selectedBalloonShapes.Count > 0)
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.EditChangeBalloonSetting);
            }
            else
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.SettingsBalloonSetting);
            }
        }

        private void SetPointMarkerSetting()
        {
            if (selectedPointMarkerShapes.Count > 0)
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.EditChangePointMarkerSetting);
            }
            else
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.SettingsPointMarkerSetting);
            }
        }

        private void SetTextSetting()
        {
            if (selectedTextShapes.Count > 0)
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.EditChangeTextSetting);
            }
            else
            {
                AppAddIn.CommandManager.ExecuteCommand(CommandNames.SettingsTextSetting);
            }
        }

        #endregion

        #region Method
        // フローティング状態の場合、タブコントロールの大きさに合わせてバーの大きさを調整する
        private void AdjustFloatingBar()
        {
            // Looks up the bar by the add-in's unique name and, only while it floats, passes the
            // tab control's right and bottom edges so the bar is sized to fit it.
            CustomDockingBar dockingBar = AppAddIn.DockingBars.Find(AppAddIn.myAddInUniqueName);
            if (dockingBar != null && dockingBar.Floating)
            {
                int right = rcControlsTabControl.Bounds.Right;
                int bottom = rcControlsTabControl.Bounds.Bottom;
                dockingBar.AdjustFloatingBar(right, bottom);
            }
        }
        #endregion

        #endregion

        #endregion

    }
}
