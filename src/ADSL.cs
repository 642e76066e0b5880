/*
 * Drops and re-dials a dial-up connection by running the Windows rasdial tool as a child process:
 * poff disconnects the named entry, and pon dials it with the user name and password given on the
 * command line.
 */
namespace PatentNet {

    public class ADSL {
        public static void poff() {
            java.lang.Process proc = java.lang.Runtime.getRuntime().exec("C:\\windows\\system32\\rasdial.exe Hinet /disconnect");
            java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(proc.getInputStream()));
            // Echoes rasdial's standard output line by line until the stream ends; the process
            // exit code is never checked.
            string line;
            while((line=reader.readLine())!=null) java.lang.System.@out.println(line);
            reader.close();
        } //poff
        
        public static void pon() {
            java.lang.Process proc = java.lang.Runtime.getRuntime().exec("C:\\windows\\system32\\rasdial.exe Hinet USERNAME@hinet.net PASSWORD");
            java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(proc.getInputStream()));
            string line;
            while((line=reader.readLine())!=null) java.lang.System.@out.println(line);
            reader.close();
        } //pon
    } //class ADSL
}
