/*
 * Builds a three-line XML summary comment block as text, indented to the requested level, for the
 * other generators to embed in emitted C# source. The closing line has no trailing newline, so
 * callers end it with their own WriteLine.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
namespace Valleza.CodeDOM
{
    public class CodeComment
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public CodeComment()
        {
        }

        public static string GenerateSummary(string strDesc, int Indented)
        {
            string strNote = "/// {0}";

            // Line breaks are stripped so the description fits on the single summary line;
            // "a\r\nb" becomes "ab".
            strDesc = strDesc.Replace("\r", string.Empty).Replace("\n", string.Empty);

            StringBuilder strBuilder = new StringBuilder();
            IndentedTextWriter oWriter = new IndentedTextWriter(new StringWriter(strBuilder));
            oWriter.Indent = Indented;
            oWriter.WriteLine("/// <summary>");
            oWriter.WriteLine(strNote, strDesc);
            oWriter.Write("/// </summary>");

            oWriter.Close();
            return strBuilder.ToString();
        }
    }
}
