// Stand-in for the Arabic text shaping plug-in (ArabicSupport.ArabicFixer): plain. Text is only put
// in display order (right to left reversed for the left-to-right renderer, numbers and Latin words
// kept left to right); no glyph shaping.
using System.Linq;
using System.Text.RegularExpressions;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string text)
		{
			if (string.IsNullOrEmpty(text) || !text.Any(c => c >= '\u0600' && c <= '\u06FF')) return text;
			var reversed = new string(text.Reverse().ToArray());
			return Regex.Replace(reversed, "[0-9A-Za-z.,:%]+", m => new string(m.Value.Reverse().ToArray()));
		}
	}
}
