// Stand-in for the three web sites that the programs talk to: Google Patents (www.google.com),
// esp@cenet (v3.espacenet.com) and USPTO PatFT (patft.uspto.gov), which cannot be reached here.
// The programs reach it as their HTTP proxy (http_proxy); it answers each request by its host and
// path, from the patents in patents.txt, in the page shapes that the programs' parsers read.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PatentSites
{
    public class Patent
    {
        public string Number, Title, Abstract, Claims, Inventors, Assignee, Filed, Issued;
        public string[] Cites;
        public int Family;

        /// <summary>One patent a line, fields tab-separated; '#' starts a comment line.</summary>
        public static List<Patent> Load(string path)
        {
            var patents = new List<Patent>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Length == 0 || line[0] == '#') continue;
                string[] f = line.Split('\t');
                patents.Add(new Patent
                {
                    Number = f[0], Title = f[1], Abstract = f[2], Claims = f[3], Inventors = f[4], Assignee = f[5],
                    Filed = f[6], Issued = f[7], Cites = f[8].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                    Family = int.Parse(f[9], CultureInfo.InvariantCulture),
                });
            }
            return patents;
        }

        public DateTime IssueDate { get { return DateTime.ParseExact(Issued, "MMM d, yyyy", CultureInfo.InvariantCulture); } }
    }

    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Patent> patents;

        public Server(int port, string dataFile)
        {
            patents = Patent.Load(dataFile);
            listener.Prefixes.Add("http://*:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8780;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "patents.txt");
            new Server(port, data).Start();
            Console.WriteLine("Patent sites stand-in listening on port " + port + "; use http_proxy=http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Close(); }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                Uri url = context.Request.Url;
                string type = "text/html; charset=UTF-8";
                byte[] body = Page(url.Host.ToLowerInvariant(), url.AbsolutePath, context.Request.QueryString, response, ref type);
                response.ContentType = type;
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                response.StatusCode = 500;
            }
            response.Close();
        }

        private byte[] Page(string host, string path, NameValueCollection query, HttpListenerResponse response, ref string type)
        {
            string html = null;
            if (path == "/")
            {
                response.AppendHeader("Set-Cookie", "SID=" + Guid.NewGuid().ToString("N") + "; path=/");
                html = "<html><head><title>" + host + "</title></head><body></body></html>";
            }
            else if (host == "www.google.com" && path == "/patents")
                html = SearchPage(query["q"], 0);
            else if (host == "www.google.com" && path == "/search")
                html = SearchPage(query["q"], int.Parse(query["start"] ?? "0", CultureInfo.InvariantCulture));
            else if (host == "www.google.com" && path.StartsWith("/patents/") && path.EndsWith(".pdf"))
            {
                type = "application/pdf";
                string number = path.Substring(9, path.Length - 13);
                return Pdf(Find(number), number);
            }
            else if (host == "www.google.com" && path.StartsWith("/patents/"))
                html = PatentPage(path.Substring(9));
            else if (host == "v3.espacenet.com" && path == "/family")
                html = FamilyPage(query["PN"]);
            else if (host == "patft.uspto.gov" && path == "/netacgi/nph-Parser")
                html = DayPage(query);
            if (html == null)
            {
                response.StatusCode = 404;
                html = "<html><head><title>404 Not Found</title></head><body>Not Found</body></html>";
            }
            return Encoding.UTF8.GetBytes(html);
        }

        private Patent Find(string number)
        {
            return patents.FirstOrDefault(p => p.Number.Equals(number, StringComparison.OrdinalIgnoreCase));
        }

        private static string Html(string text) { return WebUtility.HtmlEncode(text); }

        /// <summary>The patents whose title or abstract holds every word of the query, ten a page;
        /// each page links every result page, the first without a start.</summary>
        private string SearchPage(string q, int start)
        {
            string[] words = Words(q ?? "");
            // A hit needs every query word among the words of its title and abstract, matched
            // without regard to case; claims, inventors and the other fields are never searched,
            // unlike Google's full-text search.
            List<Patent> hits = patents.Where(p => words.Length > 0 && words.All(Words(p.Title + " " + p.Abstract).Contains)).ToList();
            var sb = new StringBuilder("<html><head><title>" + Html(q) + " - Google Patent Search</title></head><body>");
            if (hits.Count == 0) sb.Append("<p>Your search - " + Html(q) + " - did not match any documents.</p>");
            foreach (Patent p in hits.Skip(start).Take(10))
                sb.Append("<div class=g><h2>" + Html(p.Title) + "</h2><cite>www.google.com/patents/" + p.Number + "</cite></div>\n");
            for (int page = 0; page * 10 < hits.Count && hits.Count > 10; page++)
                sb.Append("<a href=\"/search?q=" + WebUtility.UrlEncode(q) + (page == 0 ? "" : "&amp;start=" + page * 10) + "\">" + (page + 1) + "</a> ");
            return sb.Append("</body></html>").ToString();
        }

        private static string[] Words(string text)
        {
            return text.ToLowerInvariant().Split(text.Where(c => !char.IsLetterOrDigit(c)).Distinct().ToArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>A patent's fields, its citations, and the patents that cite it; an unknown
        /// number gives a page without a patent.</summary>
        private string PatentPage(string number)
        {
            Patent p = Find(number);
            if (p == null)
                return "<html><head><title>Google Patents</title></head><body><p>No patent was found for " + Html(number) + ".</p></body></html>";
            string[] citedBy = patents.Where(c => c.Cites.Contains(p.Number)).Select(c => c.Number).ToArray();
            bool several = p.Inventors.Contains(",");
            return "<html><head><title>Patent " + p.Number + " - " + Html(p.Title) + "</title>\n"
                + "<meta name=\"title\" content=\"Patent " + p.Number + "-" + Html(p.Title) + "\"/></head><body>\n"
                + "<b>Filing date</b>: " + p.Filed + "<br><b>Issue date</b>: " + p.Issued + "<br>\n"
                + "<b>Inventor" + (several ? "s" : "") + "</b>: " + Html(p.Inventors) + "<br>\n"
                + "<b>Original Assignee</b>: " + Html(p.Assignee) + "<br>\n"
                + "<p class=\"patent_abstract_text\">" + Html(p.Abstract) + "</p>\n"
                + "<div id=patent_claims_v>" + Html(p.Claims) + "</div><a name=\"selected_pages_anchor\"></a>\n"
                + "<a name=\"patent_citations_anchor\"></a>" + Links(p.Cites) + "\n"
                + "<a name=\"patent_referenced_by_anchor\"></a>" + Links(citedBy) + "\n</body></html>";
        }

        private static string Links(string[] numbers)
        {
            return "<table>" + string.Concat(numbers.Select(n => "<tr><td><a href=\"/patents/" + n + "\">" + n + "</a></td></tr>")) + "</table>";
        }

        /// <summary>A one-page PDF that shows the patent's number and title.</summary>
        private static byte[] Pdf(Patent p, string number)
        {
            // The PDF holds only this one line of text, not the scanned patent pages that Google
            // serves.
            string text = (number + " " + (p == null ? "" : p.Title)).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            string content = "BT /F1 14 Tf 72 720 Td (" + text + ") Tj ET";
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>The family size of the patent, or a page without one.</summary>
        private string FamilyPage(string number)
        {
            Patent p = Find(number ?? "");
            // Only the count of applications is shown; unlike esp@cenet's family list, the page
            // names none of the family's members.
            return "<html><head><title>esp@cenet - Family list</title></head><body><p>"
                + (p == null ? "No family was found for " + Html(number) + "." : "The family list for " + p.Number + " holds <STRONG>" + p.Family + "</STRONG> application(s).")
                + "</p></body></html>";
        }

        /// <summary>The patents issued on the day of "Query=isd/YYYYMMDD", 50 a page, NextListN
        /// being page N; past the last page, the page without matches.</summary>
        private string DayPage(NameValueCollection query)
        {
            DateTime day = DateTime.ParseExact((query["Query"] ?? "").Substring(4), "yyyyMMdd", CultureInfo.InvariantCulture);
            string next = query.AllKeys.FirstOrDefault(k => k != null && k.StartsWith("NextList"));
            int page = next == null ? 1 : int.Parse(next.Substring(8), CultureInfo.InvariantCulture);
            List<Patent> hits = patents.Where(p => p.IssueDate == day).Skip(50 * (page - 1)).Take(50).ToList();
            if (hits.Count == 0)
                return "<html><head><title>PatFT Search Results</title></head><body>No patents have matched your query</body></html>";
            var sb = new StringBuilder("<html><head><title>PatFT Search Results</title></head><body><table>\n");
            foreach (Patent p in hits)
            {
                string digits = new string(p.Number.Where(char.IsDigit).ToArray());
                string link = "<A  HREF=/netacgi/nph-Parser?Sect1=PTO1&d=PALL&f=G&s1=" + digits + ".PN.>";
                sb.Append("<TR><TD>" + link + long.Parse(digits).ToString("N0", CultureInfo.InvariantCulture) + "</A></TD><TD>" + link + Html(p.Title) + "</A></TD></TR>\n");
            }
            return sb.Append("</table></body></html>").ToString();
        }
    }
}
