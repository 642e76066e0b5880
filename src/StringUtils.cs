/*
 * Small static string helpers: two-character zero padding and extraction of the text following a
 * marker.
 */
using System;
using com.ms.vjsharp.cor;
namespace PatentNet
{
	public class StringUtils
	{
		/// <summary>
		/// Pads to two characters: 7 gives "07" and 12 gives "12"; -5 is already two characters and
		/// stays "-5".
		/// </summary>
		public static string to2(int i)
		{
			string s;
			s = i.ToString();
			if (s.Length < 2)
				s = "0" + s;
			return s;
		}
		
		public static string to2(string @string)
		{
			if (@string.Length < 2)
				@string = "0" + @string;
			return @string;
		}
		
		/// <summary>
		/// Returns the trimmed text between the first s2 and the next s3 after it, or null if
		/// either is absent: ("a[ x ]b", "[", "]") gives "x".
		/// </summary>
		public static string substring(string s1, string s2, string s3)
		{
			string s;
			s = null;
			int i;
			if ((i = s1.IndexOf(s2, StringComparison.Ordinal)) > -1)
			{
				i += s2.Length;
				s1 = s1.Substring(i);
				int j;
				if ((j = s1.IndexOf(s3, StringComparison.Ordinal)) > -1)
					s = (s1.Substring(0, j)).Trim();
			}
			return s;
		}
		
		/// <summary>
		/// n counts from the start of the s2 match, not its end: ("key=val", "=", 1) gives "val".
		/// </summary>
		public static string substring(string s1, string s2, int n)
		{
			string s;
			s = null;
			int i;
			if ((i = s1.IndexOf(s2, StringComparison.Ordinal)) > -1)
			{
				i += n;
				s = s1.Substring(i);
			}
			return s;
		}
		
		public StringUtils()
		{
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
