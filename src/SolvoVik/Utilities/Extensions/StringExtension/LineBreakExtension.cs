using System.Text;

namespace SolvoVik.Utilities.Extensions.StringExtension
{
    public static class LineBreakExtension
    {
        /// <summary>
        /// Breaks a text into lines of at most charOfLine characters, at the spaces between words
        /// (a longer word keeps a line of its own); existing line breaks are kept.
        /// </summary>
        public static string AddChangeLineSymbol(this string text, int charOfLine)
        {
            if (string.IsNullOrEmpty(text) || charOfLine <= 0)
            {
                return text;
            }
            var result = new StringBuilder();
            string[] paragraphs = text.Split('\n');
            for (int p = 0; p < paragraphs.Length; p++)
            {
                if (p > 0)
                {
                    result.Append('\n');
                }
                int lineLength = 0;
                foreach (string word in paragraphs[p].Split(' '))
                {
                    if (lineLength > 0 && lineLength + 1 + word.Length > charOfLine)
                    {
                        result.Append('\n');
                        lineLength = 0;
                    }
                    else if (lineLength > 0)
                    {
                        result.Append(' ');
                        lineLength++;
                    }
                    result.Append(word);
                    lineLength += word.Length;
                }
            }
            return result.ToString();
        }
    }
}
