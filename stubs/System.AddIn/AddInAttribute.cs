// Stand-in for System.AddIn.AddInAttribute: Mono has no System.AddIn assembly. It only marks the
// add-in class that the stand-in CAD host looks for when it loads an add-in DLL.
namespace System.AddIn
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddInAttribute : Attribute
    {
        public AddInAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Version { get; set; }
        public string Publisher { get; set; }
        public string Description { get; set; }
    }
}
