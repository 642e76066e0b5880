/*
 * Runs the day-by-day grab over a few days in March 2006 and checks where the day files land. It
 * also checks that the next day rolls into April, and that ADSL prints the expected dial-up
 * replies. The grab test drops one day's file into place beforehand to see whether the run writes
 * over it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PatentNet.Tests
{
    /// <summary>usptoPatentGrabber against the stand-in server, and ADSL against the rasdial
    /// stand-in, as the README's example runs them.</summary>
    public class DayByDayTests : IClassFixture<Sites>
    {
        [Fact]
        public void EachDayWithPatentsGetsOneFileInItsYearAndMonthFolder()
        {
            // Each run gets its own empty folder under the temp path, so files from earlier runs
            // cannot satisfy the assertions.
            string folder = Windows.TempFolder();
            string month = Path.Combine(folder, "2006", "03");
            Directory.CreateDirectory(month);
            // This pre-existing day file is asserted byte for byte at the end, showing the grab
            // leaves a day file that is already there untouched.
            File.WriteAllText(Path.Combine(month, "20060308.txt"), "kept\n");
            // Java's Date takes years since 1900 and zero-based months, so these are 6 March 2006
            // to 9 March 2006.
            var grabber = new usptoPatentGrabber(new java.io.File(folder), new java.util.Date(106, 2, 6), new java.util.Date(106, 2, 9));
            grabber.initCookie();
            grabber.grabDayByDay();
            Assert.Equal(new[] { "2006" }, Directory.GetDirectories(folder).Select(Path.GetFileName));
            // Only 7 March gains a new file; no other day in the range adds one.
            Assert.Equal(new[] { "20060307.txt", "20060308.txt" }, Directory.GetFiles(month).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(new[] { "7,000,001", "7,000,002", "7,000,003" }, File.ReadAllLines(Path.Combine(month, "20060307.txt")));
            Assert.Equal("kept\n", File.ReadAllText(Path.Combine(month, "20060308.txt")));
        }

        [Fact]
        public void TheNextDayRollsOverTheEndOfTheMonth()
        {
            // The folder and end date are null because only nextDate is exercised; 31 March 2006
            // should advance in place to 1 April (year 106, month 3, day 1).
            var grabber = new usptoPatentGrabber(null, new java.util.Date(106, 2, 31), null);
            grabber.nextDate();
            Assert.Equal(new[] { 106, 3, 1 }, new[] { grabber.min_date.getYear(), grabber.min_date.getMonth(), grabber.min_date.getDate() });
        }

        [Fact]
        public void ADSLDropsAndRedialsTheLine()
        {
            var output = new StringWriter();
            // The console writer and working directory are process-wide, so both are saved and
            // restored in finally even when a call throws.
            TextWriter console = Console.Out;
            string folder = Environment.CurrentDirectory;
            try
            {
                Console.SetOut(output);
                // ADSL is run with the working directory set to the rasdial folder, five levels up
                // from the build output.
                Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/rasdial");
                ADSL.poff();
                ADSL.pon();
            }
            finally
            {
                Console.SetOut(console);
                Environment.CurrentDirectory = folder;
            }
            // poff's single reply comes first, then pon's connect messages; blank lines are
            // dropped before comparing.
            Assert.Equal(new[] { "Command completed successfully.", "Connecting to Hinet...", "Verifying username and password...",
                "Registering your computer on the network...", "Successfully connected to Hinet.", "Command completed successfully." },
                output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
