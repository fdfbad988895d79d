/*
 * Turns a free-text name into C++ snippets: a comment, an int variable, a getter/setter pair, a
 * function stub, a constant or a class skeleton, each method reshaping the name with string
 * extension calls before building its text.
 */
using System;

namespace SideBar
{
    public class CPP : CodeFeatures
    {
        private string commentString = "//";
        public override string Comment(string str)
        {
            return commentString.AppendEndOfWhitespacePerLine(str);
        }

        public override string FormatVariable(string var)
        {
            var = var.WhiteSpaceToChar('_').LowerCase();
            return "int "+var+";\n";
        }

        /// <summary>
        /// Emits a private m_ field plus two overloads named after the plain name, one returning
        /// the field and one taking an int to assign it, all built from the name after
        /// WhiteSpaceToChar('_') and LowerCase.
        /// </summary>
        public override string FormatProperty(string var)
        {
            var = var.WhiteSpaceToChar('_').LowerCase();
            string s1 = "int " + var+"() { return m_" + var + "; }\n";
            string s2 = "void " + var+"(int prop) { m_" + var + " = prop; }\n";

            return "private:\nint m_" + var+";\npublic:"+s1+s2;  //generate Private Integer as well as get and set property functions.
        }

        public override string FormatFunction(string var)
        {
            // WordCase runs before whitespace is replaced, so it still sees the spaces between
            // words.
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
            var = var.WordCase().WhiteSpaceToChar('_');
            return "class "+var+"\n{\nprivate:\n//Variables\n\npublic:\n//properties & functions\n};\n";
        }
    }
}
