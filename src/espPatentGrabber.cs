/*
 * Fetches patent family pages from a patent search site and counts the family members they list.
 * initCookie stores the site's cookie in the inherited cookie field. grabFamily saves the result
 * for one patent number as "<PN>_family.htm", which parseFamily reads for
 * PatentAnalyzer.sortFamily.
 */
namespace PatentNet {

    public class espPatentGrabber : PatentGrabber {
        public override void initCookie() {
            java.net.URL url = new java.net.URL("http://v3.espacenet.com");
            java.net.HttpURLConnection conn = (java.net.HttpURLConnection)url.openConnection();
            cookie = conn.getHeaderField("Set-Cookie");
            conn.disconnect();
            java.lang.System.@out.println(cookie);
        } //initCookie
        
        public virtual void grabFamily(java.io.File dir, string PN) {
            string url = "http://v3.espacenet.com/family?sf=n&" +
                            "FIRST=1" +
                            "&F=8" +
                            "&CY=gb" +
                            "&LG=en" +
                            "&PN=";
            // The patent number fills both the PN and the IDX query parameters.
            url += PN;
            url += "&IDX=";
            url += PN;
            url += "&Submit=SEARCH&=&=&=&=&=";
            java.lang.System.@out.println(url);
            string data = getResponseString(url);
            FileWrapper fw = new FileWrapper(new java.io.File(dir, PN+"_family.htm"));
            fw.save(data);
        } //grabFamily
        
        public static int parseFamily(string @string) {
            // Returns 0 when the "application(s)" marker is missing and 1 when the marker is found
            // but no STRONG-tagged value follows. Otherwise it returns the integer parsed from
            // inside the STRONG tags.
            int number = 1;
            string s = "application(s)";
            @string = StringUtils.substring(@string, s, -30);
            if(@string!=null) {
                string q1 = "<STRONG>";
                string q2 = "</STRONG>";
                @string = StringUtils.substring(@string, q1, q2);
                if(@string!=null) number = java.lang.Integer.parseInt(@string);
            }else number = 0;       
            return number;
        } //parseFamily
    } //class espPatentGrabber
}
