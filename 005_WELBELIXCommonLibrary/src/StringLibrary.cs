/*
 * String helpers for blank and quote tests, quote-aware tokenizing, truncation, digit checks, and
 * finding or replacing non-printable characters. GetTokens relies on RemoveQuotes, which relies on
 * IsQuoted and in turn IsBlank. ReplaceNonPrintableCharacters relies on IsNonPrintable, both
 * directly and through ContainsNonPrintableCharacters.
 */
using System;
using System.Collections;		// arraylist
using System.Collections.Generic;

namespace WELBELIX.CommonLibrary 
{
	public class StringLibrary {
		public StringLibrary() {
		}

		/// <summary>
		/// Null, empty and all-whitespace text all count as blank.
		/// </summary>
		public static bool IsBlank(string text) {
			if (text == null) return true;
			int length = text.Length;
			int i = 0;
			while ((i < length) && Char.IsWhiteSpace(text[i])) {
				i++;
			}
			return (i == length);
		}

		public static bool IsQuoted(string text) {
			if (IsBlank(text) || text.Length < 2) 
			{
				return false;
			}
			// The first and last characters must both be double quotes. The length check keeps a
			// lone quote from counting as both ends.
			if ((text.IndexOf(@"""", 0) != 0) || (text.LastIndexOf(@"""", text.Length-1) != text.Length-1))
			{
				return false;
			}
			return true;
		}

		public static string RemoveQuotes(string text) 
		{
			if (IsQuoted(text))
			{
				return text.Substring(1, text.Length-2);
			}
			return text;
		}

		/// <summary>
		/// Splits on the delimiter outside double quotes, strips one surrounding pair of quotes
		/// from each token, and drops empty tokens. With ',' the text a,"b,c",,d gives a, b,c and
		/// d.
		/// </summary>
		public static List<string> GetTokens(string text, char delimiter)
		{
			int startIndex = 0;
			int length = 0;
			bool inQuote = false;
			char quote = '"';
			string token = string.Empty;

			List<string> tokens = new List<string>();
			char [] arrayOfChars = text.ToCharArray();

			for (int i = 0 ; i <= arrayOfChars.GetUpperBound(0); i++)
			{
				// length counts characters since startIndex including the current one, so length-1
				// leaves out the delimiter.
				length++;
				if (quote.CompareTo(arrayOfChars[i]) == 0)
				{
					inQuote = !inQuote;
				}

				if (delimiter.CompareTo(arrayOfChars[i]) == 0 && !inQuote)
				{
					token = text.Substring(startIndex, length-1);
					token = RemoveQuotes(token);
					if (token != "")
					{
						tokens.Add(token);
					}
					length = 0;
					startIndex = (i + 1);
				}
			}
			// The text after the last delimiter becomes the final token. Empty text gives an empty
			// list.
			token = text.Substring(startIndex, length);
			token = RemoveQuotes(token);
			if (token != "")
			{
				tokens.Add(token);
			}
			return tokens;
		}

		/// <summary>
		/// The first maxLength characters of the text (all of it when shorter); with
		/// trimTrailingWhiteSpace, white space left at the end of the cut is removed too.
		/// </summary>
		public static string TruncateString(string text, int maxLength, bool trimTrailingWhiteSpace)
		{
			// A negative maxLength clamps to 0 and returns an empty string instead of throwing.
			string result = text.Substring(0, Math.Max(0, Math.Min(maxLength, text.Length)));
			return trimTrailingWhiteSpace ? result.TrimEnd() : result;
		}

		/// <summary>
		/// True only when every character is a Unicode decimal digit. "007" passes, while "-7" and
		/// "1.5" do not, and blank text is false.
		/// </summary>
		public static bool IsWholeNumber(string text) 
		{

			int textLength = 0;
			int stringIndex = 0;

			if (IsBlank(text))
			{
				return false;
			}

			textLength = 0;
			for (stringIndex = 0; stringIndex < text.Length; stringIndex++) 
			{
				if (Char.IsDigit(text, stringIndex)) 
				{
					textLength++;
				}
			}

			if (textLength == text.Length) 
			{
				return true;
			}
			return false;
		}

		public static bool IsNonPrintable(string text, int index)
		{
			// Control characters such as tab and newline fall in none of these categories, so they
			// count as non-printable.
			if (char.IsLetterOrDigit(text, index) || char.IsPunctuation(text, index) || char.IsSeparator(text, index) || char.IsSymbol(text, index))
			{
				return false;
			}
			return true;
		}

		public static bool ContainsNonPrintableCharacters(string text)
		{
			for (int i=0; i < text.Length; i++)
			{
				if (IsNonPrintable(text, i))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Replaces each inner run of non-printable characters with one replaceWith. It scans from
		/// the end and inserts each printable run at the front of the list, which keeps them in
		/// order. "ab\t\tcd" with "?" gives "ab?cd". Runs at the very start or end are dropped, and
		/// all-non-printable text returns replaceWith alone.
		/// </summary>
		public static string ReplaceNonPrintableCharacters(string text, string replaceWith)
		{
			bool inDirty = false;
			int lastDirtyIndex = text.Length - 1;
			ArrayList stringList = new ArrayList();
				
			if (ContainsNonPrintableCharacters(text))
			{
				for (int i = text.Length-1; i >= 0; i--)
				{
					if (IsNonPrintable(text, i) && inDirty == false)  
					{
						inDirty = true;
						if (i != text.Length-1)
						{
							stringList.Insert(0, text.Substring(i+1, lastDirtyIndex - i));
						}
					}
					else if (IsNonPrintable(text, i) == false)
					{
						if (inDirty)
						{
							inDirty = false;
							lastDirtyIndex = i;
						}
					}
				}
			}
				
			// The leading printable run is added only when the scan ended outside a non-printable
			// run.
			if (inDirty == false)
			{
				stringList.Insert(0, text.Substring(0, lastDirtyIndex + 1));
			}
				
			if (stringList.Count == 0)
			{
				return replaceWith;
			}
				
			string result = string.Empty;
			foreach (string s in stringList)
			{
				result = result + s + replaceWith;
			}
				
			// Removes the separator appended after the last piece.
			result = result.Substring(0, result.Length - replaceWith.Length);
				
			return result;
		}
	}
}
