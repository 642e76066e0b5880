namespace PatentNet
{
	/// <summary>
	/// Example: lists the patents that PatFT gives for each day from FIRST to LAST into
	/// FOLDER/YYYY/MM/YYYYMMDD.txt, then drops and redials the line.
	/// Usage: DayByDay.exe FOLDER FIRST LAST, the days written YYYYMMDD.
	/// </summary>
	public class DayByDayExample
	{
		public static void Main(string[] args)
		{
			usptoPatentGrabber grabber = new usptoPatentGrabber(new java.io.File(args[0]), day(args[1]), day(args[2]));
			grabber.initCookie();
			grabber.grabDayByDay();
			ADSL.poff();
			ADSL.pon();
		}

		private static java.util.Date day(string yyyymmdd)
		{
			return new java.util.Date(int.Parse(yyyymmdd.Substring(0, 4)) - 1900, int.Parse(yyyymmdd.Substring(4, 2)) - 1,
				int.Parse(yyyymmdd.Substring(6, 2)));
		}
	}
}
