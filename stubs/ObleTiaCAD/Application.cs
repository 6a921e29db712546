// Stand-in for the CAD host application: it loads an add-in DLL, keeps the active document and
// window, the settings, commands and docking bars, and raises the events the add-in subscribes to.
using ObleTia.ObleTiaCAD.Command;
using ObleTia.ObleTiaCAD.Geometry;
using ObleTia.ObleTiaCAD.UI;
using System;
using System.AddIn;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObleTia.ObleTiaCAD
{
    /// <summary>
    /// Event delegates and argument classes that each carry one value, plus the host pieces an
    /// add-in reaches. Application keeps one Window per activated document, and LoadAddIn creates
    /// the first type marked [AddIn] that derives from ApplicationEntryPoint, whose Start sets
    /// Application and AddInFullPath before FinishInitialization runs. The entry point's properties
    /// read the Application's, and its events add and remove handlers on the Application's events.
    /// Setting an ApplicationSettings property raises ApplicationSettingsChanged, first passing
    /// DockingBars.SetFont a font when UseDisplayFont is on; a Window activates a view for the
    /// paper of each new current layout.
    /// </summary>
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
    public delegate void CurrentLayerChangedEventHandler(object sender, CurrentLayerChangedEventArgs e);
    public delegate void LayerEventHandler(object sender, LayerEventArgs e);
    public delegate void LayerChangedEventHandler(object sender, LayerChangedEventArgs e);
    public delegate void LayerOrderChangedEventHandler(object sender, LayerOrderChangedEventArgs e);
    public delegate void LayerDeletingEventHandler(object sender, LayerDeletingEventArgs e);
    public delegate void CustomHatchEventHandler(object sender, CustomHatchEventArgs e);
    public delegate void CustomHatchDeletingEventHandler(object sender, CustomHatchDeletingEventArgs e);
    public delegate void ShapeSettingsEventHandler(object sender, ShapeSettingsEventArgs e);
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void ShapeEventHandler(object sender, ShapeEventArgs e);
    public delegate void TabViewEventHandler(object sender, TabViewEventArgs e);
    public delegate void ApplicationSettingsEventHandler(object sender, ApplicationSettingsEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class LayerEventArgs : EventArgs
    {
        public LayerEventArgs(Layer layer) { Layer = layer; }
        public Layer Layer { get; }
    }

    public class CurrentLayerChangedEventArgs : LayerEventArgs
    {
        public CurrentLayerChangedEventArgs(Layer layer) : base(layer) { }
    }

    public class LayerChangedEventArgs : LayerEventArgs
    {
        public LayerChangedEventArgs(Layer layer) : base(layer) { }
    }

    public class LayerOrderChangedEventArgs : LayerEventArgs
    {
        public LayerOrderChangedEventArgs(Layer layer) : base(layer) { }
    }

    public class LayerDeletingEventArgs : LayerEventArgs
    {
        public LayerDeletingEventArgs(Layer layer) : base(layer) { }
    }

    public class CustomHatchEventArgs : EventArgs
    {
        public CustomHatchEventArgs(CustomHatch customHatch) { CustomHatch = customHatch; }
        public CustomHatch CustomHatch { get; }
    }

    public class CustomHatchDeletingEventArgs : CustomHatchEventArgs
    {
        public CustomHatchDeletingEventArgs(CustomHatch customHatch) : base(customHatch) { }
    }

    public class ShapeSettingsEventArgs : EventArgs
    {
        public ShapeSettingsEventArgs(ShapeSettings settings) { Settings = settings; }
        public ShapeSettings Settings { get; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class ShapeEventArgs : EventArgs
    {
        public ShapeEventArgs(Shape shape) { Shape = shape; }
        public Shape Shape { get; }
    }

    public class TabViewEventArgs : EventArgs
    {
        public TabViewEventArgs(TabView tabView) { TabView = tabView; }
        public TabView TabView { get; }
    }

    public class ApplicationSettingsEventArgs : EventArgs
    {
        public ApplicationSettingsEventArgs(ApplicationSettings settings) { Settings = settings; }
        public ApplicationSettings Settings { get; }
    }

    public class AddInManager
    {
        /// <summary>Whether the host draws add-in panels with the display font of the settings.</summary>
        public bool UseDisplayFont { get; set; }
    }

    /// <summary>The host's user settings; setting a property raises ApplicationSettingsChanged.</summary>
    public class ApplicationSettings
    {
        private readonly Application app;
        private bool changeDisplayFont;
        private string displayFontName = "Microsoft Sans Serif";
        private double displayFontRatio = 1.0;
        private int selectedShapeColor = System.Drawing.Color.Red.ToArgb();

        internal ApplicationSettings(Application app)
        {
            this.app = app;
        }

        public bool ChangeDisplayFont { get { return changeDisplayFont; } set { Set(ref changeDisplayFont, value); } }
        public string DisplayFontName { get { return displayFontName; } set { Set(ref displayFontName, value); } }
        public double DisplayFontRatio { get { return displayFontRatio; } set { Set(ref displayFontRatio, value); } }
        /// <summary>The color selected shapes are drawn in, as ARGB.</summary>
        public int SelectedShapeColor { get { return selectedShapeColor; } set { Set(ref selectedShapeColor, value); } }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            app.OnApplicationSettingsChanged(this);
        }
    }

    public enum TabViewType { StartView, DrawingView, FrameView }

    public class TabView
    {
        public TabView(TabViewType type, string name)
        {
            TabViewType = type;
            Name = name;
        }

        public TabViewType TabViewType { get; }
        public string Name { get; }
    }

    /// <summary>A paper shows in a drawing view with its layouts, any other drawing in a frame view.</summary>
    public class DrawingView : TabView
    {
        public DrawingView(Drawing drawing) : base(drawing is Paper ? TabViewType.DrawingView : TabViewType.FrameView, drawing.Name)
        {
            Drawing = drawing;
        }

        public Drawing Drawing { get; }
    }

    /// <summary>A document's window and its tab views.</summary>
    public class Window
    {
        private readonly Application app;

        internal Window(Application app, Document doc)
        {
            this.app = app;
            Document = doc;
            if (doc.CurrentDrawing != null)
                ActiveTabView = new DrawingView(doc.CurrentDrawing);
            doc.CurrentLayoutChanged += layout => ShowView(layout.Paper);
        }

        public Document Document { get; }
        public TabView ActiveTabView { get; private set; }

        public void ActivateTabView(TabView tabView)
        {
            ActiveTabView = tabView;
            app.OnTabViewActivated(tabView);
        }

        /// <summary>Makes the drawing current and its view the active tab view.</summary>
        public void ShowDrawingView(Drawing drawing)
        {
            Document.CurrentDrawing = drawing;
            if (drawing is Paper paper && Document.CurrentLayout?.Paper != paper && paper.Layouts.Count > 0)
                Document.CurrentLayout = paper.Layouts[0];
            ShowView(drawing);
        }

        private void ShowView(Drawing drawing)
        {
            if ((ActiveTabView as DrawingView)?.Drawing != drawing)
                ActivateTabView(new DrawingView(drawing));
        }
    }

    public class Application
    {
        private readonly List<ApplicationEntryPoint> addIns = new List<ApplicationEntryPoint>();
        private readonly Dictionary<Document, Window> windows = new Dictionary<Document, Window>();

        public Application()
        {
            Settings = new ApplicationSettings(this);
            MainWindow = new HostWindow(this);
            DockingBars = new DockingBarCollection(this);
        }

        public Document ActiveDocument { get; private set; }
        public Window ActiveWindow => ActiveDocument == null ? null : windows[ActiveDocument];
        public AddInManager AddInManager { get; } = new AddInManager();
        public CommandManager CommandManager { get; } = new CommandManager();
        public DockingBarCollection DockingBars { get; }
        public ApplicationSettings Settings { get; }
        public PropertiesBar PropertiesBar { get; } = new PropertiesBar();
        public LayerBar LayerBar { get; } = new LayerBar();
        public GeometryCalculator Geometry { get; } = new GeometryCalculator();
        /// <summary>The host window: menu, shape list and docking bars.</summary>
        public HostWindow MainWindow { get; }

        public event DocumentEventHandler DocumentActivated;
        public event CurrentLayerChangedEventHandler CurrentLayerChanged;
        public event LayerEventHandler LayerAdded;
        public event LayerChangedEventHandler LayerChanged;
        public event LayerOrderChangedEventHandler LayerOrderChanged;
        public event LayerDeletingEventHandler LayerDeleting;
        public event CustomHatchEventHandler CustomHatchAdded;
        public event CustomHatchDeletingEventHandler CustomHatchDeleting;
        public event ShapeSettingsEventHandler ShapeSettingsChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ShapeEventHandler ShapeChanged;
        public event TabViewEventHandler TabViewActivated;
        public event ApplicationSettingsEventHandler ApplicationSettingsChanged;
        public event DockingBarEventHandler DockingBarFloated;
        public event DockingBarEventHandler DockingBarVisibleChanged;

        /// <summary>Makes the document the active one; null leaves no document open.</summary>
        public void ActivateDocument(Document doc)
        {
            if (doc != null && !windows.ContainsKey(doc))
            {
                doc.Application = this;
                windows[doc] = new Window(this, doc);
            }
            ActiveDocument = doc;
            DocumentActivated?.Invoke(this, new DocumentEventArgs(doc));
        }

        /// <summary>
        /// Loads an add-in DLL: creates its [AddIn] class that derives from ApplicationEntryPoint,
        /// hands it this application and its full path, and lets it finish its initialization.
        /// </summary>
        public ApplicationEntryPoint LoadAddIn(string path)
        {
            path = Path.GetFullPath(path);
            Type type = Assembly.LoadFrom(path).GetTypes().First(t => t.IsDefined(typeof(AddInAttribute), false)
                && typeof(ApplicationEntryPoint).IsAssignableFrom(t));
            var addIn = (ApplicationEntryPoint)Activator.CreateInstance(type);
            addIns.Add(addIn);
            addIn.Start(this, path);
            return addIn;
        }

        /// <summary>Shuts the loaded add-ins down, as the host does when it closes.</summary>
        public void Shutdown()
        {
            foreach (ApplicationEntryPoint addIn in addIns)
                addIn.Stop();
            addIns.Clear();
        }

        internal void OnCurrentLayerChanged(Layer layer) => CurrentLayerChanged?.Invoke(this, new CurrentLayerChangedEventArgs(layer));
        internal void OnLayerAdded(Layer layer) => LayerAdded?.Invoke(this, new LayerEventArgs(layer));
        internal void OnLayerChanged(Layer layer) => LayerChanged?.Invoke(this, new LayerChangedEventArgs(layer));
        internal void OnLayerOrderChanged(Layer layer) => LayerOrderChanged?.Invoke(this, new LayerOrderChangedEventArgs(layer));
        internal void OnLayerDeleting(Layer layer) => LayerDeleting?.Invoke(this, new LayerDeletingEventArgs(layer));
        internal void OnCustomHatchAdded(CustomHatch hatch) => CustomHatchAdded?.Invoke(this, new CustomHatchEventArgs(hatch));
        internal void OnCustomHatchDeleting(CustomHatch hatch) => CustomHatchDeleting?.Invoke(this, new CustomHatchDeletingEventArgs(hatch));
        internal void OnShapeSettingsChanged(ShapeSettings settings) => ShapeSettingsChanged?.Invoke(this, new ShapeSettingsEventArgs(settings));
        internal void OnSelectionChanged() => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(ActiveDocument));
        internal void OnShapeChanged(Shape shape) => ShapeChanged?.Invoke(this, new ShapeEventArgs(shape));
        internal void OnTabViewActivated(TabView view) => TabViewActivated?.Invoke(this, new TabViewEventArgs(view));

        /// <summary>While the host uses the display font, each bar's panel gets it before the event is raised.</summary>
        internal void OnApplicationSettingsChanged(ApplicationSettings settings)
        {
            if (AddInManager.UseDisplayFont)
                DockingBars.SetFont(settings.ChangeDisplayFont
                    ? new Font(settings.DisplayFontName, (float)(Control.DefaultFont.Size * settings.DisplayFontRatio))
                    : Control.DefaultFont);
            ApplicationSettingsChanged?.Invoke(this, new ApplicationSettingsEventArgs(settings));
        }

        internal void OnDockingBarFloated(DockingBar bar) => DockingBarFloated?.Invoke(this, new DockingBarEventArgs(bar));
        internal void OnDockingBarVisibleChanged(DockingBar bar) => DockingBarVisibleChanged?.Invoke(this, new DockingBarEventArgs(bar));
    }

    /// <summary>The add-in's base class; its properties and events are the application's.</summary>
    public abstract class ApplicationEntryPoint
    {
        public Application Application { get; private set; }
        public string AddInFullPath { get; private set; }

        public Document ActiveDocument => Application.ActiveDocument;
        public Window ActiveWindow => Application.ActiveWindow;
        public CommandManager CommandManager => Application.CommandManager;
        public DockingBarCollection DockingBars => Application.DockingBars;
        public ApplicationSettings Settings => Application.Settings;
        public PropertiesBar PropertiesBar => Application.PropertiesBar;
        public LayerBar LayerBar => Application.LayerBar;
        public GeometryCalculator Geometry => Application.Geometry;

        public event DocumentEventHandler DocumentActivated { add { Application.DocumentActivated += value; } remove { Application.DocumentActivated -= value; } }
        public event CurrentLayerChangedEventHandler CurrentLayerChanged { add { Application.CurrentLayerChanged += value; } remove { Application.CurrentLayerChanged -= value; } }
        public event LayerEventHandler LayerAdded { add { Application.LayerAdded += value; } remove { Application.LayerAdded -= value; } }
        public event LayerChangedEventHandler LayerChanged { add { Application.LayerChanged += value; } remove { Application.LayerChanged -= value; } }
        public event LayerOrderChangedEventHandler LayerOrderChanged { add { Application.LayerOrderChanged += value; } remove { Application.LayerOrderChanged -= value; } }
        public event LayerDeletingEventHandler LayerDeleting { add { Application.LayerDeleting += value; } remove { Application.LayerDeleting -= value; } }
        public event CustomHatchEventHandler CustomHatchAdded { add { Application.CustomHatchAdded += value; } remove { Application.CustomHatchAdded -= value; } }
        public event CustomHatchDeletingEventHandler CustomHatchDeleting { add { Application.CustomHatchDeleting += value; } remove { Application.CustomHatchDeleting -= value; } }
        public event ShapeSettingsEventHandler ShapeSettingsChanged { add { Application.ShapeSettingsChanged += value; } remove { Application.ShapeSettingsChanged -= value; } }
        public event SelectionChangedEventHandler SelectionChanged { add { Application.SelectionChanged += value; } remove { Application.SelectionChanged -= value; } }
        public event ShapeEventHandler ShapeChanged { add { Application.ShapeChanged += value; } remove { Application.ShapeChanged -= value; } }
        public event TabViewEventHandler TabViewActivated { add { Application.TabViewActivated += value; } remove { Application.TabViewActivated -= value; } }
        public event ApplicationSettingsEventHandler ApplicationSettingsChanged { add { Application.ApplicationSettingsChanged += value; } remove { Application.ApplicationSettingsChanged -= value; } }
        public event DockingBarEventHandler DockingBarFloated { add { Application.DockingBarFloated += value; } remove { Application.DockingBarFloated -= value; } }
        public event DockingBarEventHandler DockingBarVisibleChanged { add { Application.DockingBarVisibleChanged += value; } remove { Application.DockingBarVisibleChanged -= value; } }

        /// <summary>The add-in's name as the host knows it.</summary>
        protected abstract string PrimaryCookie { get; }

        internal void Start(Application app, string path)
        {
            Application = app;
            AddInFullPath = path;
            FinishInitialization();
            Console.WriteLine("add-in loaded: " + PrimaryCookie);
        }

        internal void Stop()
        {
            OnShutdown();
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnShutdown()
        {
        }
    }
}
