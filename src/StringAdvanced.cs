/*
 * Provides text transforms for strings: case changes, collapsing or removing whitespace, and
 * adding text to each line. Most transforms scan the input once into a char buffer of the input's
 * length. Those that drop characters keep a write index u and build the result from the filled
 * part only. The search helpers findNonInstace and findInstace return -1 for "not found".
 * AppendEndOfWhitespacePerLine alternates them to hop between each line's first visible character
 * and the next line break. Nothing is shared between calls, and a null str makes each method
 * throw.
 */
using System;
using System.Linq;

namespace SideBar
{
    public static class StringAdvanced
    {
        public static string UpperCase(this string str)
        {
            // Casing follows the current culture, so output for the same text can vary with the
            // machine's locale.
            return str.ToUpper();
        }

        public static string LowerCase(this string str)
        {
            return str.ToLower();
        }

        /// <summary>
        /// Output keeps the input's length and only letters change, so "aB3c" becomes "Ab3C".
        /// </summary>
        public static string InvertCase(string str)
        {
            char[] inverted = new char[str.Length];

            for(int i = 0; i < inverted.Length; i++)
            {
                char letter = str[i];
                if (Char.IsLetter(letter))
                {
                    inverted[i] = Char.IsUpper(letter) ? Char.ToLower(letter) : Char.ToUpper(letter);
                }
                else
                {
                    inverted[i] = letter;
                }
            }

            return new string(inverted);
        }

        public static string Underscore(string str)
        {
            // The buffer is sized to the input because output can only shrink. Each run of spaces
            // or tabs becomes one underscore, while CR and LF are copied and end a run, so "a \t
            // b\n c" gives "a_b\n_c".
            char[] underscored = new char[str.Length];
            char[] newlines = new char[2] { '\r', '\n' };
            int u = 0;

            bool lastWasUnderscore = false;

            for(int i = 0; i < underscored.Length; i++)
            {
                char c = str[i];

                bool isNewLine = newlines.Contains(c);

                if(Char.IsWhiteSpace(c) && !isNewLine)
                {
                    if(!lastWasUnderscore)
                    {
                        underscored[u++] = '_';
                        lastWasUnderscore = true;
                    }
                }
                else
                {
                    underscored[u++] = c;
                    lastWasUnderscore = false;
                }
            }

            return new string(underscored, 0, u);
        }

        /// <summary>
        /// A word starts after any non-letter, digits and apostrophes included, so "don't STOP"
        /// gives "Don'T Stop".
        /// </summary>
        public static string WordCase(this string str)
        {
            char[] titlecased = new char[str.Length];

            bool startWord = true;

            for(int i = 0; i < titlecased.Length; i++)
            {
                char c = str[i];

                if(Char.IsLetter(c))
                {
                    if(startWord)
                    {
                        startWord = false;
                        titlecased[i] = Char.ToUpper(c);
                    }
                    else
                    {
                        titlecased[i] = Char.ToLower(c);
                    }
                }
                else
                {
                    titlecased[i] = c;
                    startWord = true;
                }
            }

            return new string(titlecased);
        }

        /// <summary>
        /// Only '!', '?' and '.' start a new sentence and every other letter is lowercased, so "hi
        /// THERE. ok" gives "Hi there. Ok".
        /// </summary>
        public static string SentanceCase(string str)
        {
            char[] cased = new char[str.Length];
            char[] endSentences = new char[3] { '!', '?', '.' };

            bool startSentance = true;

            for (int i = 0; i < cased.Length; i++)
            {
                char c = str[i];

                if (Char.IsLetter(c))
                {
                    if (startSentance)
                    {
                        startSentance = false;
                        cased[i] = Char.ToUpper(c);
                    }
                    else
                    {
                        cased[i] = Char.ToLower(c);
                    }
                }
                else
                {
                    cased[i] = c;
                    if(endSentences.Contains(c))
                    {
                        startSentance = true;
                    }
                }
            }

            return new string(cased);
        }

        /// <summary>
        /// Unlike Underscore, this drops newlines too, so "a b\r\nc" gives "abc".
        /// </summary>
        public static string StripWhiteSpace(string str)
        {
            char[] stripped = new char[str.Length];

            int u = 0;
            for (int i = 0; i < stripped.Length; i++)
            {
                char c = str[i];

                //keep everything but whitespace
                if(!Char.IsWhiteSpace(c))
                {
                    stripped[u++] = c;
                }
            }

            return new string(stripped, 0, u);
        }        
        
        /// <summary>
        /// Uses the same run collapsing as Underscore but with a caller-chosen character, so "x
        /// \ty" with '-' gives "x-y".
        /// </summary>
        public static string WhiteSpaceToChar(this string str, char replacement)
        {
            char[] replaced = new char[str.Length];
            char[] newlines = new char[2] { '\r', '\n' };
            int u = 0;

            bool lastWasReplacement = false;

            for(int i = 0; i < replaced.Length; i++)
            {
                char c = str[i];

                bool isNewLine = newlines.Contains(c);

                if(Char.IsWhiteSpace(c) && !isNewLine)
                {
                    if(!lastWasReplacement)
                    {
                        replaced[u++] = replacement;
                        lastWasReplacement = true;
                    }
                }
                else
                {
                    replaced[u++] = c;
                    lastWasReplacement = false;
                }
            }

            return new string(replaced, 0, u);
        }

        /// <summary>
        /// Returns the index of the first character at or after start that is not in charList, or
        /// -1 if start is past the end or only listed characters remain. For example, start 0 on "
        /// ab" with ' ' listed gives 2. A negative start throws when indexing.
        /// </summary>
        public static int findNonInstace(int start, string str, char[] charList)
        {
            int c = start;

            if(c >= str.Length)
            {
                return -1;
            }
          
            while(c < str.Length)
            {
                char find = str[c];

                if(!charList.Contains(find))
                {
                    break;
                }

                c++;

                // Returning here gives -1 instead of leaving the loop and returning str.Length.
                if(c == str.Length)
                {
                    return -1;
                }              
            }

            return c;
        }

        /// <summary>
        /// Mirrors findNonInstace: returns the index of the first listed character at or after
        /// start, or -1.
        /// </summary>
        public static int findInstace(int start, string str, char[] charList)
        {           
            int c = start;
            
            if(c >= str.Length)
            {
                return -1;
            }
            
            while (c < str.Length)
            {              
                char find = str[c];

                if(charList.Contains(find))
                {
                    break;
                }

                c++;

                if(c == str.Length)
                {
                    return -1;
                }
            }
            
            return c;
        }

        /// <summary>
        /// Inserts appendStr after each line's leading indentation, before its first character that
        /// is not a space, tab, NUL, CR or LF. Lines holding only those characters get nothing,
        /// because the search for the next visible character also passes over line breaks.
        /// </summary>
        public static string AppendEndOfWhitespacePerLine(this string appendStr, string str)
        {
            char[] trimContains = new char[5] { ' ', '\u0000', '\t', '\r', '\n' };
            char[] newlines = new char[2] { '\r', '\n' };
            string final = str;

            int index = 0;

            while(true)
            {
                index = findNonInstace(index, final, trimContains);

                if (index == -1)
                {
                    return final;
                }

                final = final.Insert(index, appendStr);
                // Skips the inserted text plus the visible character after it, so the break search
                // starts beyond what was added. For example, "# " on "  a\n  b" inserts at 2,
                // resumes at 5 on the '\n', finds 'b' at 8 and gives "  # a\n  # b".
                index = index + appendStr.Length + 1;
                
                // Reached when that visible character is the last in the string.
                if(index >= final.Length)
                {
                    return final;
                }

                index = findInstace(index, final, newlines);

                if(index == -1)
                {
                    return final;
                }
            }
        }
    
        /// <summary>
        /// Puts appendStr at the start of every line, blank lines too; a line starts at the
        /// beginning and after each LF, so "\r\n" and "\n" breaks stay as they are.
        /// </summary>
        public static string AppendStartLinePerLine(string appendStr, string str)
        {
            // A trailing newline also prefixes the empty last line, so "> " on "a\n" gives "> a\n>
            // ".
            return appendStr + str.Replace("\n", "\n" + appendStr);
        }

        /// <summary>
        /// Puts appendStr at the end of every line, before its "\r\n" or "\n".
        /// </summary>
        public static string AppendEndOfLinePerLine(string appendStr, string str)
        {
            // Splitting on LF leaves any CR at the end of a piece, and the insert keeps it after
            // the suffix. A trailing newline leaves an empty last piece that still gets appendStr,
            // so ";" on "a\r\nb\n" gives "a;\r\nb;\n;".
            string[] lines = str.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                lines[i] = line.EndsWith("\r") ? line.Insert(line.Length - 1, appendStr) : line + appendStr;
            }

            return String.Join("\n", lines);
        }

    }
}
