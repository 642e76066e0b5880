/*
 * Clicks the analyzer's buttons through actionPerformed with a scripted folder answer, and checks
 * the text or graph windows they open against the saved pages in the test data's patents folder.
 * Click counts the frames that one click adds; Click<T> requires exactly one and hands the earlier
 * count to Windows.Opened to fetch it. Lines and Network then read that window, close it and check
 * its title and contents. A few tests call the page parsers or the EndNote writer directly instead
 * of a button.
 */
using System;
using System.Linq;
using java.awt;
using java.awt.@event;
using Xunit;

namespace PatentNet.Tests
{
    /// <summary>The Patent Analyzer's buttons, on a folder of five saved patent pages and two
    /// family pages, as a user clicks them.</summary>
    public class AnalyzerTests
    {
        private static readonly string Patents = Windows.TestData("patents");

        /// <summary>Clicks the button in a new Patent Analyzer and answers its folder dialog;
        /// gives how many windows that opened beside the analyzer's own.</summary>
        private static int Click(string label, string folder)
        {
            var frame = new PatentAnalyzerFrame();
            int before = Frame.getFrames().Length;
            // Replacing the chooser before the click swaps the real folder dialog for a fixed
            // answer; the cancel test passes null here.
            frame.filechooser = new FolderChoice(folder);
            // The label goes in as the event's action command, which is all this call gets to tell
            // the buttons apart.
            frame.actionPerformed(new ActionEvent(frame, label));
            frame.dispose();
            return Frame.getFrames().Length - before;
        }

        private static T Click<T>(string label) where T : Frame
        {
            // The count is taken here as well as inside Click, so Windows.Opened can look only at
            // frames added after it.
            int before = Frame.getFrames().Length;
            Assert.Equal(1, Click(label, Patents));
            return Windows.Opened<T>(before);
        }

        private static string[] Lines(string label)
        {
            TextAreaFrame window = Click<TextAreaFrame>(label);
            // Closing before the asserts means the window is gone even when one of them fails; its
            // title and text are still read afterwards.
            window.dispose();
            Assert.Equal(label, window.getTitle());
            // Dropping empty pieces keeps blank lines and a trailing newline from counting as
            // lines, so one patent gives one line.
            return window.textarea.getText().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void ListAllShowsEveryPatentOnOneLineWithItsColumnsInPlace()
        {
            string[] lines = Lines("List All");
            Assert.Equal(5, lines.Length);
            Assert.Contains(lines, l => l.StartsWith("US7000001\tLithium battery electrode\tMar 5, 2003\tMar 7, 2006\tJohn Smith ,Mary Jones\tAcme Energy Corp\t"
                + "US6500001\tUS7500001,US7500002,US8000002\tAn electrode for a rechargeable lithium battery holds more charge using a layered oxide.\t"
                + "1. An electrode comprising a layered lithium oxide."));
            // US6000001 still splits into ten fields, so its empty column keeps its tab: field 6
            // is the cited list, blank here, and field 7 the citing list, as the US7000001 line
            // above places them.
            string[] empty = lines.Single(l => l.StartsWith("US6000001")).Split('\t');
            Assert.Equal(10, empty.Length);
            Assert.Equal("", empty[6]);
            Assert.Equal("US6500001,US7000002", empty[7]);
            Assert.StartsWith("A porous polymer membrane", empty[8]);
        }

        [Fact]
        public void SavedDatesReadAsTheirCalendarDay()
        {
            var patent = new GooglePatent(new java.io.File(System.IO.Path.Combine(Patents, "US7000001.htm")));
            java.util.Date filed = GooglePatent.parseDate(patent.getAPD());
            // 103 is 2003 counted from 1900 and 2 is March counted from 0, so this is the filing
            // date Mar 5, 2003.
            Assert.Equal(new[] { 103, 2, 5 }, new[] { filed.getYear(), filed.getMonth(), filed.getDate() });
        }

        [Fact]
        public void EndNoteWritesOneRecordAPatentWithInventorsLastNameFirst()
        {
            string text = string.Join("\n", Lines("EndNote"));
            Assert.StartsWith("FN ISI Export Format\nVR 1.0\nPT Patent\n", text);
            Assert.Contains("PN US7000001\nAU Smith, John\nAU Jones, Mary\nTI Lithium battery electrode\n"
                + "AB An electrode for a rechargeable lithium battery holds more charge using a layered oxide.\nAE Acme Energy Corp\n"
                + "CP US6500001\nPD Mar 5\nPY 2003\nER", text);
            // Five "ER" lines mean one record for each of the five patents.
            Assert.Equal(5, text.Split('\n').Count(l => l == "ER"));
            Assert.EndsWith("EF", text);
        }

        [Fact]
        public void EndNoteLeavesOutAPatentWithoutAnIssueDate()
        {
            string folder = Windows.TempFolder();
            string page = System.IO.File.ReadAllText(System.IO.Path.Combine(Patents, "US7000001.htm"));
            // Cutting the issue date from the one page in a fresh folder leaves a file that must
            // give only the header and the closing "EF".
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "US7000001.htm"), page.Replace("<br><b>Issue date</b>: Mar 7, 2006", ""));
            Assert.Equal("FN ISI Export Format\nVR 1.0\nEF\n", new PatentAnalyzer(new java.io.File(folder)).toEndNote());
        }

        [Fact]
        public void FamilySizeIsNoneWithoutAFamilyListAndOneWithoutACount()
        {
            Assert.Equal(0, espPatentGrabber.parseFamily("<p>No family was found for US1.</p>"));
            Assert.Equal(1, espPatentGrabber.parseFamily("<p>The family list for US1 holds several application(s).</p>"));
        }

        [Fact]
        public void KeywordsCountsThePatentsHoldingEachWord()
        {
            string[] lines = Lines("Keywords");
            Assert.Contains("battery\t5", lines);
            // The first line must carry the top count, five, which is every patent in the folder.
            Assert.EndsWith("\t5", lines[0]);
            Assert.Contains("lithium\t3", lines);
            Assert.Contains("porous\t2", lines);
            Assert.Contains("dendrites\t1", lines);
        }

        [Fact]
        public void SortByFCRanksByCitingPatentsWithTheirAverageAndDeviation()
        {
            string[] lines = Lines("Sort by FC");
            // Ties are sorted here because the test leaves their order open.
            Assert.Equal(new[] { "US7000001\t3", "US7500001\t3" }, lines.Take(2).OrderBy(l => l));
            Assert.Equal(new[] { "US6000001\t2", "US6500001\t2", "US7000002\t2" }, lines.Skip(2).Take(3).OrderBy(l => l));
            // 2.4 is (3+3+2+2+2)/5 = 12/5.
            Assert.Equal("average\t2.4", lines[5]);
            // 0.547 is the sample deviation: squared gaps 0.36+0.36+0.16+0.16+0.16 = 1.2, divided
            // by 4 gives 0.3, whose root is 0.5477.
            Assert.StartsWith("deviation\t0.547", lines[6]);
        }

        [Fact]
        public void SortByFamilyRanksOnlyThePatentsWithAFamilyPage()
        {
            // Only the two patents with family pages appear, the larger family first.
            Assert.Equal(new[] { "US7500001\t4", "US7000001\t3" }, Lines("Sort by Family"));
        }

        [Fact]
        public void CancellingTheFolderChoiceOpensNothing()
        {
            Assert.Equal(0, Click("List All", null));
        }

        private static GraphPanel Network(string label, int nodes, int edges)
        {
            GraphFrame window = Click<GraphFrame>(label);
            GraphPanel panel = window.panel;
            try
            {
                Assert.Equal("patents", window.getTitle());
                Assert.Equal(nodes, panel.nnodes);
                Assert.Equal(edges, panel.nedges);
                double x = panel.nodes[0].x;
                // A change in the first node's position shows that the layout keeps moving nodes
                // after the window opens.
                Windows.WaitFor(() => panel.nodes[0].x != x, 5);
                Assert.NotEqual(x, panel.nodes[0].x);
                return panel;
            }
            finally
            {
                // Closing in finally shuts the graph window even when an assert above fails.
                window.windowClosing(null);
            }
        }

        [Fact]
        public void PNNetworkLinksEachPatentToThePatentsItCitesInTheFolder()
        {
            GraphPanel panel = Network("PN network", 5, 6);
            // Only the first nedges slots of edges are in use, and Single also fails if this link
            // appears twice.
            Edge edge = panel.edges.Take(panel.nedges).Single(e => panel.nodes[e.from].lbl == "US7500001" && panel.nodes[e.to].lbl == "US7000002");
            Assert.Equal(1, edge.weight);
        }

        [Fact]
        public void INNetworkLinksInventorsToTheInventorsTheyCite()
        {
            GraphPanel panel = Network("IN network", 4, 5);
            Edge edge = panel.edges.Take(panel.nedges).Single(e => panel.nodes[e.from].lbl == "John Smith" && panel.nodes[e.to].lbl == "Mary Jones");
            Assert.Equal(2, edge.weight);
        }

        [Fact]
        public void ANNetworkLinksEachCitedAssigneeToTheCitingOne()
        {
            GraphPanel panel = Network("AN network", 3, 2);
            // Single on the source alone requires Acme Energy Corp to have exactly one outgoing
            // edge.
            Edge edge = panel.edges.Take(panel.nedges).Single(e => panel.nodes[e.from].lbl == "Acme Energy Corp");
            Assert.Equal("Volt Systems Ltd", panel.nodes[edge.to].lbl);
            Assert.Equal(2, edge.weight);
        }
    }
}
