/*
 * Checks the stub formatters of two CodeFeatures implementations and the StringAdvanced text
 * transforms against exact expected strings. The line endings, spaces and case in each expected
 * value are therefore part of the rule being checked.
 */
using Xunit;

namespace SideBar.Tests
{
    public class TextTests
    {
        [Fact]
        public void CsharpStubsFromATypedName()
        {
            CodeFeatures code = new Csharp();
            // The comment marker goes after each line's leading spaces, and an empty line stays
            // empty.
            Assert.Equal("//first\n  //second\n\n//third", code.Comment("first\n  second\n\nthird"));
            // Runs of spaces or tabs become one underscore, and letters go lower case.
            Assert.Equal("int my_long_name;\n", code.FormatVariable("My  Long\tName"));
            Assert.Equal("public int my_long_name { get; set; }", code.FormatProperty("My Long Name"));
            // Function names capitalise each word and lower the rest, so "do the WORK" becomes
            // Do_The_Work.
            Assert.Equal("int Do_The_Work()\n{\n\n}\n", code.FormatFunction("do the WORK"));
            Assert.Equal("const int MAX_SIZE = 0;", code.FormatConst("max size"));
            Assert.Equal("public class Big_Thing\n{\n//Variables\n\n\n//properties & functions\n}\n", code.FormatClass("big thing"));
        }

        [Fact]
        public void CppStubsFromATypedName()
        {
            CodeFeatures code = new CPP();
            // CRLF line breaks are kept as they were.
            Assert.Equal("//first\r\n//second", code.Comment("first\r\nsecond"));
            Assert.Equal("private:\nint m_my_value;\npublic:int my_value() { return m_my_value; }\nvoid my_value(int prop) { m_my_value = prop; }\n",
                code.FormatProperty("My Value"));
            Assert.Equal("class Big_Thing\n{\nprivate:\n//Variables\n\npublic:\n//properties & functions\n};\n", code.FormatClass("big thing"));
        }

        [Fact]
        public void CaseTransforms()
        {
            string text = "heLLo wORLD. it's 2x! ok";
            Assert.Equal("HELLO WORLD. IT'S 2X! OK", StringAdvanced.UpperCase(text));
            Assert.Equal("hello world. it's 2x! ok", StringAdvanced.LowerCase(text));
            Assert.Equal("HEllO World. IT'S 2X! OK", StringAdvanced.InvertCase(text));
            // WordCase treats the letter after an apostrophe as a word start, giving It'S.
            Assert.Equal("Hello World. It'S 2X! Ok", StringAdvanced.WordCase(text));
            // Sentence case capitalises after ". " and "! " and lowers the rest.
            Assert.Equal("Hello world. It's 2x! Ok", StringAdvanced.SentanceCase(text));
        }

        [Fact]
        public void WhiteSpaceTransformsKeepLineBreaksButStrip()
        {
            string text = "a  b\t \tc\r\nd e";
            // A mixed run of spaces and tabs collapses to one underscore, and the CRLF is kept.
            Assert.Equal("a_b_c\r\nd_e", StringAdvanced.Underscore(text));
            Assert.Equal("abcde", StringAdvanced.StripWhiteSpace(text));
            Assert.Equal("a-b-c\r\nd-e", StringAdvanced.WhiteSpaceToChar(text, '-'));
        }

        [Fact]
        public void PerLineAppends()
        {
            Assert.Equal("  # a\r\n\r\n\t# b\n# c", StringAdvanced.AppendEndOfWhitespacePerLine("# ", "  a\r\n\r\n\tb\nc"));
            // A trailing newline adds no prefix to the empty last line.
            Assert.Equal("  # x\n", StringAdvanced.AppendEndOfWhitespacePerLine("# ", "  x\n"));
            // Unlike the whitespace version, this one prefixes empty lines too.
            Assert.Equal("// a\r\n// \r\n// b", StringAdvanced.AppendStartLinePerLine("// ", "a\r\n\r\nb"));
            Assert.Equal("a;\r\n;\r\nb;\nc;", StringAdvanced.AppendEndOfLinePerLine(";", "a\r\n\r\nb\nc"));
        }
    }
}
