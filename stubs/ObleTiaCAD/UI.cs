// Stand-in for the CAD host's window and docking bars: a plain Form with a menu of the macro
// commands, a list of the active document's shapes (its selection is the document's selection)
// and a dock area. A bar can be floated into its own tool window and docked back; closing it
// hides it. The host's properties and layer bars only print what they were asked.
using ObleTia.ObleTiaCAD.Command;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObleTia.ObleTiaCAD.UI
{
    public delegate void DockingBarEventHandler(object sender, DockingBarEventArgs e);

    public class DockingBarEventArgs : EventArgs
    {
        public DockingBarEventArgs(DockingBar dockingBar) { DockingBar = dockingBar; }
        public DockingBar DockingBar { get; }
    }

    public abstract class DockingBar
    {
        public abstract bool Visible { get; set; }
    }

    public class CustomDockingBar : DockingBar
    {
        private readonly Application app;
        private readonly Panel frame = new Panel();
        private readonly Panel body = new Panel { Dock = DockStyle.Fill };
        private readonly Button floatButton = new Button { Text = "Float", Dock = DockStyle.Right, Width = 50 };
        private Form floatForm;
        private Point floatLocation;
        private bool visible = true;
        private bool floating;
        private Control userCtrl;

        internal CustomDockingBar(Application app, string uniqueName, string caption, int width, int height)
        {
            this.app = app;
            UniqueName = uniqueName;
            Caption = caption;
            var header = new Panel { Dock = DockStyle.Top, Height = 24 };
            var close = new Button { Text = "x", Dock = DockStyle.Right, Width = 24 };
            close.Click += (s, e) => Visible = false;
            floatButton.Click += (s, e) => Floating = !Floating;
            header.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            header.Controls.Add(floatButton);
            header.Controls.Add(close);
            frame.Size = new Size(width, height + header.Height);
            frame.Dock = DockStyle.Top;
            frame.Controls.Add(body);
            frame.Controls.Add(header);
            app.MainWindow.DockArea.Controls.Add(frame);
        }

        public string UniqueName { get; }
        public string Caption { get; }

        /// <summary>The add-in's panel; a panel it replaces is disposed.</summary>
        public Control UserCtrl
        {
            get { return userCtrl; }
            set
            {
                Control old = userCtrl;
                userCtrl = value;
                value.Dock = DockStyle.Fill;
                body.Controls.Add(value);
                old?.Dispose();
            }
        }

        /// <summary>Hiding the bar closes it; raises DockingBarVisibleChanged.</summary>
        public override bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (floating)
                    floatForm.Visible = value;
                else
                    frame.Visible = value;
                app.OnDockingBarVisibleChanged(this);
            }
        }

        /// <summary>Floats the bar in its own tool window (raising DockingBarFloated) or docks it back.</summary>
        public bool Floating
        {
            get { return floating; }
            set
            {
                if (floating == value)
                    return;
                floating = value;
                floatButton.Text = value ? "Dock" : "Float";
                if (value)
                {
                    if (floatForm == null)
                        floatForm = NewFloatForm();
                    floatForm.ClientSize = frame.Size;
                    frame.Dock = DockStyle.Fill;
                    frame.Parent = floatForm;
                    floatForm.Visible = visible;
                    app.OnDockingBarFloated(this);
                }
                else
                {
                    floatForm.Hide();
                    frame.Dock = DockStyle.Top;
                    frame.Size = new Size(floatForm.ClientSize.Width, frame.Height);
                    frame.Parent = app.MainWindow.DockArea;
                    frame.Visible = visible;
                }
            }
        }

        private Form NewFloatForm()
        {
            var form = new Form
            {
                Text = Caption, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual, Location = floatLocation, Owner = app.MainWindow
            };
            form.FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing)
                    return;
                e.Cancel = true;
                Visible = false;
            };
            return form;
        }

        /// <summary>Shows a hidden bar again.</summary>
        public void Activate()
        {
            Visible = true;
        }

        /// <summary>Places the bar's floating window beside the host window's right edge.</summary>
        public void AdjustFloatingBar()
        {
            Rectangle host = app.MainWindow.Bounds;
            floatLocation = new Point(host.Right - frame.Width - 40, host.Top + 80);
            if (floatForm != null)
                floatForm.Location = floatLocation;
        }

        /// <summary>Sizes the floating window so that its client area is right x bottom.</summary>
        public void AdjustFloatingBar(int right, int bottom)
        {
            if (floatForm != null)
                floatForm.ClientSize = new Size(right, bottom + (frame.Height - body.Height));
        }
    }

    public class DockingBarCollection
    {
        private readonly Application app;
        private readonly List<CustomDockingBar> bars = new List<CustomDockingBar>();

        internal DockingBarCollection(Application app)
        {
            this.app = app;
        }

        public CustomDockingBar Find(string uniqueName)
        {
            return bars.FirstOrDefault(b => b.UniqueName == uniqueName);
        }

        /// <summary>Adds a bar, docked in the host window; a known name returns the bar it already has.</summary>
        public CustomDockingBar Add(string uniqueName, string caption, int width, int height, bool visible, bool docked)
        {
            CustomDockingBar bar = Find(uniqueName);
            if (bar != null)
                return bar;
            bar = new CustomDockingBar(app, uniqueName, caption, width, height);
            bars.Add(bar);
            bar.Visible = visible;
            bar.Floating = !docked;
            return bar;
        }

        internal void SetFont(Font font)
        {
            foreach (CustomDockingBar bar in bars.Where(b => b.UserCtrl != null))
                bar.UserCtrl.Font = font;
        }
    }

    public class PropertiesBar
    {
        public void Activate()
        {
            Console.WriteLine("properties bar: activate");
        }
    }

    public class LayerBar
    {
        public void Activate()
        {
            Console.WriteLine("layer bar: activate");
        }

        public void SelectNode(Layer layer)
        {
            Console.WriteLine("layer bar: select " + layer.Name);
        }
    }

    public class HostWindow : Form
    {
        private readonly Application app;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly ToolStripMenuItem addInMenu = new ToolStripMenuItem("Add-ins");
        private readonly ToolStripMenuItem settingsMenu = new ToolStripMenuItem("Settings");
        private readonly ListBox shapeList = new ListBox
        {
            Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false
        };
        private readonly Label viewLabel = new Label { Dock = DockStyle.Top, Height = 20 };
        private bool syncing;

        internal HostWindow(Application app)
        {
            this.app = app;
            Text = "ObleTia CAD";
            ClientSize = new Size(900, 640);
            DockArea = new Panel { Dock = DockStyle.Right, Width = 460, AutoScroll = true };
            menu.Items.Add(addInMenu);
            menu.Items.Add(settingsMenu);
            AddSetting("Use display font", () => app.AddInManager.UseDisplayFont, on => app.AddInManager.UseDisplayFont = on);
            AddSetting("Change display font", () => app.Settings.ChangeDisplayFont, on => app.Settings.ChangeDisplayFont = on);
            AddSetting("Display font ratio 1.5", () => app.Settings.DisplayFontRatio == 1.5, on => app.Settings.DisplayFontRatio = on ? 1.5 : 1.0);
            settingsMenu.DropDownItems.Add("Selected shape color...", null, (s, e) =>
            {
                using (var dialog = new ColorDialog { Color = Color.FromArgb(app.Settings.SelectedShapeColor) })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        app.Settings.SelectedShapeColor = dialog.Color.ToArgb();
            });
            Controls.Add(shapeList);
            Controls.Add(viewLabel);
            Controls.Add(new Splitter { Dock = DockStyle.Right });
            Controls.Add(DockArea);
            Controls.Add(menu);
            MainMenuStrip = menu;

            app.CommandManager.MacroCommandsChanged += (s, e) => UpdateAddInMenu();
            app.DocumentActivated += (s, e) => UpdateShapeList();
            app.SelectionChanged += (s, e) => UpdateListSelection();
            app.ShapeChanged += (s, e) => shapeList.Invalidate();
            app.TabViewActivated += (s, e) => viewLabel.Text = "View: " + e.TabView?.Name;
            shapeList.DrawItem += ShapeList_DrawItem;
            shapeList.SelectedIndexChanged += ShapeList_SelectedIndexChanged;
            FormClosed += (s, e) => app.Shutdown();
        }

        internal Panel DockArea { get; }

        /// <summary>A check item of the Settings menu, so that the host's settings can be changed from the start.</summary>
        private void AddSetting(string text, Func<bool> get, Action<bool> set)
        {
            var item = new ToolStripMenuItem(text) { Checked = get() };
            item.Click += (s, e) => { set(!get()); item.Checked = get(); };
            settingsMenu.DropDownItems.Add(item);
        }

        private void UpdateAddInMenu()
        {
            addInMenu.DropDownItems.Clear();
            foreach (MacroCommand command in app.CommandManager.MacroCommands)
            {
                var item = new ToolStripMenuItem(command.Caption) { ToolTipText = command.Tooltip };
                item.Click += (s, e) => command.Callback();
                addInMenu.DropDownItems.Add(item);
            }
        }

        private void UpdateShapeList()
        {
            Document doc = app.ActiveDocument;
            syncing = true;
            shapeList.Items.Clear();
            if (doc != null)
                shapeList.Items.AddRange(doc.Shapes.ToArray());
            syncing = false;
            UpdateListSelection();
            viewLabel.Text = "View: " + app.ActiveWindow?.ActiveTabView?.Name;
        }

        private void UpdateListSelection()
        {
            Document doc = app.ActiveDocument;
            syncing = true;
            shapeList.ClearSelected();
            if (doc != null)
            {
                foreach (SelectedShape selected in doc.SelectionManager.SelectedShapes)
                    shapeList.SetSelected(shapeList.Items.IndexOf(selected.Shape), true);
            }
            syncing = false;
        }

        private void ShapeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!syncing && app.ActiveDocument != null)
                app.ActiveDocument.SelectionManager.SelectShapes(shapeList.SelectedItems.Cast<Shape>().ToList());
        }

        private void ShapeList_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, shapeList.Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left);
        }
    }
}
