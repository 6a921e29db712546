//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx, in the form the resource generator writes.
//------------------------------------------------------------------------------

namespace RCAddInControlsSampleCS.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("RCAddInControlsSampleCS.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Default basic shape settings</summary>
        internal static string generalShapeSettingsGroupBoxText_Default => ResourceManager.GetString("generalShapeSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected basic shapes</summary>
        internal static string generalShapeSettingsGroupBoxText_Selected => ResourceManager.GetString("generalShapeSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Default dimension settings</summary>
        internal static string dimensionSettingsGroupBoxText_Default => ResourceManager.GetString("dimensionSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected dimensions</summary>
        internal static string dimensionSettingsGroupBoxText_Selected => ResourceManager.GetString("dimensionSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Default leader settings</summary>
        internal static string leadSettingsGroupBoxText_Default => ResourceManager.GetString("leadSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected leaders</summary>
        internal static string leadSettingsGroupBoxText_Selected => ResourceManager.GetString("leadSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Default balloon settings</summary>
        internal static string balloonSettingsGroupBoxText_Default => ResourceManager.GetString("balloonSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected balloons</summary>
        internal static string balloonSettingsGroupBoxText_Selected => ResourceManager.GetString("balloonSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Default hatch settings</summary>
        internal static string hatchSettingsGroupBoxText_Default => ResourceManager.GetString("hatchSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected hatches</summary>
        internal static string hatchSettingsGroupBoxText_Selected => ResourceManager.GetString("hatchSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Default point marker settings</summary>
        internal static string pointMarkerSettingsGroupBoxText_Default => ResourceManager.GetString("pointMarkerSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected point markers</summary>
        internal static string pointMarkerSettingsGroupBoxText_Selected => ResourceManager.GetString("pointMarkerSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Default text settings</summary>
        internal static string textSettingsGroupBoxText_Default => ResourceManager.GetString("textSettingsGroupBoxText_Default", resourceCulture);

        /// <summary>Selected texts</summary>
        internal static string textSettingsGroupBoxText_Selected => ResourceManager.GetString("textSettingsGroupBoxText_Selected", resourceCulture);

        /// <summary>Current layer</summary>
        internal static string layerInfoLabelText_CurrentLayer => ResourceManager.GetString("layerInfoLabelText_CurrentLayer", resourceCulture);

        /// <summary>Layer of selected shapes</summary>
        internal static string layerInfoLabelText_SelectedShapesLayer => ResourceManager.GetString("layerInfoLabelText_SelectedShapesLayer", resourceCulture);
    }
}
