namespace PatentNet
{
	/// <summary>
	/// Starts the Google Patent Grabber; the program runs until its window is closed.
	/// </summary>
	public class GooglePatentGrabberMain
	{
		public static void Main(string[] args)
		{
			new GooglePatentGrabberFrame();
		}
	}
}
