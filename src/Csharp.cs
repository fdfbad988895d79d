namespace SideBar
{
    /// <summary>
    /// C# flavour. Every stub declares type int, which the user edits afterwards.
    /// </summary>
    public class Csharp : CodeFeatures
    {
        private string commentString = "//";
        public override string Comment(string str)
        {
            string s = commentString.AppendEndOfWhitespacePerLine( str);
            return s;
        }

        public override string FormatVariable(string var)
        {
            var = var.WhiteSpaceToChar('_').LowerCase();
            string s = "int "+var+";\n";
            return s;
        }

        public override string FormatProperty(string var)
        {
            var = var.WhiteSpaceToChar('_').LowerCase();
            // An auto-property needs no backing field, unlike the C++ property stub.
            string s = "public int "+var+" { get; set; }";
            return s;
        }

        public override string FormatFunction(string var)
        {
            // Casing is applied before spaces become underscores, the reverse of the variable
            // stubs.
            var = var.WordCase().WhiteSpaceToChar('_');
            string s = "int "+ var+"()\n{\n\n}\n";
            return s;
        }

        public override string FormatConst(string var)
        {
            var = var.UpperCase().WhiteSpaceToChar('_');
            string s = "const int " + var +" = 0;";
            return s;
        }

        public override string FormatClass(string var)
        {
            var = var.WordCase().WhiteSpaceToChar('_');
            // The class body only holds two placeholder comments for members.
            string s = "public class "+var+"\n{\n//Variables\n\n\n//properties & functions\n}\n";
            return s;
        }
    }
}
