using System;using java.io;using java.lang;using java.util;
namespace PatentNet {
public partial class GooglePatentGrabber {
        /// <summary>
        /// Searches, walks every result page, grabs each hit with its backward and forward
        /// citations into one table, then saves the PDF and the family page of every patent
        /// grabbed when asked. An exception ends the run with its message printed.
        /// </summary>
        public virtual void  run() {
            try {
                string content = search(search_string);
                Hashtable pages = new Hashtable();
                // The first page has no start, the key that parse_all_pages gives such links.
                pages.put("",content);
                string[] links = parse_pages(content);
                for (int i = 0;i<links.Length;i++)
                    parse_all_pages(links[i],pages);
                Hashtable table = new Hashtable();
                Enumeration e = pages.elements();
                while (e.hasMoreElements()) {
                    string[] numbers = parse_patents((string) e.nextElement());
                    for (int i = 0;i<numbers.Length;i++) {
                        grab_patent_and_bcs(numbers[i],table,0);
                        grab_patent_and_fcs(numbers[i],table,0);
                    }
                }
                espPatentGrabber esp = null;
                if (grabFamily) {
                    esp = new espPatentGrabber();
                    esp.initCookie();
                }
                e = table.elements();
                while (e.hasMoreElements()) {
                    string PN = ((GooglePatent) e.nextElement()).getPN();
                    if (grabPdf)
                        grab_patent_pdf(PN);
                    if (grabFamily)
                        esp.grabFamily(put_folder,PN);
                }
            }
            catch (System.Exception exception) {
                java.lang.System.@out.println(exception.Message);
            }
        }
}
}
