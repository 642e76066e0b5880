/*
 * Wraps a URLConnection for sending and reading text. sendString writes a request body,
 * getStringUTF8 reads the response, and deTag and deTag_ turn HTML into plain text.
 */
using System;
using java.io;
using com.ms.vjsharp.cor;
namespace PatentNet
{
	public class URLConnectionWrapper
	{
		[JavaFlags(0)]
		public java.net.URLConnection urlConn;
		public URLConnectionWrapper(java.net.URLConnection urlConn)
		{
			this.urlConn = urlConn;
		}
		
		/// <summary>
		/// Uses the platform default charset and closes the output stream even if the write fails.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void sendString(string @string)
		{
			BufferedWriter bufferedWriter;
			bufferedWriter = new BufferedWriter(new OutputStreamWriter(this.urlConn.getOutputStream()));
			try
			{
				bufferedWriter.write(@string);
				bufferedWriter.flush();
			}
			finally
			{
				bufferedWriter.close();
			}
		}
		
		/// <summary>
		/// readLine drops line breaks, so a body of "a\nb" comes back as "ab".
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual string getStringUTF8()
		{
			BufferedReader bufferedReader;
			bufferedReader = new BufferedReader(new InputStreamReader(this.urlConn.getInputStream(), "UTF8"));
			java.lang.StringBuffer sb;
			sb = new java.lang.StringBuffer();
			string line;
			while ((line = bufferedReader.readLine()) != null)
				sb.append(line);
			bufferedReader.close();
			return sb.ToString();
		}
		
		/// <summary>
		/// Tag characters become spaces: each character between '&lt;' and '&gt;' yields one space,
		/// so "&lt;br&gt;" gives two spaces and the brackets give none. Space, tab, ideographic
		/// space, CR and LF each become one space. Null gives null.
		/// </summary>
		public static string deTag(string @string)
		{
			string buf;
			buf = null;
			if (@string != null)
			{
				java.lang.StringBuffer sb;
				sb = new java.lang.StringBuffer();
				for (int i = 0; i < @string.Length; i++)
				{
					char c;
					c = @string[i];
					if (c == '<')
					{
						// Stops on '>', which the for-loop's i++ then skips.
						while ((c = @string[++i]) != '>')
							sb.append(" ");
					}
					else if (c == ' ' || c == '\t' || c == '\u3000' || c == '\n' 
						|| c == '\r')
						sb.append(" ");
					else
						sb.append(c);
				}
				buf = sb.ToString();
			}
			return buf;
		}
		
		/// <summary>
		/// Each tag collapses to exactly one space. An '&amp;' and the next five characters form a
		/// six-character token: "&amp;nbsp;" in any case is dropped, and any other token is kept as
		/// it is.
		/// </summary>
		public static string deTag_(string @string)
		{
			string buf;
			buf = null;
			if (@string != null)
			{
				java.lang.StringBuffer sb;
				sb = new java.lang.StringBuffer();
				for (int i = 0; i < @string.Length; i++)
				{
					char c;
					c = @string[i];
					switch (c)
					{
						case '<':
							while ((c = @string[++i]) != '>') ;
							sb.append(" ");
							break;

						case '&':
							java.lang.StringBuffer sb2;
							sb2 = new java.lang.StringBuffer();
							sb2.append(c);
							sb2.append(@string[++i]);
							sb2.append(@string[++i]);
							sb2.append(@string[++i]);
							sb2.append(@string[++i]);
							sb2.append(@string[++i]);
							string tag;
							tag = sb2.ToString();
							// "a&nbsp;b" gives "ab", while "&amp;x" is copied unchanged.
							if (string.Equals(tag, "&nbsp;", StringComparison.OrdinalIgnoreCase))
							{
							}
							else
								sb.append(tag);
							break;

						case ' ':
						case '\t':
						case '\u3000':
						case '\n':
						case '\r':
							sb.append(" ");
							break;

						default:
							sb.append(c);
							break;
					}
				}
				buf = sb.ToString();
			}
			return buf;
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
