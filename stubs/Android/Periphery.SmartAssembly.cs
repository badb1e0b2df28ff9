// Stand-in for the SmartAssembly obfuscator's marker attributes (SmartAssembly.Attributes).
namespace SmartAssembly.Attributes
{
    public sealed class DoNotObfuscateAttribute : System.Attribute { }
    public sealed class DoNotObfuscateTypeAttribute : System.Attribute { }
}
