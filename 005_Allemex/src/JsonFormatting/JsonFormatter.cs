/*
 * Re-indents a JSON-like string in one pass: structural characters outside quoted text start new
 * lines and indentation, while quoted text is copied unchanged. FormatJson tracks the open quote
 * character and the nesting depth, uses IsEscaped to decide whether a quote closes the string, and
 * uses AppendIndent to write depth copies of IndentUnit.
 */
using System;
using System.Linq;
using System.Text;

namespace JsonFormatting
{
    static class JsonFormatter
    {
        /// <summary>
        /// Shared static indent string; changing it affects every later call.
        /// </summary>
        public static string IndentUnit = "\t";


        public static void AppendIndent(StringBuilder sb, int Offset)
        {
            for (; Offset > 0; Offset--) sb.Append(IndentUnit);
        }

        /// <summary>
        /// Scans backward over the unbroken run of backslashes before Offset; an odd count means
        /// the character at Offset is escaped, so a quote after one backslash is escaped and a
        /// quote after two is not.
        /// </summary>
        public static bool IsEscaped(StringBuilder sb, int Offset)
        {
            bool oddBackslashes = false;

            while (Offset > 0 && sb[--Offset] == '\\') oddBackslashes = !oddBackslashes;

            return oddBackslashes;
        }

        public static string FormatJson(string input)
        {
            StringBuilder output = new StringBuilder(input.Length * 2);
            // Holds the quote that opened the current string, either double or single, or null
            // when outside any string.
            char? quoteChar = null;
            int offset = 0;
            for (int i = 0; i < input.Length; i++)
            {
                char ch = input[i];

                switch (ch)
                {
                    case '{':
                    case '[':
                        output.Append(ch);
                        if (quoteChar == null)
                        {
                            output.AppendLine();
                            AppendIndent(output, ++offset);
                        }
                        break;

                    case '}':
                    case ']':
                        if (quoteChar == null)
                        {
                            output.AppendLine();
                            // Depth is not checked, so unbalanced closers drive it below zero,
                            // where AppendIndent writes nothing.
                            AppendIndent(output, --offset);
                            output.Append(ch);
                        }
                        else
                            output.Append(ch);
                        break;

                    case '"':
                    case '\'':
                        output.Append(ch);
                        if (quoteChar != null)
                        {
                            // The quote has already been appended, so its own index is
                            // output.Length - 1 and IsEscaped reads the backslashes before it; a
                            // quote of the other kind inside a string stays plain text.
                            if (ch == quoteChar && !IsEscaped(output, output.Length - 1))
                                quoteChar = null;
                        }
                        else
                            quoteChar = ch;
                        break;

                    case ',':
                        output.Append(ch);
                        if (quoteChar == null)
                        {
                            output.AppendLine();
                            AppendIndent(output, offset);
                        }
                        break;

                    // Outside strings a colon becomes " : ", so {"a":1} formats as {, a new line,
                    // a tab, "a" : 1, a new line, and }.
                    case ':':
                        if (quoteChar == null)
                            output.Append(" : ");
                        else
                            output.Append(ch);
                        break;

                    default:
                        // Whitespace outside strings is dropped, so any layout already in the
                        // input does not add to the new indentation.
                        if (quoteChar != null || !char.IsWhiteSpace(ch))
                            output.Append(ch);
                        break;
                }
            }

            return output.ToString();
        }
    }
}
