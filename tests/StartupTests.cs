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
        public void J3_ResolveAssembly_LoadedAnyVersion_CultureFolder_OtherwiseNull()
        {
            using (var host = new Host())
            {
                MethodInfo resolve = typeof(AppAddIn).GetMethod("ResolveAssembly", BindingFlags.Instance | BindingFlags.NonPublic);
                Func<string, Assembly> ask = name => (Assembly)resolve.Invoke(host.AddIn, new object[] { null, new ResolveEventArgs(name) });

                Assert.Same(typeof(ObleTia.ObleTiaCAD.Application).Assembly, ask("ObleTiaCAD, Version=9.9.9.9"));

                CultureInfo oldCulture = Thread.CurrentThread.CurrentUICulture;
                string folder = Path.Combine(Path.GetDirectoryName(host.AddIn.AddInFullPath), "de-DE");
                Directory.CreateDirectory(folder);
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                    AppDomain builder = AppDomain.CreateDomain("satellite builder", null,
                        new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location) });
                    builder.SetData("folder", folder);
                    builder.DoCallBack(SaveSatellite);
                    AppDomain.Unload(builder);

                    Assert.Null(ask("RCAddInControlsSampleCS.resources, Culture=fr-FR"));
                    Assembly satellite = ask("RCAddInControlsSampleCS.resources, Culture=de-DE");
                    Assert.Equal(Path.Combine(folder, "RCAddInControlsSampleCS.resources.dll"), satellite.Location);
                    Assert.Null(ask("Missing.Library, Version=1.0.0.0"));
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = oldCulture;
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>Writes an empty de-DE satellite of the add-in, in its own domain so that it isn't loaded here.</summary>
        private static void SaveSatellite()
        {
            var name = new AssemblyName("RCAddInControlsSampleCS.resources") { CultureInfo = new CultureInfo("de-DE") };
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save,
                (string)AppDomain.CurrentDomain.GetData("folder"));
            builder.DefineDynamicModule(name.Name, name.Name + ".dll");
            builder.Save(name.Name + ".dll");
        }
    }
}
