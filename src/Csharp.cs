/*
 * Turns a free-text name into C# snippets: a comment, an int field, an auto-property, a function
 * stub, a constant or a class skeleton, reshaping the name with string extension calls first.
 */
namespace SideBar
{
    public class Csharp : CodeFeatures
    {
        private string commentString = "//";
        public override string Comment(string str)
        {
            return commentString.AppendEndOfWhitespacePerLine( str);
        }

        public override string FormatVariable(string var)
        {
            var = var.WhiteSpaceToChar('_').LowerCase();
            return "int "+var+";\n";
        }

        /// <summary>
        /// Produces an auto-property, so no backing field is written, unlike the C++ version's m_
        /// field and accessor pair.
        /// </summary>
        public override string FormatProperty(string var)
        {
            var = var.WhiteSpaceToChar('_').LowerCase();
            return "public int "+var+" { get; set; }";
        }

        public override string FormatFunction(string var)
        {
            var = var.WordCase().WhiteSpaceToChar('_');
            return "int "+ var+"()\n{\n\n}\n";
        }

        public override string FormatConst(string var)
        {
            var = var.UpperCase().WhiteSpaceToChar('_');
            return "const int " + var +" = 0;";
        }

        public override string FormatClass(string var)
        {
            // WordCase runs before whitespace becomes underscores, so it still sees the word
            // breaks.
            var = var.WordCase().WhiteSpaceToChar('_');
            return "public class "+var+"\n{\n//Variables\n\n\n//properties & functions\n}\n";
        }
    }
}
