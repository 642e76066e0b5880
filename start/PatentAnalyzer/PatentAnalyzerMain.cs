namespace PatentNet
{
	/// <summary>
	/// Starts the Patent Analyzer; the program runs until its window is closed.
	/// </summary>
	public class PatentAnalyzerMain
	{
		public static void Main(string[] args)
		{
			new PatentAnalyzerFrame();
		}
	}
}
