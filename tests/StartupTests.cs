using ObleTia.ObleTiaCAD.Command;
using System.Linq;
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
    }
}
