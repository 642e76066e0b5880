/*
 * Returns a GooglePatent when isGooglePatent accepts the raw data, otherwise null.
 */
namespace PatentNet
{
	public class PatentFactory
	{

		public static Patent parsePatent(string raw_data)
		{
			Patent p = null;
			if (GooglePatent.isGooglePatent(raw_data))
				p = new GooglePatent(raw_data);
			return p;
		}
	}
}
