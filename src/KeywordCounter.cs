/*
 * Counts how many of the given article texts contain each word. Filter reduces a text to lowercase
 * words made only of letters. count gathers each article's distinct words and adds one per article
 * to a shared table of Countee objects, which it returns sorted by Countee's own ordering.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
namespace PatentNet
{
	public class KeywordCounter
	{
		/// <summary>
		/// Each non-letter becomes a space, so "e-mail 2x" becomes "e mail  x"; null gives an empty
		/// string.
		/// </summary>
		[JavaFlags(8)]
		public static string Filter(string @string)
		{
			java.lang.StringBuffer sb;
			sb = new java.lang.StringBuffer();
			if (@string != null)
			{
				for (int i = 0; i < @string.Length; i++)
				{
					char c;
					c = @string[i];
					if (java.lang.Character.isLetter(c))
						sb.append(c);
					else
						sb.append(" ");
				}
			}
			return sb.ToString().ToLower();
		}
		
		public static Countee[] count(string[] Articles)
		{
			Hashtable hashtable;
			hashtable = new Hashtable();
			for (int i = 0; i < Articles.Length; i++)
			{
				// exists works as a set, so a word repeated within one article counts once for
				// that article.
				Hashtable exists;
				exists = new Hashtable();
				StringTokenizer st;
				st = new StringTokenizer(KeywordCounter.Filter(Articles[i]));
				while (st.hasMoreTokens())
				{
					string t;
					t = st.nextToken();
					if (exists.get(t) == null)
						exists.put(t, t);
				}
				Enumeration e;
				e = exists.elements();
				while (e.hasMoreElements())
				{
					Countee cte;
					string key;
					key = (string)e.nextElement();
					// A word's first article creates its Countee; each later article containing it
					// adds one to the count.
					if ((cte = (Countee)hashtable.get(key)) != null)
						cte.count = cte.count + 1;
					else
						hashtable.put(key, new Countee(key));
				}
			}
			Countee[] c;
			c = new Countee[hashtable.size()];
			Enumeration values;
			values = hashtable.elements();
			for (int j = 0; values.hasMoreElements(); j++)
				c[j] = (Countee)values.nextElement();
			Arrays.sort(c);
			return c;
		}
		
		public KeywordCounter()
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
