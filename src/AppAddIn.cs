using ObleTia.ObleTiaCAD;
using ObleTia.ObleTiaCAD.Command;
using ObleTia.ObleTiaCAD.UI;
using System;
using System.AddIn;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace RCAddInControlsSampleCS
{
    [AddIn("AppAddIn", Version = "1.0", Publisher = "", Description = "")]
    public sealed class AppAddIn : ApplicationEntryPoint
    {
        /// <summary>
        /// This name keys the docking bar in Add, Find and ActivateMyAddInDockingBar; changing it
        /// means Find no longer returns a bar created under the old name.
        /// </summary>
        public string myAddInUniqueName = "RCAddInControlsSampleCS";

        /// <summary>
        /// Performs the startup of the AddIn’s integration with ObleTiaCAD.
        /// </summary>
        private void AppAddIn_Startup(System.Object sender, System.EventArgs e)
        {
            // Add ResolveEventHandler for resolving localized resources from sub folders. e.g. en-US or de-DE
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);

            // get the dpi factor for the used display settings
            // e.g. 1.0 for 96dpi, 1.2 for 120dpi, 1.5 for 144dpi
            float dpiFactor;
            using (Graphics screenGraphics = Graphics.FromHwnd(IntPtr.Zero))
                dpiFactor = screenGraphics.DpiX / 96;

            // Calculate our initial width and height of our docking bars so that they look the same with any display settings
            // We need the width and height in actual pixels: 450 x 550 at 96dpi, 540 x 660 at 120dpi, 675 x 825 at 144dpi.
            int initialWidth = ((int)(450f * dpiFactor));
            // The cast truncates, e.g. 550 * 1.25 = 687.5 gives 687.
            int initialHeight = ((int)(550f * dpiFactor));

            // Register our AddIns docking bars and user control at ObleTia

            // We check whether the docking bar already exists.
            bool everCreated = false;
            // Find is done before Add only to learn whether a bar with this name existed before;
            // Add is then called in both cases.
            CustomDockingBar myDockingBar = DockingBars.Find(myAddInUniqueName);
            if (myDockingBar != null)
            {
                everCreated = true;
            }

            string caption = "ObleTia CAD Controls";

            // Create our docking bar window
            myDockingBar = DockingBars.Add(myAddInUniqueName, caption, initialWidth, initialHeight, true, true);

            // Create our docking bar user control and add it to our docking bar window
            myDockingBar.UserCtrl = new DockingBarUserControl(this);

            // When the docking bar was not created before
            // we adjust the floating position.
            if (!everCreated)
            {
                // The floating position is adjusted only for a bar that did not exist before, so a
                // position it already had is left as it is.
                myDockingBar.AdjustFloatingBar();
            }

            //Register the Macro Command
            string tooltip = caption;
            // The callback delegate built here must match the one passed to RemoveMacroCommand at
            // shutdown; both target this.MacroCommand.
            CommandManager.AddMacroCommand(caption, tooltip, new MacroCommandCallback(this.MacroCommand));
        }

        /// <summary>
        /// Performs the shut down of the AddIn’s elements in ObleTiaCAD.
        /// </summary>
        private void AppAddIn_Shutdown(System.Object sender, System.EventArgs e)
        {
            // Unregister our macro command
            MacroCommandCallback callback = MacroCommand;
            // A new delegate over the same method and instance compares equal to the one
            // registered at startup.
            CommandManager.RemoveMacroCommand(callback);
        }

        #region Code to Resolve localized satellite assemblies used by an AddIn utility assemblies

        /// <summary>
        /// ResolveEventHandler for resolving localized resources from sub folders.
        /// All localized resources need to be located at a sub folder
        /// with the locale parameter as name, e.g. en-US, de-DE, ru-RU or zh-CN.
        /// The locale matches the current UI culture of your operating system when ObleTia is loaded (Windows Regional Language Options).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            // Set assemblies loaded by others to the same version.
            AssemblyName aName = new AssemblyName(args.Name);
            AppDomain thisDomain = AppDomain.CurrentDomain;
            foreach (Assembly asm in thisDomain.GetAssemblies())
            {
                // ReferenceMatchesDefinition compares simple names only, so any loaded assembly
                // with the requested name is returned whatever version the request names; this
                // keeps a second copy from being loaded beside it.
                if (AssemblyName.ReferenceMatchesDefinition(aName, asm.GetName()))
                {
                    return asm;
                }
            }

            // Try resource locale sub folder loader
            if (aName.Name.EndsWith(".resources") &&
                aName.CultureName.Equals(Thread.CurrentThread.CurrentUICulture.Name,
                StringComparison.OrdinalIgnoreCase)
                )
            {
                string path = Path.GetDirectoryName(AddInFullPath);
                path = Path.Combine(path, aName.CultureName);
                // The file is looked up as <AddIn folder>\<culture>\<name>.dll, e.g.
                // de-DE\RCAddInControlsSampleCS.resources.dll beside the AddIn.
                path = Path.Combine(path, aName.Name + ".dll");
                if (File.Exists(path))
                {
                    // A load failure is swallowed so the handler returns null rather than throwing
                    // out of assembly resolution.
                    try
                    { return Assembly.LoadFrom(path); }
                    catch { }
                }
            }

            // Returning null tells the runtime this handler could not resolve the name.
            return null;
        }

        #endregion

        /// <summary>
        /// A AddIn's Macro Command
        /// </summary>
        private void MacroCommand()
        {
            // To open the AddIns’s Docking Bar Window we call this method.
            ActivateMyAddInDockingBar();
        }

        /// <summary>
        /// With this method we call the activation of the AddIn's Docking Bar Window. 
        /// </summary>
        public void ActivateMyAddInDockingBar()
        {
            CustomDockingBar myDockingBar = DockingBars.Find(myAddInUniqueName);
            // Nothing happens when the bar is not found.
            if (myDockingBar != null)
            {
                myDockingBar.Activate();
            }

        }

        /// <summary>
        /// With this method gives access to the AddIn's Docking Bar Window or null if it does not exist.
        /// </summary>
        public ObleTia.ObleTiaCAD.UI.CustomDockingBar GetMyDockingBar()
        {
            ObleTia.ObleTiaCAD.UI.DockingBarCollection dockBars = DockingBars;
            // Null is returned when there is no collection, rather than calling Find on null.
            if (dockBars == null)
                return null;

            ObleTia.ObleTiaCAD.UI.CustomDockingBar b = dockBars.Find(myAddInUniqueName);

            return b;
        }

        private void InternalStartup()
        {
            Startup += new System.EventHandler(AppAddIn_Startup);
            Shutdown += new System.EventHandler(AppAddIn_Shutdown);

        }
            public event System.EventHandler Startup;
        public event System.EventHandler Shutdown;
        /// <summary>
        /// No-Op implementation to aid upgradability
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void OnStartup()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            base.FinishInitialization();
            this.OnStartup();
            // InternalStartup must attach the handlers before Startup is raised, or
            // AppAddIn_Startup would never run.
            this.InternalStartup();
            if ((this.Startup != null))
            {
                this.Startup(this, System.EventArgs.Empty);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            // Shutdown handlers run before the base shutdown, while the command manager can still
            // be used.
            if ((this.Shutdown != null))
            {
                this.Shutdown(this, System.EventArgs.Empty);
            }
            base.OnShutdown();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override string PrimaryCookie
        {
            get
            {
                // The returned string matches the name given in the AddIn attribute.
                return "AppAddIn";
            }
        }
    }
}
