/*
 * Checks the add-in's lifetime in the host: startup registers the docking bar and one macro
 * command, and shutdown removes the command. A further test checks that the command shows a hidden
 * bar filled from the document. The last test loads a copy of the add-in from a temporary folder
 * in two extra application domains. One domain writes a German satellite assembly and the other
 * loads the copy under de-DE; the folder goes in and the results come out through SetData and
 * GetData. That domain also calls the add-in's private assembly resolver directly.
 */
using ObleTia.ObleTiaCAD.Command;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RCAddInControlsSampleCS.Tests
{
    public class StartupTests
    {
        [Fact]
        public void J1_StartupRegistersBarAndCommand_ShutdownRemovesCommand()
        {
            using (var host = new Host())
            {
                Assert.Equal("ObleTia CAD Controls", host.Bar.Caption);
                Assert.Equal("DockingBarUserControl", host.Panel.GetType().Name);
                // Single also asserts that exactly one macro command is registered.
                MacroCommand command = host.App.CommandManager.MacroCommands.Single();
                Assert.Equal("ObleTia CAD Controls", command.Caption);

                host.App.Shutdown();
                Assert.Empty(host.App.CommandManager.MacroCommands);
            }
        }

        [Fact]
        public void J2_MacroCommandShowsHiddenBarFilledFromDocument()
        {
            using (var host = new Host())
            {
                var group = host.Get<GroupBox>("generalShapeSettingsGroupBox");
                // Hiding the bar disables the settings group; running the command's callback shows
                // the bar again and refills it.
                host.Bar.Visible = false;
                Assert.False(group.Enabled);

                host.App.CommandManager.MacroCommands.Single().Callback();
                Host.Pump();

                Assert.True(host.Bar.Visible);
                Assert.True(group.Enabled);
                Assert.NotEmpty(host.Get<ComboBox>("rcColorComboBox").Items);
            }
        }

        [Fact]
        public void J3_AddInFromItsOwnFolder_SatelliteForUICulture_LoadedAnyVersion_OtherwiseNull()
        {
            string here = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location);
            // A fresh folder per run, named with a GUID, holds the add-in copy plus a de-DE
            // subfolder for the satellite.
            string folder = Path.Combine(Path.GetTempPath(), "RCAddIn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "de-DE"));
            foreach (string file in new[] { "RCAddInControlsSampleCS.dll", "libUser32.so" })
                File.Copy(Path.Combine(here, file), Path.Combine(folder, file));
            try
            {
                // The satellite is written in one domain and the host runs in another, so that
                // neither is kept loaded in this one.
                var setup = new AppDomainSetup { ApplicationBase = here };
                // ApplicationBase points both domains at the test output folder, so they resolve
                // the test and host assemblies from there.
                AppDomain builder = AppDomain.CreateDomain("satellite builder", null, setup);
                builder.SetData("folder", folder);
                builder.DoCallBack(SaveSatellite);
                // The builder domain is unloaded once the satellite file is on disk, before the
                // host domain starts.
                AppDomain.Unload(builder);

                AppDomain host = AppDomain.CreateDomain("host", null, setup);
                host.SetData("folder", folder);
                host.DoCallBack(LoadAddInCopyInGerman);
                // GetData returns what the callback stored in that domain: the group title, then
                // two bools for the resolver checks.
                Assert.Equal("Grundform-Vorgaben", host.GetData("title"));
                Assert.True((bool)host.GetData("loaded any version"));
                Assert.True((bool)host.GetData("null otherwise"));
                AppDomain.Unload(host);
            }
            finally
            {
                // Deletes the folder recursively, including both the copy and the satellite.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Writes a de-DE satellite of the add-in that translates one group title.</summary>
        private static void SaveSatellite()
        {
            string folder = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "de-DE");
            // The culture on the name makes this a de-DE satellite; Save access with the folder as
            // directory writes the file into de-DE.
            var name = new AssemblyName("RCAddInControlsSampleCS.resources") { CultureInfo = new CultureInfo("de-DE") };
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
            ModuleBuilder module = builder.DefineDynamicModule(name.Name, name.Name + ".dll");
            // The resource name follows ResourceManager's pattern of base name, culture and
            // .resources, so a de-DE lookup of this key finds the German value.
            module.DefineResource("RCAddInControlsSampleCS.Properties.Resources.de-DE.resources", "")
                .AddResource("generalShapeSettingsGroupBoxText_Default", "Grundform-Vorgaben");
            builder.Save(name.Name + ".dll");
        }

        /// <summary>
        /// The host, under UI culture de-DE, loads the add-in copy from its folder. The add-in the
        /// tests are built against is loaded here already (Host's AddIn field), so the runtime keeps
        /// it and knows only the test folder: AddInFullPath alone leads to the copy's satellite.
        /// </summary>
        private static void LoadAddInCopyInGerman()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            // The UI culture is set before Host is built, so the add-in reads its resources in
            // German when the panel is created.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            using (var host = new Host(Path.Combine((string)domain.GetData("folder"), "RCAddInControlsSampleCS.dll")))
            {
                domain.SetData("title", host.Get<GroupBox>("generalShapeSettingsGroupBox").Text);

                MethodInfo resolve = typeof(AppAddIn).GetMethod("ResolveAssembly", BindingFlags.Instance | BindingFlags.NonPublic);
                // The resolver is called with a null sender and a bare ResolveEventArgs, in the
                // shape an AssemblyResolve handler receives.
                Func<string, Assembly> ask = name => (Assembly)resolve.Invoke(host.AddIn, new object[] { null, new ResolveEventArgs(name) });
                domain.SetData("loaded any version", ask("ObleTiaCAD, Version=9.9.9.9") == typeof(ObleTia.ObleTiaCAD.Application).Assembly);
                domain.SetData("null otherwise", ask("Missing.Library, Version=1.0.0.0") == null);
            }
        }
    }
}
