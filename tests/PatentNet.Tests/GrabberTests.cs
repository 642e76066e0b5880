/*
 * Runs the Google patent search both through its window and directly, and checks which files land
 * in a fresh folder. Further checks cover result paging, how deep citations are followed, and the
 * parsing of result-page links. The window-driven tests swap in FolderChoice in place of the
 * folder dialog.
 */
using System.IO;
using System.Linq;
using java.awt;
using java.awt.@event;
using Xunit;

namespace PatentNet.Tests
{
    /// <summary>The Google Patent Grabber against the stand-in server, into a new folder.</summary>
    public class GrabberTests : IClassFixture<Sites>
    {
        /// <summary>
        /// Runs a grab synchronously into a new folder with the given forward and backward depths,
        /// and returns the saved file names sorted.
        /// </summary>
        private static string[] Grab(string query, int fcDepth, int bcDepth)
        {
            string folder = Windows.TempFolder();
            new GooglePatentGrabber(query, new java.io.File(folder), fcDepth, bcDepth, false, false).run();
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void SearchAndGrabSavesEachHitWithItsPdfAndFamily()
        {
            string folder = Windows.TempFolder();
            var frame = new GooglePatentGrabberFrame();
            frame.filechooser = new FolderChoice(folder);
            frame.searchField.setText("solar");
            // Picks the second entry in each depth choice.
            frame.forwardDepthChoice.select(1);
            frame.backwardDepthChoice.select(1);
            frame.pdfCheckbox.setState(true);
            frame.familyCheckbox.setState(true);
            // Firing the button's command starts the grab. It finishes in the background, so the
            // test polls for the last file instead of asserting at once.
            frame.actionPerformed(new ActionEvent(frame, "Search & Grab"));
            frame.dispose();
            string family = Path.Combine(folder, "US7000003_family.htm");
            // WaitFor checks every 100 ms, up to 600 times; if the file never appears, the
            // assertions below fail.
            Windows.WaitFor(() => File.Exists(family), 60);
            Assert.Equal(new[] { "US7000003.htm", "US7000003.pdf", "US7000003_family.htm" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(1, espPatentGrabber.parseFamily(File.ReadAllText(family)));
            Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(folder, "US7000003.pdf")));
            Assert.Equal("Solar panel mount", new GooglePatent(new java.io.File(Path.Combine(folder, "US7000003.htm"))).getTTL());
        }

        [Fact]
        public void CancellingTheFolderChoiceGrabsNothing()
        {
            // AWT's getFrames still lists disposed frames, so a count of before + 1 means
            // cancelling opened no window beyond this frame.
            int before = Frame.getFrames().Length;
            var frame = new GooglePatentGrabberFrame();
            frame.filechooser = new FolderChoice(null);
            frame.searchField.setText("solar");
            frame.actionPerformed(new ActionEvent(frame, "Search & Grab"));
            frame.dispose();
            Assert.Equal(before + 1, Frame.getFrames().Length);
        }

        [Fact]
        public void SearchFollowsEveryResultPage()
        {
            // "battery" yields 12 files only if every result page is followed; "zeppelin" has no
            // hits, so the depths have nothing to follow.
            Assert.Equal(12, Grab("battery", 0, 0).Length);
            Assert.Empty(Grab("zeppelin", 1, 1));
        }

        [Fact]
        public void CitationsAreFollowedToTheChosenDepths()
        {
            Assert.Equal(new[] { "US7000001.htm" }, Grab("layered oxide", 0, 0));
            // The first depth is forward: one level adds the three patents that cite US7000001.
            Assert.Equal(new[] { "US7000001.htm", "US7500001.htm", "US7500002.htm", "US8000002.htm" }, Grab("layered oxide", 1, 0));
            // The second depth is backward: one level adds US6500001, which US7000001 cites.
            Assert.Equal(new[] { "US6500001.htm", "US7000001.htm" }, Grab("layered oxide", 0, 1));
            // US6500001 also cites US5123456, which the site has no page for.
            Assert.Equal(new[] { "US6000001.htm", "US6500001.htm", "US7000001.htm" }, Grab("layered oxide", 0, 2));
        }

        [Fact]
        public void ResultPageLinksAreCleanedAndKeyedByTheirStart()
        {
            var grabber = new GooglePatentGrabber("", null, 0, 0, false, false);
            // fix_url strips the anchor markup and turns &amp; back into &.
            Assert.Equal("/search?q=a+b&start=10", grabber.fix_url("<a href=\"/search?q=a+b&amp;start=10\""));
            // parse_start keeps only the start parameter, which keys the result page; it returns
            // an empty string when the link has none.
            Assert.Equal("start=10", GooglePatentGrabber.parse_start("/search?q=a&start=10&hl=en"));
            Assert.Equal("", GooglePatentGrabber.parse_start("/search?q=a"));
            // Numbers are taken after /patents/ inside cite tags, with surrounding spaces trimmed.
            Assert.Equal(new[] { "US1", "US2" }, grabber.parse_patents("<cite>x/patents/US1</cite><cite>/patents/ US2 </cite>"));
        }
    }
}
