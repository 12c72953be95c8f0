// Stand-in for the Arabic text shaping plug-in (ArabicSupport.ArabicFixer): plain. Text is only put
// in display order (right to left reversed for the left-to-right renderer); no glyph shaping.
using System.Linq;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string text)
		{
			if (string.IsNullOrEmpty(text) || !text.Any(c => c >= '\u0600' && c <= '\u06FF')) return text;
			return new string(text.Reverse().ToArray());
		}

		public static string Fix(string text, bool showTashkeel, bool useHinduNumbers) { return Fix(text); }
	}
}
