// Stand-in for the CAD host's command manager: it keeps the add-ins' macro commands for the host
// menu. The host's own commands have no dialogs behind them here: ExecuteCommand prints the name.
using System;
using System.Collections.Generic;

namespace ObleTia.ObleTiaCAD.Command
{
    public delegate void MacroCommandCallback();

    public class MacroCommand
    {
        internal MacroCommand(string caption, string tooltip, MacroCommandCallback callback)
        {
            Caption = caption;
            Tooltip = tooltip;
            Callback = callback;
        }

        public string Caption { get; }
        public string Tooltip { get; }
        public MacroCommandCallback Callback { get; }
    }

    public class CommandManager
    {
        private readonly List<MacroCommand> macroCommands = new List<MacroCommand>();

        public IReadOnlyList<MacroCommand> MacroCommands => macroCommands;

        /// <summary>Raised when a macro command is added or removed, so the host menu follows.</summary>
        public event EventHandler MacroCommandsChanged;

        public void AddMacroCommand(string caption, string tooltip, MacroCommandCallback callback)
        {
            macroCommands.Add(new MacroCommand(caption, tooltip, callback));
            MacroCommandsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Removes the commands whose callback equals the given one (same method and target).</summary>
        public void RemoveMacroCommand(MacroCommandCallback callback)
        {
            macroCommands.RemoveAll(m => m.Callback == callback);
            MacroCommandsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ExecuteCommand(string name)
        {
            Console.WriteLine("command: " + name);
        }
    }

    public static class CommandNames
    {
        public const string EditChangeDimensionSetting = "EditChangeDimensionSetting";
        public const string SettingsDimensionSetting = "SettingsDimensionSetting";
        public const string EditChangeLeadSetting = "EditChangeLeadSetting";
        public const string SettingsLeadSetting = "SettingsLeadSetting";
        public const string EditChangeBalloonSetting = "EditChangeBalloonSetting";
        public const string SettingsBalloonSetting = "SettingsBalloonSetting";
        public const string EditChangeHatchSetting = "EditChangeHatchSetting";
        public const string SettingsHatchSetting = "SettingsHatchSetting";
        public const string EditChangePointMarkerSetting = "EditChangePointMarkerSetting";
        public const string SettingsPointMarkerSetting = "SettingsPointMarkerSetting";
        public const string EditChangeTextSetting = "EditChangeTextSetting";
        public const string SettingsTextSetting = "SettingsTextSetting";
    }
}
