namespace RCAddInControlsSampleCS
{
    partial class DockingBarUserControl
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockingBarUserControl));
            this.rcControlsTabControl = new System.Windows.Forms.TabControl();
            this.colorTabPage = new System.Windows.Forms.TabPage();
            this.generalShapeSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcColorComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcColorComboBox();
            this.lineTypeShowNameCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rcLineWidthComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcLineWidthComboBox();
            this.rcLineTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcLineTypeComboBox();
            this.currentChangeTabPage = new System.Windows.Forms.TabPage();
            this.currentDrawingGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcDrawingComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcDrawingComboBox();
            this.currentDrawingLayoutGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcDrawingLayoutComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcDrawingLayoutComboBox();
            this.addPaperNameCheckBox = new System.Windows.Forms.CheckBox();
            this.currentLayerGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.showLayerInComboBoxCheckBox = new System.Windows.Forms.CheckBox();
            this.rcLayerTreeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcLayerTreeComboBox();
            this.layerPropertyButton1 = new System.Windows.Forms.Button();
            this.layerListBox = new System.Windows.Forms.ListBox();
            this.upOneLevelButton = new System.Windows.Forms.Button();
            this.layerTabPage = new System.Windows.Forms.TabPage();
            this.layerTreeViewGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcLayerTreeView = new ObleTia.ObleTiaCAD.UI.Controls.RcLayerTreeView();
            this.expandAllButton = new System.Windows.Forms.Button();
            this.layerPropertyButton2 = new System.Windows.Forms.Button();
            this.autoExpandCheckBox = new System.Windows.Forms.CheckBox();
            this.currentLayerSettingGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcCurrentLayerColorComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcColorComboBox();
            this.rcCurrentLayerLineWidthComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcLineWidthComboBox();
            this.rcCurrentLayerLineTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcLineTypeComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.arrowTabPage = new System.Windows.Forms.TabPage();
            this.dimensionSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.dimensionSettingsButton = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.rcDimensionEndArrowTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.rcDimensionStartArrowTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox();
            this.balloonSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.balloonSettingsButton = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.rcBalloonArrowTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox();
            this.leadSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.leadSettingsButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.rcLeadArrowTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox();
            this.hatchPage = new System.Windows.Forms.TabPage();
            this.hatchSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.hatchStyleGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.hatchStyleRadioButton4 = new System.Windows.Forms.RadioButton();
            this.hatchStyleRadioButton0 = new System.Windows.Forms.RadioButton();
            this.hatchStyleRadioButton3 = new System.Windows.Forms.RadioButton();
            this.hatchStyleRadioButton2 = new System.Windows.Forms.RadioButton();
            this.hatchStyleRadioButton1 = new System.Windows.Forms.RadioButton();
            this.hatchSettingsButton = new System.Windows.Forms.Button();
            this.fillColorGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.rcLayerColorRadioButton = new ObleTia.ObleTiaCAD.UI.Controls.RcLayerColorRadioButton();
            this.selectedColorNumberLabel = new System.Windows.Forms.Label();
            this.userColorCellsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcUserColorCellsControl = new ObleTia.ObleTiaCAD.UI.Controls.RcUserColorCellsControl();
            this.standardColorGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.rcStandardColorCellsControl = new ObleTia.ObleTiaCAD.UI.Controls.RcStandardColorCellsControl();
            this.pointMarkerTabPage = new System.Windows.Forms.TabPage();
            this.rcColorListComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcColorListComboBox();
            this.rcSelectedShapeColorComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcColorComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pointMarkerSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.pointMarkerSettingsButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.rcPointMarkerTypeComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcPointMarkerTypeComboBox();
            this.textSettingsGroupBox = new ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox();
            this.textSettingsButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.rcAlignmentComboBox = new ObleTia.ObleTiaCAD.UI.Controls.RcAlignmentComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rcControlsTabControl.SuspendLayout();
            this.colorTabPage.SuspendLayout();
            this.generalShapeSettingsGroupBox.SuspendLayout();
            this.currentChangeTabPage.SuspendLayout();
            this.currentDrawingGroupBox.SuspendLayout();
            this.currentDrawingLayoutGroupBox.SuspendLayout();
            this.currentLayerGroupBox.SuspendLayout();
            this.layerTabPage.SuspendLayout();
            this.layerTreeViewGroupBox.SuspendLayout();
            this.currentLayerSettingGroupBox.SuspendLayout();
            this.arrowTabPage.SuspendLayout();
            this.dimensionSettingsGroupBox.SuspendLayout();
            this.balloonSettingsGroupBox.SuspendLayout();
            this.leadSettingsGroupBox.SuspendLayout();
            this.hatchPage.SuspendLayout();
            this.hatchSettingsGroupBox.SuspendLayout();
            this.hatchStyleGroupBox.SuspendLayout();
            this.fillColorGroupBox.SuspendLayout();
            this.userColorCellsGroupBox.SuspendLayout();
            this.standardColorGroupBox.SuspendLayout();
            this.pointMarkerTabPage.SuspendLayout();
            this.pointMarkerSettingsGroupBox.SuspendLayout();
            this.textSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rcControlsTabControl
            // 
            this.rcControlsTabControl.Controls.Add(this.colorTabPage);
            this.rcControlsTabControl.Controls.Add(this.currentChangeTabPage);
            this.rcControlsTabControl.Controls.Add(this.layerTabPage);
            this.rcControlsTabControl.Controls.Add(this.arrowTabPage);
            this.rcControlsTabControl.Controls.Add(this.hatchPage);
            this.rcControlsTabControl.Controls.Add(this.pointMarkerTabPage);
            this.rcControlsTabControl.HotTrack = true;
            resources.ApplyResources(this.rcControlsTabControl, "rcControlsTabControl");
            this.rcControlsTabControl.Multiline = true;
            this.rcControlsTabControl.Name = "rcControlsTabControl";
            this.rcControlsTabControl.SelectedIndex = 0;
            this.rcControlsTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.rcControlsTabControl_Selecting);
            this.rcControlsTabControl.FontChanged += new System.EventHandler(this.rcControlsTabControl_FontChanged);
            // 
            // colorTabPage
            // 
            this.colorTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.colorTabPage.Controls.Add(this.generalShapeSettingsGroupBox);
            resources.ApplyResources(this.colorTabPage, "colorTabPage");
            this.colorTabPage.Name = "colorTabPage";
            // 
            // generalShapeSettingsGroupBox
            // 
            this.generalShapeSettingsGroupBox.Controls.Add(this.rcColorComboBox);
            this.generalShapeSettingsGroupBox.Controls.Add(this.lineTypeShowNameCheckBox);
            this.generalShapeSettingsGroupBox.Controls.Add(this.label3);
            this.generalShapeSettingsGroupBox.Controls.Add(this.label2);
            this.generalShapeSettingsGroupBox.Controls.Add(this.label1);
            this.generalShapeSettingsGroupBox.Controls.Add(this.rcLineWidthComboBox);
            this.generalShapeSettingsGroupBox.Controls.Add(this.rcLineTypeComboBox);
            this.generalShapeSettingsGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.generalShapeSettingsGroupBox, "generalShapeSettingsGroupBox");
            this.generalShapeSettingsGroupBox.Name = "generalShapeSettingsGroupBox";
            this.generalShapeSettingsGroupBox.TabStop = false;
            // 
            // rcColorComboBox
            // 
            this.rcColorComboBox.ColorRGBMode = false;
            this.rcColorComboBox.ColorRGBModeValue = System.Drawing.Color.FromArgb(0, 0, 0);
            this.rcColorComboBox.ComboBoxDropDownListStyle = true;
            this.rcColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rcColorComboBox.DropDownControl = null;
            resources.ApplyResources(this.rcColorComboBox, "rcColorComboBox");
            this.rcColorComboBox.Name = "rcColorComboBox";
            this.rcColorComboBox.SelectableLayerColorMode = true;
            this.toolTip1.SetToolTip(this.rcColorComboBox, resources.GetString("rcColorComboBox.ToolTip"));
            this.rcColorComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcColorComboBox_SelectionChangeCommitted);
            // 
            // lineTypeShowNameCheckBox
            // 
            resources.ApplyResources(this.lineTypeShowNameCheckBox, "lineTypeShowNameCheckBox");
            this.lineTypeShowNameCheckBox.Name = "lineTypeShowNameCheckBox";
            this.toolTip1.SetToolTip(this.lineTypeShowNameCheckBox, resources.GetString("lineTypeShowNameCheckBox.ToolTip"));
            this.lineTypeShowNameCheckBox.UseVisualStyleBackColor = true;
            this.lineTypeShowNameCheckBox.CheckedChanged += new System.EventHandler(this.lineTypeShowNameCheckBox_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rcLineWidthComboBox
            // 
            resources.ApplyResources(this.rcLineWidthComboBox, "rcLineWidthComboBox");
            this.rcLineWidthComboBox.Name = "rcLineWidthComboBox";
            this.rcLineWidthComboBox.SelectableLayerLineWidthMode = true;
            this.toolTip1.SetToolTip(this.rcLineWidthComboBox, resources.GetString("rcLineWidthComboBox.ToolTip"));
            this.rcLineWidthComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcLineWidthComboBox_SelectionChangeCommitted);
            // 
            // rcLineTypeComboBox
            // 
            resources.ApplyResources(this.rcLineTypeComboBox, "rcLineTypeComboBox");
            this.rcLineTypeComboBox.Name = "rcLineTypeComboBox";
            this.rcLineTypeComboBox.SelectableLayerLineTypeMode = true;
            this.rcLineTypeComboBox.ShowName = true;
            this.toolTip1.SetToolTip(this.rcLineTypeComboBox, resources.GetString("rcLineTypeComboBox.ToolTip"));
            this.rcLineTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcLineTypeComboBox_SelectionChangeCommitted);
            // 
            // currentChangeTabPage
            // 
            this.currentChangeTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.currentChangeTabPage.Controls.Add(this.currentDrawingGroupBox);
            this.currentChangeTabPage.Controls.Add(this.currentLayerGroupBox);
            resources.ApplyResources(this.currentChangeTabPage, "currentChangeTabPage");
            this.currentChangeTabPage.Name = "currentChangeTabPage";
            // 
            // currentDrawingGroupBox
            // 
            this.currentDrawingGroupBox.Controls.Add(this.rcDrawingComboBox);
            this.currentDrawingGroupBox.Controls.Add(this.currentDrawingLayoutGroupBox);
            resources.ApplyResources(this.currentDrawingGroupBox, "currentDrawingGroupBox");
            this.currentDrawingGroupBox.Name = "currentDrawingGroupBox";
            this.currentDrawingGroupBox.TabStop = false;
            // 
            // rcDrawingComboBox
            // 
            this.rcDrawingComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rcDrawingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rcDrawingComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.rcDrawingComboBox, "rcDrawingComboBox");
            this.rcDrawingComboBox.Name = "rcDrawingComboBox";
            this.rcDrawingComboBox.ShowIconInTextBox = true;
            this.toolTip1.SetToolTip(this.rcDrawingComboBox, resources.GetString("rcDrawingComboBox.ToolTip"));
            this.rcDrawingComboBox.SelectedIndexChanged += new System.EventHandler(this.rcDrawingComboBox_SelectedIndexChanged);
            this.rcDrawingComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcDrawingComboBox_SelectionChangeCommitted);
            // 
            // currentDrawingLayoutGroupBox
            // 
            this.currentDrawingLayoutGroupBox.Controls.Add(this.rcDrawingLayoutComboBox);
            this.currentDrawingLayoutGroupBox.Controls.Add(this.addPaperNameCheckBox);
            resources.ApplyResources(this.currentDrawingLayoutGroupBox, "currentDrawingLayoutGroupBox");
            this.currentDrawingLayoutGroupBox.Name = "currentDrawingLayoutGroupBox";
            this.currentDrawingLayoutGroupBox.TabStop = false;
            // 
            // rcDrawingLayoutComboBox
            // 
            this.rcDrawingLayoutComboBox.AddPaperName = true;
            this.rcDrawingLayoutComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rcDrawingLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rcDrawingLayoutComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.rcDrawingLayoutComboBox, "rcDrawingLayoutComboBox");
            this.rcDrawingLayoutComboBox.Name = "rcDrawingLayoutComboBox";
            this.rcDrawingLayoutComboBox.ShowIconInTextBox = true;
            this.toolTip1.SetToolTip(this.rcDrawingLayoutComboBox, resources.GetString("rcDrawingLayoutComboBox.ToolTip"));
            this.rcDrawingLayoutComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcDrawingLayoutComboBox_SelectionChangeCommitted);
            // 
            // addPaperNameCheckBox
            // 
            resources.ApplyResources(this.addPaperNameCheckBox, "addPaperNameCheckBox");
            this.addPaperNameCheckBox.Name = "addPaperNameCheckBox";
            this.toolTip1.SetToolTip(this.addPaperNameCheckBox, resources.GetString("addPaperNameCheckBox.ToolTip"));
            this.addPaperNameCheckBox.UseVisualStyleBackColor = true;
            this.addPaperNameCheckBox.CheckedChanged += new System.EventHandler(this.addPaperNameCheckBox_CheckedChanged);
            // 
            // currentLayerGroupBox
            // 
            this.currentLayerGroupBox.Controls.Add(this.showLayerInComboBoxCheckBox);
            this.currentLayerGroupBox.Controls.Add(this.rcLayerTreeComboBox);
            this.currentLayerGroupBox.Controls.Add(this.layerPropertyButton1);
            this.currentLayerGroupBox.Controls.Add(this.layerListBox);
            this.currentLayerGroupBox.Controls.Add(this.upOneLevelButton);
            resources.ApplyResources(this.currentLayerGroupBox, "currentLayerGroupBox");
            this.currentLayerGroupBox.Name = "currentLayerGroupBox";
            this.currentLayerGroupBox.TabStop = false;
            // 
            // showLayerInComboBoxCheckBox
            // 
            this.showLayerInComboBoxCheckBox.Checked = true;
            this.showLayerInComboBoxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.showLayerInComboBoxCheckBox, "showLayerInComboBoxCheckBox");
            this.showLayerInComboBoxCheckBox.Name = "showLayerInComboBoxCheckBox";
            this.toolTip1.SetToolTip(this.showLayerInComboBoxCheckBox, resources.GetString("showLayerInComboBoxCheckBox.ToolTip"));
            this.showLayerInComboBoxCheckBox.UseVisualStyleBackColor = true;
            this.showLayerInComboBoxCheckBox.CheckedChanged += new System.EventHandler(this.showLayerCheckBox_CheckedChanged);
            // 
            // rcLayerTreeComboBox
            // 
            this.rcLayerTreeComboBox.AutoSelectCurrentLayer = false;
            this.rcLayerTreeComboBox.ComboBoxDropDownListStyle = true;
            this.rcLayerTreeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rcLayerTreeComboBox.DropDownHeight = 1;
            this.rcLayerTreeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.rcLayerTreeComboBox, "rcLayerTreeComboBox");
            this.rcLayerTreeComboBox.Name = "rcLayerTreeComboBox";
            this.rcLayerTreeComboBox.SelectedOnlyLayer = true;
            this.rcLayerTreeComboBox.ShowIconInTextBox = true;
            this.toolTip1.SetToolTip(this.rcLayerTreeComboBox, resources.GetString("rcLayerTreeComboBox.ToolTip"));
            this.rcLayerTreeComboBox.WithLayer = true;
            this.rcLayerTreeComboBox.WithRootLayerGroup = true;
            this.rcLayerTreeComboBox.SelectedLayerChanged += new ObleTia.ObleTiaCAD.UI.Controls.RcLayerTreeComboBox.SelectedLayerChangedEventHandler<ObleTia.ObleTiaCAD.UI.Controls.RcLayerTreeComboBox.SelectedLayerChangedEventArgs>(this.rcLayerTreeComboBox_SelectedLayerChanged);
            // 
            // layerPropertyButton1
            // 
            resources.ApplyResources(this.layerPropertyButton1, "layerPropertyButton1");
            this.layerPropertyButton1.Name = "layerPropertyButton1";
            this.toolTip1.SetToolTip(this.layerPropertyButton1, resources.GetString("layerPropertyButton1.ToolTip"));
            this.layerPropertyButton1.UseVisualStyleBackColor = true;
            this.layerPropertyButton1.Click += new System.EventHandler(this.layerPropertyButton1_Click);
            // 
            // layerListBox
            // 
            this.layerListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.layerListBox.FormattingEnabled = true;
            resources.ApplyResources(this.layerListBox, "layerListBox");
            this.layerListBox.Name = "layerListBox";
            this.layerListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.layerListBox_MouseClick);
            this.layerListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.layerListBox_DrawItem);
            this.layerListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.layerListBox_MouseDoubleClick);
            // 
            // upOneLevelButton
            // 
            resources.ApplyResources(this.upOneLevelButton, "upOneLevelButton");
            this.upOneLevelButton.Name = "upOneLevelButton";
            this.toolTip1.SetToolTip(this.upOneLevelButton, resources.GetString("upOneLevelButton.ToolTip"));
            this.upOneLevelButton.UseVisualStyleBackColor = true;
            this.upOneLevelButton.Click += new System.EventHandler(this.upOneLevelButton_Click);
            this.upOneLevelButton.Paint += new System.Windows.Forms.PaintEventHandler(this.upFolderButton_Paint);
            // 
            // layerTabPage
            // 
            this.layerTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.layerTabPage.Controls.Add(this.layerTreeViewGroupBox);
            this.layerTabPage.Controls.Add(this.currentLayerSettingGroupBox);
            resources.ApplyResources(this.layerTabPage, "layerTabPage");
            this.layerTabPage.Name = "layerTabPage";
            // 
            // layerTreeViewGroupBox
            // 
            this.layerTreeViewGroupBox.Controls.Add(this.rcLayerTreeView);
            this.layerTreeViewGroupBox.Controls.Add(this.expandAllButton);
            this.layerTreeViewGroupBox.Controls.Add(this.layerPropertyButton2);
            this.layerTreeViewGroupBox.Controls.Add(this.autoExpandCheckBox);
            resources.ApplyResources(this.layerTreeViewGroupBox, "layerTreeViewGroupBox");
            this.layerTreeViewGroupBox.Name = "layerTreeViewGroupBox";
            this.layerTreeViewGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.layerTreeViewGroupBox, resources.GetString("layerTreeViewGroupBox.ToolTip"));
            // 
            // rcLayerTreeView
            // 
            this.rcLayerTreeView.AutoExpandSelectedLayerGroup = false;
            this.rcLayerTreeView.AutoSelectAddOrOrderChangLayer = true;
            this.rcLayerTreeView.AutoSelectCurrentLayer = true;
            this.rcLayerTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.rcLayerTreeView.HighlightLayerGroupInHotTracking = true;
            this.rcLayerTreeView.HighlightSelectedNode = true;
            this.rcLayerTreeView.HighlightWithoutFocus = false;
            resources.ApplyResources(this.rcLayerTreeView, "rcLayerTreeView");
            this.rcLayerTreeView.LineColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.rcLayerTreeView.Name = "rcLayerTreeView";
            this.rcLayerTreeView.ShowRootLines = false;
            this.rcLayerTreeView.WithLayer = true;
            this.rcLayerTreeView.WithRootLayerGroup = true;
            this.rcLayerTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rcLayerTreeView_MouseClick);
            this.rcLayerTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rcLayerTreeView_MouseDoubleClick);
            // 
            // expandAllButton
            // 
            resources.ApplyResources(this.expandAllButton, "expandAllButton");
            this.expandAllButton.Name = "expandAllButton";
            this.toolTip1.SetToolTip(this.expandAllButton, resources.GetString("expandAllButton.ToolTip"));
            this.expandAllButton.UseVisualStyleBackColor = true;
            this.expandAllButton.Click += new System.EventHandler(this.expandAllButton_Click);
            // 
            // layerPropertyButton2
            // 
            resources.ApplyResources(this.layerPropertyButton2, "layerPropertyButton2");
            this.layerPropertyButton2.Name = "layerPropertyButton2";
            this.toolTip1.SetToolTip(this.layerPropertyButton2, resources.GetString("layerPropertyButton2.ToolTip"));
            this.layerPropertyButton2.UseVisualStyleBackColor = true;
            this.layerPropertyButton2.Click += new System.EventHandler(this.layerPropertyButton2_Click);
            // 
            // autoExpandCheckBox
            // 
            resources.ApplyResources(this.autoExpandCheckBox, "autoExpandCheckBox");
            this.autoExpandCheckBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.autoExpandCheckBox.Name = "autoExpandCheckBox";
            this.toolTip1.SetToolTip(this.autoExpandCheckBox, resources.GetString("autoExpandCheckBox.ToolTip"));
            this.autoExpandCheckBox.UseVisualStyleBackColor = false;
            this.autoExpandCheckBox.Click += new System.EventHandler(this.autoExpandCheckBox_Click);
            this.autoExpandCheckBox.Paint += new System.Windows.Forms.PaintEventHandler(this.autoExpandCheckBox_Paint);
            // 
            // currentLayerSettingGroupBox
            // 
            this.currentLayerSettingGroupBox.Controls.Add(this.rcCurrentLayerColorComboBox);
            this.currentLayerSettingGroupBox.Controls.Add(this.rcCurrentLayerLineWidthComboBox);
            this.currentLayerSettingGroupBox.Controls.Add(this.rcCurrentLayerLineTypeComboBox);
            this.currentLayerSettingGroupBox.Controls.Add(this.label24);
            this.currentLayerSettingGroupBox.Controls.Add(this.label23);
            this.currentLayerSettingGroupBox.Controls.Add(this.label22);
            resources.ApplyResources(this.currentLayerSettingGroupBox, "currentLayerSettingGroupBox");
            this.currentLayerSettingGroupBox.Name = "currentLayerSettingGroupBox";
            this.currentLayerSettingGroupBox.TabStop = false;
            // 
            // rcCurrentLayerColorComboBox
            // 
            this.rcCurrentLayerColorComboBox.ColorRGBMode = false;
            this.rcCurrentLayerColorComboBox.ColorRGBModeValue = System.Drawing.Color.FromArgb(0, 0, 0);
            this.rcCurrentLayerColorComboBox.ComboBoxDropDownListStyle = true;
            this.rcCurrentLayerColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rcCurrentLayerColorComboBox.DropDownControl = null;
            resources.ApplyResources(this.rcCurrentLayerColorComboBox, "rcCurrentLayerColorComboBox");
            this.rcCurrentLayerColorComboBox.Name = "rcCurrentLayerColorComboBox";
            this.rcCurrentLayerColorComboBox.SelectableLayerColorMode = false;
            this.toolTip1.SetToolTip(this.rcCurrentLayerColorComboBox, resources.GetString("rcCurrentLayerColorComboBox.ToolTip"));
            this.rcCurrentLayerColorComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcCurrentLayerColorComboBox_SelectionChangeCommitted);
            // 
            // rcCurrentLayerLineWidthComboBox
            // 
            resources.ApplyResources(this.rcCurrentLayerLineWidthComboBox, "rcCurrentLayerLineWidthComboBox");
            this.rcCurrentLayerLineWidthComboBox.Name = "rcCurrentLayerLineWidthComboBox";
            this.rcCurrentLayerLineWidthComboBox.SelectableLayerLineWidthMode = false;
            this.toolTip1.SetToolTip(this.rcCurrentLayerLineWidthComboBox, resources.GetString("rcCurrentLayerLineWidthComboBox.ToolTip"));
            this.rcCurrentLayerLineWidthComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcCurrentLayerLineWidthComboBox_SelectionChangeCommitted);
            // 
            // rcCurrentLayerLineTypeComboBox
            // 
            resources.ApplyResources(this.rcCurrentLayerLineTypeComboBox, "rcCurrentLayerLineTypeComboBox");
            this.rcCurrentLayerLineTypeComboBox.Name = "rcCurrentLayerLineTypeComboBox";
            this.rcCurrentLayerLineTypeComboBox.SelectableLayerLineTypeMode = false;
            this.rcCurrentLayerLineTypeComboBox.ShowName = true;
            this.toolTip1.SetToolTip(this.rcCurrentLayerLineTypeComboBox, resources.GetString("rcCurrentLayerLineTypeComboBox.ToolTip"));
            this.rcCurrentLayerLineTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcCurrentLayerLineTypeComboBox_SelectionChangeCommitted);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // arrowTabPage
            // 
            this.arrowTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.arrowTabPage.Controls.Add(this.dimensionSettingsGroupBox);
            this.arrowTabPage.Controls.Add(this.balloonSettingsGroupBox);
            this.arrowTabPage.Controls.Add(this.leadSettingsGroupBox);
            resources.ApplyResources(this.arrowTabPage, "arrowTabPage");
            this.arrowTabPage.Name = "arrowTabPage";
            // 
            // dimensionSettingsGroupBox
            // 
            this.dimensionSettingsGroupBox.Controls.Add(this.dimensionSettingsButton);
            this.dimensionSettingsGroupBox.Controls.Add(this.label20);
            this.dimensionSettingsGroupBox.Controls.Add(this.label19);
            this.dimensionSettingsGroupBox.Controls.Add(this.rcDimensionEndArrowTypeComboBox);
            this.dimensionSettingsGroupBox.Controls.Add(this.label16);
            this.dimensionSettingsGroupBox.Controls.Add(this.rcDimensionStartArrowTypeComboBox);
            resources.ApplyResources(this.dimensionSettingsGroupBox, "dimensionSettingsGroupBox");
            this.dimensionSettingsGroupBox.Name = "dimensionSettingsGroupBox";
            this.dimensionSettingsGroupBox.TabStop = false;
            // 
            // dimensionSettingsButton
            // 
            resources.ApplyResources(this.dimensionSettingsButton, "dimensionSettingsButton");
            this.dimensionSettingsButton.Name = "dimensionSettingsButton";
            this.toolTip1.SetToolTip(this.dimensionSettingsButton, resources.GetString("dimensionSettingsButton.ToolTip"));
            this.dimensionSettingsButton.UseVisualStyleBackColor = true;
            this.dimensionSettingsButton.Click += new System.EventHandler(this.dimensionSettingsButton_Click);
            this.dimensionSettingsButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dimensionSettingsButton_KeyDown);
            this.dimensionSettingsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dimensionSettingsButton_PreviewKeyDown);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // rcDimensionEndArrowTypeComboBox
            // 
            resources.ApplyResources(this.rcDimensionEndArrowTypeComboBox, "rcDimensionEndArrowTypeComboBox");
            this.rcDimensionEndArrowTypeComboBox.Name = "rcDimensionEndArrowTypeComboBox";
            this.toolTip1.SetToolTip(this.rcDimensionEndArrowTypeComboBox, resources.GetString("rcDimensionEndArrowTypeComboBox.ToolTip"));
            this.rcDimensionEndArrowTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcDimensionArrowTypeComboBox_SelectionChangeCommitted);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // rcDimensionStartArrowTypeComboBox
            // 
            resources.ApplyResources(this.rcDimensionStartArrowTypeComboBox, "rcDimensionStartArrowTypeComboBox");
            this.rcDimensionStartArrowTypeComboBox.Name = "rcDimensionStartArrowTypeComboBox";
            this.toolTip1.SetToolTip(this.rcDimensionStartArrowTypeComboBox, resources.GetString("rcDimensionStartArrowTypeComboBox.ToolTip"));
            this.rcDimensionStartArrowTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcDimensionArrowTypeComboBox_SelectionChangeCommitted);
            // 
            // balloonSettingsGroupBox
            // 
            this.balloonSettingsGroupBox.Controls.Add(this.balloonSettingsButton);
            this.balloonSettingsGroupBox.Controls.Add(this.label18);
            this.balloonSettingsGroupBox.Controls.Add(this.rcBalloonArrowTypeComboBox);
            resources.ApplyResources(this.balloonSettingsGroupBox, "balloonSettingsGroupBox");
            this.balloonSettingsGroupBox.Name = "balloonSettingsGroupBox";
            this.balloonSettingsGroupBox.TabStop = false;
            // 
            // balloonSettingsButton
            // 
            resources.ApplyResources(this.balloonSettingsButton, "balloonSettingsButton");
            this.balloonSettingsButton.Name = "balloonSettingsButton";
            this.toolTip1.SetToolTip(this.balloonSettingsButton, resources.GetString("balloonSettingsButton.ToolTip"));
            this.balloonSettingsButton.UseVisualStyleBackColor = true;
            this.balloonSettingsButton.Click += new System.EventHandler(this.balloonSettingsButton_Click);
            this.balloonSettingsButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.balloonSettingsButton_KeyDown);
            this.balloonSettingsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.balloonSettingsButton_PreviewKeyDown);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // rcBalloonArrowTypeComboBox
            // 
            resources.ApplyResources(this.rcBalloonArrowTypeComboBox, "rcBalloonArrowTypeComboBox");
            this.rcBalloonArrowTypeComboBox.Name = "rcBalloonArrowTypeComboBox";
            this.toolTip1.SetToolTip(this.rcBalloonArrowTypeComboBox, resources.GetString("rcBalloonArrowTypeComboBox.ToolTip"));
            this.rcBalloonArrowTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcBalloonArrowTypeComboBox_SelectionChangeCommitted);
            // 
            // leadSettingsGroupBox
            // 
            this.leadSettingsGroupBox.Controls.Add(this.leadSettingsButton);
            this.leadSettingsGroupBox.Controls.Add(this.label6);
            this.leadSettingsGroupBox.Controls.Add(this.rcLeadArrowTypeComboBox);
            resources.ApplyResources(this.leadSettingsGroupBox, "leadSettingsGroupBox");
            this.leadSettingsGroupBox.Name = "leadSettingsGroupBox";
            this.leadSettingsGroupBox.TabStop = false;
            // 
            // leadSettingsButton
            // 
            resources.ApplyResources(this.leadSettingsButton, "leadSettingsButton");
            this.leadSettingsButton.Name = "leadSettingsButton";
            this.toolTip1.SetToolTip(this.leadSettingsButton, resources.GetString("leadSettingsButton.ToolTip"));
            this.leadSettingsButton.UseVisualStyleBackColor = true;
            this.leadSettingsButton.Click += new System.EventHandler(this.leadSettingsButton_Click);
            this.leadSettingsButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.leadSettingsButton_KeyDown);
            this.leadSettingsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.leadSettingsButton_PreviewKeyDown);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rcLeadArrowTypeComboBox
            // 
            resources.ApplyResources(this.rcLeadArrowTypeComboBox, "rcLeadArrowTypeComboBox");
            this.rcLeadArrowTypeComboBox.Name = "rcLeadArrowTypeComboBox";
            this.toolTip1.SetToolTip(this.rcLeadArrowTypeComboBox, resources.GetString("rcLeadArrowTypeComboBox.ToolTip"));
            this.rcLeadArrowTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcLeadArrowTypeComboBox_SelectionChangeCommitted);
            // 
            // hatchPage
            // 
            this.hatchPage.BackColor = System.Drawing.SystemColors.Control;
            this.hatchPage.Controls.Add(this.hatchSettingsGroupBox);
            resources.ApplyResources(this.hatchPage, "hatchPage");
            this.hatchPage.Name = "hatchPage";
            this.hatchPage.SizeChanged += new System.EventHandler(this.hatchPage_SizeChanged);
            // 
            // hatchSettingsGroupBox
            // 
            this.hatchSettingsGroupBox.Controls.Add(this.hatchStyleGroupBox);
            this.hatchSettingsGroupBox.Controls.Add(this.hatchSettingsButton);
            this.hatchSettingsGroupBox.Controls.Add(this.fillColorGroupBox);
            resources.ApplyResources(this.hatchSettingsGroupBox, "hatchSettingsGroupBox");
            this.hatchSettingsGroupBox.Name = "hatchSettingsGroupBox";
            this.hatchSettingsGroupBox.TabStop = false;
            // 
            // hatchStyleGroupBox
            // 
            this.hatchStyleGroupBox.Controls.Add(this.hatchStyleRadioButton4);
            this.hatchStyleGroupBox.Controls.Add(this.hatchStyleRadioButton0);
            this.hatchStyleGroupBox.Controls.Add(this.hatchStyleRadioButton3);
            this.hatchStyleGroupBox.Controls.Add(this.hatchStyleRadioButton2);
            this.hatchStyleGroupBox.Controls.Add(this.hatchStyleRadioButton1);
            resources.ApplyResources(this.hatchStyleGroupBox, "hatchStyleGroupBox");
            this.hatchStyleGroupBox.Name = "hatchStyleGroupBox";
            this.hatchStyleGroupBox.TabStop = false;
            // 
            // hatchStyleRadioButton4
            // 
            resources.ApplyResources(this.hatchStyleRadioButton4, "hatchStyleRadioButton4");
            this.hatchStyleRadioButton4.Name = "hatchStyleRadioButton4";
            this.hatchStyleRadioButton4.TabStop = true;
            this.hatchStyleRadioButton4.UseVisualStyleBackColor = true;
            this.hatchStyleRadioButton4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hatchStyleRadioButton4_MouseClick);
            this.hatchStyleRadioButton4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.hatchStyleRadioButton4_PreviewKeyDown);
            // 
            // hatchStyleRadioButton0
            // 
            resources.ApplyResources(this.hatchStyleRadioButton0, "hatchStyleRadioButton0");
            this.hatchStyleRadioButton0.Name = "hatchStyleRadioButton0";
            this.hatchStyleRadioButton0.TabStop = true;
            this.hatchStyleRadioButton0.UseVisualStyleBackColor = true;
            // 
            // hatchStyleRadioButton3
            // 
            resources.ApplyResources(this.hatchStyleRadioButton3, "hatchStyleRadioButton3");
            this.hatchStyleRadioButton3.Name = "hatchStyleRadioButton3";
            this.hatchStyleRadioButton3.TabStop = true;
            this.hatchStyleRadioButton3.UseVisualStyleBackColor = true;
            this.hatchStyleRadioButton3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hatchStyleRadioButton3_MouseClick);
            this.hatchStyleRadioButton3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.hatchStyleRadioButton3_PreviewKeyDown);
            // 
            // hatchStyleRadioButton2
            // 
            resources.ApplyResources(this.hatchStyleRadioButton2, "hatchStyleRadioButton2");
            this.hatchStyleRadioButton2.Name = "hatchStyleRadioButton2";
            this.hatchStyleRadioButton2.TabStop = true;
            this.hatchStyleRadioButton2.UseVisualStyleBackColor = true;
            this.hatchStyleRadioButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hatchStyleRadioButton2_MouseClick);
            this.hatchStyleRadioButton2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.hatchStyleRadioButton2_PreviewKeyDown);
            // 
            // hatchStyleRadioButton1
            // 
            resources.ApplyResources(this.hatchStyleRadioButton1, "hatchStyleRadioButton1");
            this.hatchStyleRadioButton1.Name = "hatchStyleRadioButton1";
            this.hatchStyleRadioButton1.TabStop = true;
            this.hatchStyleRadioButton1.UseVisualStyleBackColor = true;
            this.hatchStyleRadioButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hatchStyleRadioButton1_MouseClick);
            this.hatchStyleRadioButton1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.hatchStyleRadioButton1_PreviewKeyDown);
            // 
            // hatchSettingsButton
            // 
            resources.ApplyResources(this.hatchSettingsButton, "hatchSettingsButton");
            this.hatchSettingsButton.Name = "hatchSettingsButton";
            this.toolTip1.SetToolTip(this.hatchSettingsButton, resources.GetString("hatchSettingsButton.ToolTip"));
            this.hatchSettingsButton.UseVisualStyleBackColor = true;
            this.hatchSettingsButton.Click += new System.EventHandler(this.hatchSettingsButton_Click);
            this.hatchSettingsButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hatchSettingsButton_KeyDown);
            this.hatchSettingsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.hatchSettingsButton_PreviewKeyDown);
            // 
            // fillColorGroupBox
            // 
            this.fillColorGroupBox.Controls.Add(this.label7);
            this.fillColorGroupBox.Controls.Add(this.rcLayerColorRadioButton);
            this.fillColorGroupBox.Controls.Add(this.selectedColorNumberLabel);
            this.fillColorGroupBox.Controls.Add(this.userColorCellsGroupBox);
            this.fillColorGroupBox.Controls.Add(this.standardColorGroupBox);
            resources.ApplyResources(this.fillColorGroupBox, "fillColorGroupBox");
            this.fillColorGroupBox.Name = "fillColorGroupBox";
            this.fillColorGroupBox.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // rcLayerColorRadioButton
            // 
            resources.ApplyResources(this.rcLayerColorRadioButton, "rcLayerColorRadioButton");
            this.rcLayerColorRadioButton.Name = "rcLayerColorRadioButton";
            this.rcLayerColorRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.rcLayerColorRadioButton, resources.GetString("rcLayerColorRadioButton.ToolTip"));
            this.rcLayerColorRadioButton.UseVisualStyleBackColor = true;
            this.rcLayerColorRadioButton.CheckedChanged += new System.EventHandler(this.rcLayerColorRadioButton_CheckedChanged);
            this.rcLayerColorRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcLayerColorRadioButton_KeyDown);
            this.rcLayerColorRadioButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rcLayerColorRadioButton_PreviewKeyDown);
            // 
            // selectedColorNumberLabel
            // 
            resources.ApplyResources(this.selectedColorNumberLabel, "selectedColorNumberLabel");
            this.selectedColorNumberLabel.Name = "selectedColorNumberLabel";
            // 
            // userColorCellsGroupBox
            // 
            this.userColorCellsGroupBox.Controls.Add(this.rcUserColorCellsControl);
            resources.ApplyResources(this.userColorCellsGroupBox, "userColorCellsGroupBox");
            this.userColorCellsGroupBox.Name = "userColorCellsGroupBox";
            this.userColorCellsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.userColorCellsGroupBox, resources.GetString("userColorCellsGroupBox.ToolTip"));
            // 
            // rcUserColorCellsControl
            // 
            this.rcUserColorCellsControl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.rcUserColorCellsControl, "rcUserColorCellsControl");
            this.rcUserColorCellsControl.Name = "rcUserColorCellsControl";
            this.rcUserColorCellsControl.ColorCellCheckedChanged += new ObleTia.ObleTiaCAD.UI.Controls.RcUserColorCellsControl.ColorCellCheckedChangedEventHandler<ObleTia.ObleTiaCAD.UI.Controls.RcUserColorCellsControl.CellEventArgs>(this.rcUserColorCellsControl_ColorCellCheckedChanged);
            // 
            // standardColorGroupBox
            // 
            this.standardColorGroupBox.Controls.Add(this.rcStandardColorCellsControl);
            resources.ApplyResources(this.standardColorGroupBox, "standardColorGroupBox");
            this.standardColorGroupBox.Name = "standardColorGroupBox";
            this.standardColorGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.standardColorGroupBox, resources.GetString("standardColorGroupBox.ToolTip"));
            // 
            // rcStandardColorCellsControl
            // 
            resources.ApplyResources(this.rcStandardColorCellsControl, "rcStandardColorCellsControl");
            this.rcStandardColorCellsControl.Name = "rcStandardColorCellsControl";
            this.rcStandardColorCellsControl.ColorCellCheckedChanged += new ObleTia.ObleTiaCAD.UI.Controls.RcStandardColorCellsControl.ColorCellCheckedChangedEventHandler<ObleTia.ObleTiaCAD.UI.Controls.RcStandardColorCellsControl.CellEventArgs>(this.rcStandardColorCellsControl_ColorCellCheckedChanged);
            // 
            // pointMarkerTabPage
            // 
            this.pointMarkerTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.pointMarkerTabPage.Controls.Add(this.rcColorListComboBox);
            this.pointMarkerTabPage.Controls.Add(this.rcSelectedShapeColorComboBox);
            this.pointMarkerTabPage.Controls.Add(this.label13);
            this.pointMarkerTabPage.Controls.Add(this.pointMarkerSettingsGroupBox);
            this.pointMarkerTabPage.Controls.Add(this.textSettingsGroupBox);
            resources.ApplyResources(this.pointMarkerTabPage, "pointMarkerTabPage");
            this.pointMarkerTabPage.Name = "pointMarkerTabPage";
            // 
            // rcColorListComboBox
            // 
            resources.ApplyResources(this.rcColorListComboBox, "rcColorListComboBox");
            this.rcColorListComboBox.Name = "rcColorListComboBox";
            this.rcColorListComboBox.SelectableLayerColorMode = true;
            this.toolTip1.SetToolTip(this.rcColorListComboBox, resources.GetString("rcColorListComboBox.ToolTip"));
            this.rcColorListComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcColorListComboBox_SelectionChangeCommitted);
            // 
            // rcSelectedShapeColorComboBox
            // 
            this.rcSelectedShapeColorComboBox.ColorRGBMode = true;
            this.rcSelectedShapeColorComboBox.ColorRGBModeValue = System.Drawing.Color.FromArgb(0, 0, 0);
            this.rcSelectedShapeColorComboBox.ComboBoxDropDownListStyle = true;
            this.rcSelectedShapeColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rcSelectedShapeColorComboBox.DropDownControl = null;
            resources.ApplyResources(this.rcSelectedShapeColorComboBox, "rcSelectedShapeColorComboBox");
            this.rcSelectedShapeColorComboBox.Name = "rcSelectedShapeColorComboBox";
            this.rcSelectedShapeColorComboBox.SelectableLayerColorMode = false;
            this.toolTip1.SetToolTip(this.rcSelectedShapeColorComboBox, resources.GetString("rcSelectedShapeColorComboBox.ToolTip"));
            this.rcSelectedShapeColorComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcSelectedShapeColorComboBox_SelectionChangeCommitted);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // pointMarkerSettingsGroupBox
            // 
            this.pointMarkerSettingsGroupBox.Controls.Add(this.pointMarkerSettingsButton);
            this.pointMarkerSettingsGroupBox.Controls.Add(this.label5);
            this.pointMarkerSettingsGroupBox.Controls.Add(this.rcPointMarkerTypeComboBox);
            resources.ApplyResources(this.pointMarkerSettingsGroupBox, "pointMarkerSettingsGroupBox");
            this.pointMarkerSettingsGroupBox.Name = "pointMarkerSettingsGroupBox";
            this.pointMarkerSettingsGroupBox.TabStop = false;
            // 
            // pointMarkerSettingsButton
            // 
            resources.ApplyResources(this.pointMarkerSettingsButton, "pointMarkerSettingsButton");
            this.pointMarkerSettingsButton.Name = "pointMarkerSettingsButton";
            this.toolTip1.SetToolTip(this.pointMarkerSettingsButton, resources.GetString("pointMarkerSettingsButton.ToolTip"));
            this.pointMarkerSettingsButton.UseVisualStyleBackColor = true;
            this.pointMarkerSettingsButton.Click += new System.EventHandler(this.pointMarkerSettingsButton_Click);
            this.pointMarkerSettingsButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pointMarkerSettingsButton_KeyDown);
            this.pointMarkerSettingsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pointMarkerSettingsButton_PreviewKeyDown);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // rcPointMarkerTypeComboBox
            // 
            resources.ApplyResources(this.rcPointMarkerTypeComboBox, "rcPointMarkerTypeComboBox");
            this.rcPointMarkerTypeComboBox.Name = "rcPointMarkerTypeComboBox";
            this.toolTip1.SetToolTip(this.rcPointMarkerTypeComboBox, resources.GetString("rcPointMarkerTypeComboBox.ToolTip"));
            this.rcPointMarkerTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcPointMarkerTypeComboBox_SelectionChangeCommitted);
            // 
            // textSettingsGroupBox
            // 
            this.textSettingsGroupBox.Controls.Add(this.textSettingsButton);
            this.textSettingsGroupBox.Controls.Add(this.label4);
            this.textSettingsGroupBox.Controls.Add(this.rcAlignmentComboBox);
            resources.ApplyResources(this.textSettingsGroupBox, "textSettingsGroupBox");
            this.textSettingsGroupBox.Name = "textSettingsGroupBox";
            this.textSettingsGroupBox.TabStop = false;
            // 
            // textSettingsButton
            // 
            resources.ApplyResources(this.textSettingsButton, "textSettingsButton");
            this.textSettingsButton.Name = "textSettingsButton";
            this.toolTip1.SetToolTip(this.textSettingsButton, resources.GetString("textSettingsButton.ToolTip"));
            this.textSettingsButton.UseVisualStyleBackColor = true;
            this.textSettingsButton.Click += new System.EventHandler(this.textSettingsButton_Click);
            this.textSettingsButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSettingsButton_KeyDown);
            this.textSettingsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textSettingsButton_PreviewKeyDown);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // rcAlignmentComboBox
            // 
            resources.ApplyResources(this.rcAlignmentComboBox, "rcAlignmentComboBox");
            this.rcAlignmentComboBox.Name = "rcAlignmentComboBox";
            this.toolTip1.SetToolTip(this.rcAlignmentComboBox, resources.GetString("rcAlignmentComboBox.ToolTip"));
            this.rcAlignmentComboBox.SelectionChangeCommitted += new System.EventHandler(this.rcAlignmentComboBox_SelectionChangeCommitted);
            // 
            // DockingBarUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rcControlsTabControl);
            this.Name = "DockingBarUserControl";
            this.rcControlsTabControl.ResumeLayout(false);
            this.colorTabPage.ResumeLayout(false);
            this.generalShapeSettingsGroupBox.ResumeLayout(false);
            this.generalShapeSettingsGroupBox.PerformLayout();
            this.currentChangeTabPage.ResumeLayout(false);
            this.currentDrawingGroupBox.ResumeLayout(false);
            this.currentDrawingLayoutGroupBox.ResumeLayout(false);
            this.currentDrawingLayoutGroupBox.PerformLayout();
            this.currentLayerGroupBox.ResumeLayout(false);
            this.layerTabPage.ResumeLayout(false);
            this.layerTreeViewGroupBox.ResumeLayout(false);
            this.currentLayerSettingGroupBox.ResumeLayout(false);
            this.currentLayerSettingGroupBox.PerformLayout();
            this.arrowTabPage.ResumeLayout(false);
            this.dimensionSettingsGroupBox.ResumeLayout(false);
            this.dimensionSettingsGroupBox.PerformLayout();
            this.balloonSettingsGroupBox.ResumeLayout(false);
            this.balloonSettingsGroupBox.PerformLayout();
            this.leadSettingsGroupBox.ResumeLayout(false);
            this.leadSettingsGroupBox.PerformLayout();
            this.hatchPage.ResumeLayout(false);
            this.hatchSettingsGroupBox.ResumeLayout(false);
            this.hatchStyleGroupBox.ResumeLayout(false);
            this.hatchStyleGroupBox.PerformLayout();
            this.fillColorGroupBox.ResumeLayout(false);
            this.userColorCellsGroupBox.ResumeLayout(false);
            this.standardColorGroupBox.ResumeLayout(false);
            this.pointMarkerTabPage.ResumeLayout(false);
            this.pointMarkerTabPage.PerformLayout();
            this.pointMarkerSettingsGroupBox.ResumeLayout(false);
            this.pointMarkerSettingsGroupBox.PerformLayout();
            this.textSettingsGroupBox.ResumeLayout(false);
            this.textSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox generalShapeSettingsGroupBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLineWidthComboBox rcLineWidthComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLineTypeComboBox rcLineTypeComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcAlignmentComboBox rcAlignmentComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private ObleTia.ObleTiaCAD.UI.Controls.RcPointMarkerTypeComboBox rcPointMarkerTypeComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox rcLeadArrowTypeComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox pointMarkerSettingsGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox textSettingsGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox leadSettingsGroupBox;
        private System.Windows.Forms.Label label1;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox dimensionSettingsGroupBox;
        private System.Windows.Forms.Label label16;
        private ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox rcDimensionStartArrowTypeComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox balloonSettingsGroupBox;
        private System.Windows.Forms.Label label18;
        private ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox rcBalloonArrowTypeComboBox;
        private System.Windows.Forms.Button pointMarkerSettingsButton;
        private System.Windows.Forms.Button textSettingsButton;
        private System.Windows.Forms.Button leadSettingsButton;
        private System.Windows.Forms.Button dimensionSettingsButton;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private ObleTia.ObleTiaCAD.UI.Controls.RcArrowTypeComboBox rcDimensionEndArrowTypeComboBox;
        private System.Windows.Forms.Button balloonSettingsButton;
        private System.Windows.Forms.TabControl rcControlsTabControl;
        private System.Windows.Forms.TabPage colorTabPage;
        private System.Windows.Forms.TabPage arrowTabPage;
        private System.Windows.Forms.TabPage pointMarkerTabPage;
        private System.Windows.Forms.TabPage currentChangeTabPage;
        private System.Windows.Forms.CheckBox lineTypeShowNameCheckBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLayerTreeComboBox rcLayerTreeComboBox;
        private System.Windows.Forms.ListBox layerListBox;
        private System.Windows.Forms.Button layerPropertyButton1;
        private System.Windows.Forms.TabPage layerTabPage;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLayerTreeView rcLayerTreeView;
        private System.Windows.Forms.CheckBox showLayerInComboBoxCheckBox;
        private System.Windows.Forms.Button upOneLevelButton;
        private System.Windows.Forms.Button layerPropertyButton2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox autoExpandCheckBox;
        private System.Windows.Forms.Button expandAllButton;
        private System.Windows.Forms.TabPage hatchPage;
        private ObleTia.ObleTiaCAD.UI.Controls.RcUserColorCellsControl rcUserColorCellsControl;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox userColorCellsGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox standardColorGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcStandardColorCellsControl rcStandardColorCellsControl;
        private System.Windows.Forms.Label selectedColorNumberLabel;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox hatchSettingsGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox hatchStyleGroupBox;
        private System.Windows.Forms.RadioButton hatchStyleRadioButton0;
        private System.Windows.Forms.RadioButton hatchStyleRadioButton3;
        private System.Windows.Forms.RadioButton hatchStyleRadioButton2;
        private System.Windows.Forms.RadioButton hatchStyleRadioButton1;
        private System.Windows.Forms.Button hatchSettingsButton;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLayerColorRadioButton rcLayerColorRadioButton;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox fillColorGroupBox;
        private System.Windows.Forms.Label label13;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox currentLayerSettingGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLineWidthComboBox rcCurrentLayerLineWidthComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcLineTypeComboBox rcCurrentLayerLineTypeComboBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox currentLayerGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox layerTreeViewGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox currentDrawingGroupBox;
        private System.Windows.Forms.Label label7;
        private ObleTia.ObleTiaCAD.UI.Controls.RcDrawingLayoutComboBox rcDrawingLayoutComboBox;
        private System.Windows.Forms.CheckBox addPaperNameCheckBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcGroupBox currentDrawingLayoutGroupBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcDrawingComboBox rcDrawingComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcColorComboBox rcColorComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcColorComboBox rcCurrentLayerColorComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcColorComboBox rcSelectedShapeColorComboBox;
        private ObleTia.ObleTiaCAD.UI.Controls.RcColorListComboBox rcColorListComboBox;
        private System.Windows.Forms.RadioButton hatchStyleRadioButton4;
    }
}
