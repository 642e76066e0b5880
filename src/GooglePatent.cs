/*
 * Parses a saved patent web page into the fields of Patent by cutting the HTML between fixed
 * marker strings. The constructors store the raw page and immediately run parseALL, which fills
 * the fields from the static parse methods. Most of these hand two markers to
 * StringUtils.substring and pass its null through when a section is absent. Inventors and
 * assignees fall back from the singular label to the plural one, and the citation lists collect
 * link texts. isGooglePatent tests whether a page yields a patent number from its title.
 */
using System;

namespace PatentNet {

    public class GooglePatent : Patent {
        /// <summary>
        /// Reads the whole file and delegates to the string constructor, so the page is parsed as
        /// soon as it is loaded.
        /// </summary>
        public GooglePatent(java.io.File file) : this(new FileWrapper(file).open()) {
        } //constructor
        /// <summary>
        /// Expects text like "Jan 5, 2004". The part before the comma is split on spaces into month
        /// and day, and the part after it is the year, giving month 0, day 5 and year 2004.
        /// </summary>
        public static java.util.Date parseDate(string @string) {
            java.util.StringTokenizer tokenizer =  new java.util.StringTokenizer(@string, ",");
            java.util.StringTokenizer dayTokenizer =  new java.util.StringTokenizer(tokenizer.nextToken());
            // An unrecognised month name yields -1, which is passed on to Date unchanged.
            int m = parseMonth(dayTokenizer.nextToken());
            int d = java.lang.Integer.parseInt(dayTokenizer.nextToken());
            int y = java.lang.Integer.parseInt(tokenizer.nextToken().Trim());
            // The deprecated Date(int,int,int) constructor counts the year from 1900.
            return new java.util.Date(y - 1900, m, d);
        } //parseDate
        /// <summary>
        /// Matches three-letter English abbreviations ignoring case and returns a zero-based month
        /// (jan 0 to dec 11), as the Date constructor expects. Anything else gives -1, including
        /// full names like "January".
        /// </summary>
        public static int parseMonth(string @string) {
            int month = -1;
            if(@string.Equals("jan", StringComparison.OrdinalIgnoreCase)) month = 0;
            if(@string.Equals("feb", StringComparison.OrdinalIgnoreCase)) month = 1;
            if(@string.Equals("mar", StringComparison.OrdinalIgnoreCase)) month = 2;
            if(@string.Equals("apr", StringComparison.OrdinalIgnoreCase)) month = 3;
            if(@string.Equals("may", StringComparison.OrdinalIgnoreCase)) month = 4;
            if(@string.Equals("jun", StringComparison.OrdinalIgnoreCase)) month = 5;
            if(@string.Equals("jul", StringComparison.OrdinalIgnoreCase)) month = 6;
            if(@string.Equals("aug", StringComparison.OrdinalIgnoreCase)) month = 7;
            if(@string.Equals("sep", StringComparison.OrdinalIgnoreCase)) month = 8;
            if(@string.Equals("oct", StringComparison.OrdinalIgnoreCase)) month = 9;
            if(@string.Equals("nov", StringComparison.OrdinalIgnoreCase)) month = 10;
            if(@string.Equals("dec", StringComparison.OrdinalIgnoreCase)) month = 11;
            return month;
        } //parse
        public string raw_data;
        public GooglePatent(string raw_data) {
            // raw_data must be set before parseALL runs, since every parser reads it.
            this.raw_data = raw_data;
            parseALL();
        } //constructor
        
        public virtual void parseALL() {
            TTL = parseTTL(raw_data);
            ABST = parseABST(raw_data);
            PN = parsePN(raw_data);
            APD = parseAPD(raw_data);
            ISD = parseISD(raw_data);
            // Pages label a single inventor "Inventor" and several "Inventors", so the plural form
            // is tried only when the singular one finds nothing.
            string tmp = parseIN(raw_data);
            if(tmp==null) tmp = parseINS(raw_data);
            if(tmp!=null) {
                // The inventor list is split on commas and each name is trimmed, so "A Smith, B
                // Jones" becomes two entries. If neither label is found, IN keeps its previous
                // value.
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(tmp, ",");
                IN = new string[tokenizer.countTokens()];
                for(int i=0; i<IN.Length; i++) IN[i] = tokenizer.nextToken().Trim();
            } //if
            AN = parseAN(raw_data);
            if(AN==null) AN = parseANS(raw_data);
            ACLM = parseACLM(raw_data);
            Citations = parseCitations(raw_data);
            ReferencedBy = parseReferencedBy(raw_data);
        } //parseALL
        public virtual string[] parseCitations() {
            return parseCitations(raw_data);
        } //parseCitations
        public virtual string[] parseReferencedBy() {
            return parseReferencedBy(raw_data);
        } //parseReferencedBy
        public static string parseTTL(string @string) {
            string s1 = "<meta name=\"title\" content=\"";
            string s2 = "\"/>";
            string title = StringUtils.substring(@string, s1, s2);
            // Keeps only what follows the first hyphen; if there is none, IndexOf gives -1 and the
            // whole title is kept.
            if(title!=null) title = title.Substring(title.IndexOf("-", StringComparison.Ordinal)+1);
            return title;
        } //parseTTL
        public static string parseABST(string @string) {
            string s1 = "<p class=\"patent_abstract_text\">";
            string s2 = "</p>";
            return URLConnectionWrapper.deTag(StringUtils.substring(@string, s1, s2));
        } //parseABST
        public static string parsePN(string @string) {
            string s1 = "<title>";
            string s2 = "</title>";
            string tmp = StringUtils.substring(@string, s1, s2);
            string pn = null;
            if(tmp!=null) {
                // Splits the page title on whitespace and returns the token right after the word
                // "patent" in any case. For example, "Patent US1234567 - Title" yields
                // "US1234567"; the result is null when no such word appears.
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(tmp);
                while(tokenizer.hasMoreTokens()) {
                    string token = tokenizer.nextToken();
                    if(token.Equals("patent", StringComparison.OrdinalIgnoreCase)) {
                        pn =  tokenizer.nextToken();
                        break;
                    } //if
                } //while
            } //if
            return pn;
        } //parsePN
        public static string parseAPD(string @string) {
            string s1 = "<b>Filing date</b>:";
            string s2 = "<br>";
            return StringUtils.substring(@string, s1, s2);
        } //parseAPD
        public static string parseISD(string @string) {
            string s1 = "<br><b>Issue date</b>:";
            string s2 = "<br>";
            return StringUtils.substring(@string, s1, s2);
        } //parseISD
        public static string parseIN(string @string) {
            string s1 = "<b>Inventor</b>:";
            string s2 = "<br>";
            return URLConnectionWrapper.deTag_(StringUtils.substring(@string, s1, s2));
        } //parseIN
        public static string parseINS(string @string) {
            string s1 = "<b>Inventors</b>:";
            string s2 = "<br>";
            return URLConnectionWrapper.deTag_(StringUtils.substring(@string, s1, s2));
        } //parseINS
        public static string parseAN(string @string) {
            string s1 = "<b>Original Assignee</b>:";
            string s2 = "<br>";
            return URLConnectionWrapper.deTag_(StringUtils.substring(@string, s1, s2));
        } //parseAN
        public static string parseANS(string @string) {
            string s1 = "<b>Original Assignees</b>:";
            string s2 = "<br>";
            return URLConnectionWrapper.deTag_(StringUtils.substring(@string, s1, s2));
        } //parseANS
        public static string parseACLM(string @string) {
            // The claims are taken from the claims div up to the selected-pages anchor.
            string s1 = "<div id=patent_claims_v>";
            string s2 = "<a name=\"selected_pages_anchor\">";
            return URLConnectionWrapper.deTag(StringUtils.substring(@string, s1, s2));
        } //parseACLM
        public static string[] parseCitations(string @string) {
            // Only the table after the citations anchor is searched, up to its first closing table
            // tag, so links elsewhere on the page are ignored.
            string s1 = "<a name=\"patent_citations_anchor\">";
            string s2 = "</table>";
            @string = StringUtils.substring(@string, s1, s2);
            java.util.Vector vec = new java.util.Vector();
            if(@string!=null) {
                s1 = "/patents/";
                // Each pass finds the next "/patents/" link, skips to the end of its opening tag
                // and keeps the trimmed link text, so <a href="/patents/US123">US123</a> adds
                // "US123". The loop ends when no further link remains.
                int i = @string.IndexOf(s1, StringComparison.Ordinal);
                while(i>-1) {
                    @string = @string.Substring(i+s1.Length);
                    int j = @string.IndexOf(">", StringComparison.Ordinal);
                    @string = @string.Substring(j+1);
                    int k = @string.IndexOf("<", StringComparison.Ordinal);
                    vec.add(@string.Substring(0, k).Trim());
                    // Cuts at the end of the link text so the next search starts after the
                    // current link.
                    @string = @string.Substring(k);
                    i = @string.IndexOf(s1, StringComparison.Ordinal);
                } //while
            } //if
            // The result is copied into a string array, which is empty rather than null when the
            // section is missing.
            string[] s = new string[vec.size()];
            vec.toArray(s);
            return s;
        } //parsePatentCitations
        public static string[] parseReferencedBy(string @string) {
            // Uses the same link scan as parseCitations, applied to the table after the
            // referenced-by anchor.
            string s1 = "<a name=\"patent_referenced_by_anchor\">";
            string s2 = "</table>";
            @string = StringUtils.substring(@string, s1, s2);
            java.util.Vector vec = new java.util.Vector();
            if(@string!=null) {
                s1 = "/patents/";
                int i = @string.IndexOf(s1, StringComparison.Ordinal);
                while(i>-1) {
                    @string = @string.Substring(i+s1.Length);
                    int j = @string.IndexOf(">", StringComparison.Ordinal);
                    @string = @string.Substring(j+1);
                    int k = @string.IndexOf("<", StringComparison.Ordinal);
                    vec.add(@string.Substring(0, k).Trim());
                    @string = @string.Substring(k);
                    i = @string.IndexOf(s1, StringComparison.Ordinal);
                } //while
            } //if
            string[] s = new string[vec.size()];
            vec.toArray(s);
            return s;
        } //parseReferencedBy
        public static bool isGooglePatent(string raw_data) {
            bool b = false;
            // A page counts as this kind of patent only when a patent number can be read from its
            // title.
            if(raw_data!=null && parsePN(raw_data)!=null) b = true;
            return b;
        } //isGooglePatent
    } //class GooglePatent
}
