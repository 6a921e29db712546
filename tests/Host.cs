using Example;
using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.UI;
using RCAddInControlsSampleCS;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RCAddInControlsSampleCS.Tests
{
    /// <summary>
    /// Plays the host's part as the example does: the stand-in host with the sample document, its
    /// window shown, the add-in loaded from its DLL; then drives the panel's controls by name.
    /// </summary>
    public sealed class Host : IDisposable
    {
        public readonly ObleTia.ObleTiaCAD.Application App = new ObleTia.ObleTiaCAD.Application();
        public readonly Document Doc = SampleDocument.Create();
        public readonly AppAddIn AddIn;

        public Host(string addInPath = null)
        {
            App.ActivateDocument(Doc);
            App.MainWindow.Show();
            AddIn = (AppAddIn)App.LoadAddIn(addInPath ?? typeof(AppAddIn).Assembly.Location);
            Pump();
        }

        public CustomDockingBar Bar => App.DockingBars.Find("RCAddInControlsSampleCS");
        public Control Panel => Bar.UserCtrl;

        public T Get<T>(string name) where T : Control => (T)Panel.Controls.Find(name, true).Single();

        public void ShowTab(string name)
        {
            Get<TabControl>("rcControlsTabControl").SelectedTab = Get<TabPage>(name);
            Pump();
        }

        public T Shape<T>(int index = 0) where T : Shape => Doc.Shapes.OfType<T>().ElementAt(index);

        public Layer Layer(string name) => Doc.LayerTable.AllLayers.Single(l => l.Name == name);

        public void Select(params Shape[] shapes) => Doc.SelectionManager.SelectShapes(shapes);

        /// <summary>A user's pick in a combo: the item is selected, then SelectionChangeCommitted.</summary>
        public T Pick<T>(string name, Action<T> select) where T : ComboBox
        {
            var combo = Get<T>(name);
            select(combo);
            Raise(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
            return combo;
        }

        /// <summary>A click on a radio button: it is checked, then MouseClick.</summary>
        public void Click(string name)
        {
            var button = Get<RadioButton>(name);
            button.PerformClick();
            Raise(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        }

        public void Key(string name, Keys key)
        {
            Control control = Get<Control>(name);
            Raise(control, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>Calls a control's protected On… method, as its window would.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            MethodInfo on = control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic,
                null, new[] { e.GetType() }, null);
            on.Invoke(control, new object[] { e });
            Pump();
        }

        /// <summary>What the host wrote to standard output while the action ran.</summary>
        public static string Output(Action action)
        {
            TextWriter old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(old); }
            return writer.ToString();
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public void Dispose()
        {
            App.MainWindow.Close();
            App.MainWindow.Dispose();
        }
    }
}
