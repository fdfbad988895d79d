/*
 * Contract for turning a free-text name into language-specific code text; CPP and Csharp each
 * implement all six generators.
 */
namespace SideBar
{
    public abstract class CodeFeatures
    {
        public abstract string Comment(string str);
        public abstract string FormatVariable(string var);
        public abstract string FormatProperty(string var);
        public abstract string FormatFunction(string var);
        public abstract string FormatConst(string var);
        public abstract string FormatClass(string var);
    }
}
