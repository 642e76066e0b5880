/*
 * Downloads patent pages from Google Patents over HTTP and follows their citation links. The
 * constructor stores the search text, output folder, depth limits and two option flags, then calls
 * initCookie to fill the inherited cookie field before it returns. grab_patent fetches one patent
 * page, waits and retries while the reply contains "403 Forbidden", parses it into a GooglePatent,
 * caches it in a caller-supplied Hashtable and writes the HTML to the output folder. The two
 * grab_patent_and_* methods recurse through it along backward citations or forward references.
 * Separate helpers walk result pages reached through "/search?" links and pull numbers out of
 * "/patents/" links.
 */
using System;using java.io;using java.lang;using java.net;using java.util;
namespace PatentNet {
[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
public partial class GooglePatentGrabber:PatentGrabber,Runnable {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string search_string;
        /// <summary>
        /// Output folder; fileInFolder accepts only files directly inside it, or directly inside
        /// the current directory when this is null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public File put_folder;
        /// <summary>
        /// Forward-reference levels that grab_patent_and_fcs follows beyond the starting patent
        /// when started at depth 0; 0 grabs only the start.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public int FC_depth;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public int BC_depth;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool grabPdf;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool grabFamily;
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public GooglePatentGrabber(string search_string,File put_folder,int FC_depth,int BC_depth,bool grabPdf,bool grabFamily) {
            this.search_string = search_string;
            this.put_folder = put_folder;
            this.FC_depth = FC_depth;
            this.BC_depth = BC_depth;
            this.grabPdf = grabPdf;
            this.grabFamily = grabFamily;
            initCookie();
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual string search(string @string) {
            return getResponseString("http://www.google.com/patents?q="+URLEncoder.encode(@string));
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public override void  initCookie() {
            URL url = new URL("http://www.google.com");
            HttpURLConnection connection = (HttpURLConnection) url.openConnection();
            cookie = connection.getHeaderField("Set-Cookie");
            connection.disconnect();
        }
        /// <summary>
        /// Replaces quotes with spaces, turns "&amp;amp;" into "&amp;", then returns one
        /// whitespace-separated token. Example: href="/search?q=x&amp;amp;start=10" becomes href=
        /// /search?q=x&amp;start=10 and the returned token is /search?q=x&amp;start=10.
        /// </summary>
        public virtual string fix_url(string url) {
            StringBuffer buffer = new StringBuffer();
            for (int i = 0;i<url.Length;i++) {
                char c = url[i];
                switch (c) {
                case '"':
                case '\'':
                    buffer.append(" ");
                    break;
                case '&':
                    // Looks at five characters only when that many remain. "&amp;" then collapses
                    // to a single '&' by skipping the next four characters.
                    string entity = i+5<=url.Length ? url.Substring(i,5) : "";
                    if (entity.Equals("&amp;",StringComparison.OrdinalIgnoreCase))
                        i += 4;
                    buffer.append(c);
                    break;
                default:
                    buffer.append(c);
                    break;
                }
            }
            // Returns the first token containing "/search?" in any letter case. With no such token
            // the last token comes back, and with no tokens at all the input string is returned
            // unchanged.
            StringTokenizer stringtokenizer = new StringTokenizer(buffer.ToString());
            while (stringtokenizer.hasMoreTokens()) {
                url = stringtokenizer.nextToken();
                if (url.ToLower().IndexOf("/search?",StringComparison.Ordinal)>-1) {
                    break;
                }
            }
            return url;
        }
        /// <summary>
        /// Returns the text from "start=" up to the next '&amp;' or the end, prefix included:
        /// "…&amp;start=10&amp;num=5" gives "start=10". With no "start=" the result is "".
        /// </summary>
        public static string parse_start(string url) {
            string start = "";
            int i = url.IndexOf("start=",StringComparison.Ordinal);
            if (i>-1) {
                string rest = url.Substring(i);
                int end = rest.IndexOf('&');
                if (end<0)
                    end = rest.Length;
                start = rest.Substring(0,end);
            }
            return start;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual string[] parse_pages(string content) {
            Vector vector = new Vector();
            int i = content.IndexOf("/search?",StringComparison.Ordinal);
            while (i>-1 ) {
                content = content.Substring(i);
                int begin = content.IndexOf("/search?",StringComparison.Ordinal);
                int end = content.IndexOf('>');
                string link = content.Substring(begin,end-begin);
                link = fix_url(link);
                string start = parse_start(link);
                if (start!=null)
                    vector.add("http://www.google.com"+link);
                // Cutting past the '>' moves the scan beyond this tag, so the next IndexOf finds
                // the following link.
                content = content.Substring(end);
                i = content.IndexOf("/search?",StringComparison.Ordinal);
            }
            string[] strings = new string[vector.size()];
            vector.toArray(strings);
            return strings;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void  parse_all_pages(string url0,Hashtable table) {
            string start = parse_start(url0);
            if (table.get(start)==null) {
                string content = getResponseString(url0);
                string[] strings = parse_pages(content);
                // The key is stored before recursing, so pages that link back to each other are
                // fetched only once. Every URL without "start=" shares the key "", so only the
                // first such page is fetched.
                table.put(start,content);
                for (int i = 0;i<strings.Length;i++)
                    parse_all_pages(strings[i],table);
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual string[] parse_patents(string content) {
            Vector vector = new Vector();
            string marker = "/patents/";
            int i = content.IndexOf(marker,StringComparison.Ordinal);
            while (i>-1) {
                content = content.Substring(i+marker.Length);
                int end = content.IndexOf('<');
                string number = content.Substring(0,end).Trim();
                vector.add(number);
                content = content.Substring(end);
                i = content.IndexOf(marker,StringComparison.Ordinal);
            }
            string[] strings = new string[vector.size()];
            vector.toArray(strings);
            return strings;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void  grab_patent_and_bcs(string patent_number,Hashtable table,int depth) {
            GooglePatent googlepatent = grab_patent(patent_number,table);
            if (googlepatent!=null) {
                depth++;
                if (depth<=BC_depth) {
                    string[] strings = googlepatent.getCitations();
                    for (int i = 0;i<strings.Length;i++)
                        grab_patent_and_bcs(strings[i],table,depth);
                }
            }
            depth--;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void  grab_patent_and_fcs(string patent_number,Hashtable table,int depth) {
            GooglePatent googlepatent = grab_patent(patent_number,table);
            if (googlepatent!=null) {
                depth++;
                if (depth<=FC_depth) {
                    string[] strings = googlepatent.getReferencedBy();
                    for (int i = 0;i<strings.Length;i++)
                        grab_patent_and_fcs(strings[i],table,depth);
                }
            }
            depth--;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void  grab_patent_pdf(string patent_number) {
            string url = "http://www.google.com/patents/"+patent_number+".pdf";
            sbyte[] bytes = null;
            while (bytes==null) {
                bytes = getResponseBytes(url);
                if (com.ms.vjsharp.lang.StringImpl.createString(bytes).IndexOf("403 Forbidden",StringComparison.Ordinal)>-1) {
                    bytes = null;
                    Thread.sleep(10000L);
                }
            }
            new FileWrapper(fileInFolder(patent_number+".pdf")).save(bytes);
            // A further 10-second pause after each save spaces out successive downloads.
            Thread.sleep(10000L);
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private File fileInFolder(string name) {
            File file = new File(put_folder,name);
            File folder = put_folder!=null ? put_folder : new File("");
            File parent = file.getCanonicalFile().getParentFile();
            if (parent==null || !parent.getPath().Equals(folder.getCanonicalFile().getPath()))
                throw new IOException("Invalid file name: "+name);
            return file;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual GooglePatent grab_patent(string patent_number,Hashtable table) {
            GooglePatent googlepatent = null;
            if (table.get(patent_number)==null) {
                string url = "http://www.google.com/patents/"+patent_number;
                string content = null;
                // Retries every 10 seconds, with no limit, while the page contains "403
                // Forbidden".
                while (content==null) {
                    content = getResponseString(url);
                    if (content.IndexOf("403 Forbidden",StringComparison.Ordinal)>-1) {
                        content = null;
                        Thread.sleep(10000L);
                    }
                }
                // A page that fails this check is neither cached nor saved, and null is returned,
                // so a later call fetches the same number again.
                if (GooglePatent.isGooglePatent(content)) {
                    googlepatent = new GooglePatent(content);
                    table.put(patent_number,googlepatent);
                    new FileWrapper(fileInFolder(googlepatent.getPN()+".htm")).save(content);
                }
            }
            else
                googlepatent = (GooglePatent) table.get(patent_number);
            return googlepatent;
        }
}
}
