/*
 * Builds statistics, rankings, an export and citation graphs over the patents loaded from one
 * directory. The constructor parses every .htm file there through PatentFactory and keeps the
 * resulting PATENT array, which all other methods read. Ranking methods wrap names and counts in
 * Countee so that sorting puts the largest counts first, and toString renders them one per line.
 * The graph methods add nodes and edges to a GraphPanel and show it in a GraphFrame titled with
 * the directory name, linking patents through their citation lists.
 */
using System;

namespace PatentNet {

    public class PatentAnalyzer {
        public java.io.File dir;
        public Patent[] PATENT;
        public virtual double averageReferencedBy() {
            double avg = 0;
            // Sums the number of citing patents over all patents and divides by the patent count;
            // with no patents this is 0/0 and the result is NaN.
            for(int i=0; i<PATENT.Length; i++) avg += PATENT[i].ReferencedBy.Length;
            avg /= PATENT.Length;
            return avg;
        } //averageReferencedBy
        
        public virtual double deviationReferencedBy() {
            double avg = averageReferencedBy();
            double stdev = 0;
            for(int i=0; i<PATENT.Length; i++) stdev += Math.Pow(PATENT[i].ReferencedBy.Length-avg, 2);
            // Divides by n-1 for the sample deviation: counts 2 and 4 give mean 3, squared
            // deviations 1+1=2, then 2/1=2, for a result of about 1.414.
            stdev /= PATENT.Length-1;
            return Math.Sqrt(stdev);
        } //stdReferencedBy
        
        /// <summary>
        /// A linear search that returns the first patent whose number equals PN exactly, or null
        /// when that number is not among the loaded patents.
        /// </summary>
        public virtual Patent findPatent(string PN) {
            Patent p = null;
            for(int i=0; i<PATENT.Length; i++) {
                if(PATENT[i].getPN().Equals(PN)) {
                    p = PATENT[i];
                    break;
                }
            } //for
            return p;
        } //findPatent
        
        public virtual string sortFamily() {
            java.util.Vector vec = new java.util.Vector();
            for(int i=0; i<PATENT.Length; i++) {
                // Reads the family page that espPatentGrabber.grabFamily saves as
                // "<PN>_family.htm"; patents without that file are left out of the ranking.
                FileWrapper fw = new FileWrapper(new java.io.File(dir, PATENT[i].getPN()+"_family.htm"));
                if(fw.file.exists()) vec.add(new Countee(PATENT[i].getPN(),
                espPatentGrabber.parseFamily(fw.open())));
            } //for
            Countee[] cnt = new Countee[vec.size()];
            vec.toArray(cnt);
            java.util.Arrays.sort(cnt);
            return toString(cnt);
        } //sortFamily
        
        public virtual string sortReferencedBy() {
            // Ranks patents by how many others cite them, most-cited first.
            Countee[] cnt = new Countee[PATENT.Length];
            for(int i=0; i<cnt.Length; i++) cnt[i] = new Countee(PATENT[i].getPN(), PATENT[i].ReferencedBy.Length);
            java.util.Arrays.sort(cnt);
            return toString(cnt);
        } //sortReferencedBy
        
        public virtual string toString(object[] OBJECT) {
            java.lang.StringBuffer buff = new java.lang.StringBuffer();
            for(int i=0; i<OBJECT.Length; i++) {
                buff.append(OBJECT[i].ToString());
                buff.append("\n");
            }
            return buff.ToString();
        } //toString
        
        public virtual string sortKeywords() {
            string[] @string = new string[PATENT.Length];
            // Title and abstract are joined with a space, so each patent contributes one string to
            // KeywordCounter.count.
            for(int i=0; i<@string.Length; i++) @string[i] = PATENT[i].getTTL()+" "+PATENT[i].getABST();
            Countee[] cnt = KeywordCounter.count(@string);
            return toString(cnt);
        } //sortKeyword
        public virtual void genCitationsNetworkIN() {
            GraphPanel gp = new GraphPanel();
            // Every inventor of every patent is added as a node first, so inventors without any
            // citation link are still added.
            for(int j=0; j<PATENT.Length; j++) for(int i=0; i<PATENT[j].IN.Length; i++)
                gp.addNode(PATENT[j].IN[i]);
            for(int j=0; j<PATENT.Length; j++) {
                for(int i=0; i<PATENT[j].Citations.Length; i++) {
                    // Only citations to patents that are themselves loaded produce edges. Each
                    // such pair links every inventor of the citing patent to every inventor of the
                    // cited one, so two inventors and three inventors give six edges.
                    Patent p = findPatent(PATENT[j].Citations[i]);
                    if(p!=null) {
                        for(int m=0; m<PATENT[j].IN.Length; m++) {
                            for(int n=0; n<p.IN.Length; n++) gp.addEdge(PATENT[j].IN[m], p.IN[n]);
                        } //for
                    } //if
                } //for
            } //for
            new GraphFrame(dir.getName(), gp);
        } //genCitationsNetworkIN
        
        public virtual void genCitationsNetworkAN() {
            GraphPanel gp = new GraphPanel();
            for(int j=0; j<PATENT.Length; j++) gp.addNode(PATENT[j].getAN());
            for(int j=0; j<PATENT.Length; j++) {
                for(int i=0; i<PATENT[j].Citations.Length; i++) {
                    Patent p = findPatent(PATENT[j].Citations[i]);
                    // Edges here run from the cited patent's assignee to the citing patent's
                    // assignee, the reverse of the inventor graph's direction.
                    if(p!=null) gp.addEdge(p.getAN(), PATENT[j].getAN());
                } //for
            } //for
            new GraphFrame(dir.getName(), gp);
        } //genCitationsNetworkAN
        
        public virtual void genCitationsNetworkPN() {
            GraphPanel gp = new GraphPanel();
            for(int j=0; j<PATENT.Length; j++) gp.addNode(PATENT[j].PN);
            for(int j=0; j<PATENT.Length; j++) {
                for(int i=0; i<PATENT[j].Citations.Length; i++) {
                    // Unlike the other graphs, every cited number gets an edge even when that
                    // patent was not loaded, while nodes are added only for loaded patents.
                    gp.addEdge(PATENT[j].PN, PATENT[j].Citations[i]);
                } //for
            } //for
            new GraphFrame(dir.getName(), gp);
        } //genCitationsNetworkPN
        
        public PatentAnalyzer(java.io.File dir) {
            this.dir = dir;
            PATENT = loadPatents(dir);
        } //constructor
        
        public override string ToString() {
            java.lang.StringBuffer buff = new java.lang.StringBuffer();
            for(int i=0; i<PATENT.Length; i++) {
                buff.append(PATENT[i].ToString());
                buff.append("\n");
            }
            return buff.ToString();
        } //toString
        
        public virtual string toEndNote() {
            java.lang.StringBuffer buff = new java.lang.StringBuffer();
            buff.append("FN ISI Export Format\n");
            buff.append("VR 1.0\n");
            // Only patents with an issue date are exported. Each record is framed by PT and ER,
            // and the whole output by the FN and VR header and a closing EF.
            for(int k=0; k<PATENT.Length; k++) if(PATENT[k].getISD()!=null) {
                buff.append("PT Patent\n");
                buff.append("PN ").append(PATENT[k].getPN()).append("\n");
                string[] @string = PATENT[k].getINs();
                if(@string!=null && @string.Length>0) {
                    for(int i=0; i<@string.Length; i++) {
                        java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(@string[i]);
                        int count = 0;
                        int tn = tokenizer.countTokens();
                        java.lang.StringBuffer lastNameBuff = new java.lang.StringBuffer();
                        string firstName = "";
                        while(tokenizer.hasMoreTokens()) {
                            count++;
                            // The last word becomes firstName and the words before it are
                            // collected in lastNameBuff, so "John A Smith" is written as "AU
                            // Smith, John A".
                            if(count>=tn) firstName = tokenizer.nextToken();
                            else lastNameBuff.append(" ").append(tokenizer.nextToken());
                        } //while
                        buff.append("AU ").append(firstName).append(", ").append(lastNameBuff.ToString().Trim()).append("\n");
                    } //for
                } //if
                buff.append("TI ").append(PATENT[k].getTTL()).append("\n");
                buff.append("AB ").append(PATENT[k].getABST()).append("\n");
                buff.append("AE ").append(PATENT[k].getAN()).append("\n");
                string[] @ref = PATENT[k].getCitations();
                if(@ref!=null && @ref.Length>0) {
                    for(int i=0; i<@ref.Length; i++) buff.append("CP ").append(@ref[i]).append("\n");
                } //if
                string date = PATENT[k].getAPD();
                if(date!=null) {
                    // The filing date is split at its comma, so "Jan 5, 2004" gives PD "Jan 5" and
                    // PY "2004"; without a comma, both lines are omitted.
                    java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(date, ",");
                    if(tokenizer.countTokens()>1) {
                        string md = tokenizer.nextToken().Trim();
                        buff.append("PD ").append(md).append("\n");
                        string yr = tokenizer.nextToken().Trim();
                        buff.append("PY ").append(yr).append("\n");
                    } //if
                } //if
                buff.append("ER\n");
            } //if
            buff.append("EF\n");
            return buff.ToString();
        } //toEndNote
        
        public static Patent[] loadPatents(java.io.File dir) {
            java.util.Vector vec = new java.util.Vector();
            string[] dirList = dir.list();
            for(int k=0; k<dirList.Length; k++) {
                java.io.File file = new java.io.File(dir, dirList[k]);
                FileWrapper fw = new FileWrapper(file);
                // Any file with an htm extension, in any case, is parsed, including saved family
                // pages. Only files for which PatentFactory.parsePatent returns a non-null patent
                // are kept.
                if(file.isFile() && string.Equals(fw.getEXT(), "htm", StringComparison.OrdinalIgnoreCase)) {
                    string raw_data = fw.open();
                    Patent patent = PatentFactory.parsePatent(raw_data);
                    if(patent!=null) vec.add(patent);
                } //if
            } //for
            Patent[] result = new Patent[vec.size()];
            vec.toArray(result);
            return result;
        } //loadPatents
    } //class PatentAnalyzer
}
