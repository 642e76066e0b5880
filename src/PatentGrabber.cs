/*
 * Base for grabbers that hold a cookie string; to2 left-pads with zeros to two characters.
 */
namespace PatentNet
{
	public abstract partial class PatentGrabber
	{
		public string cookie;

		public abstract void initCookie();

		public static string to2(string s)
		{
			while (s.Length < 2)
			{
				s = "0" + s;
			}
			return s;
		}
	}
}
