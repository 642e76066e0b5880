// Stand-in for the Visual J# class library, package java.lang: only the members that the project
// calls, handing on to the .NET Framework.
using System.Globalization;
using System.Text;
using SysThread = System.Threading.Thread;

namespace java.lang
{
    /// <summary>
    /// Mirrors the few java.lang members the project calls by handing each on to .NET, from number
    /// parsing and math to console output, child processes and threads.
    /// </summary>
    public interface Runnable
    {
        void run();
    }

    public interface Comparable
    {
        int compareTo(object obj);
    }

    public class InterruptedException : global::System.Exception
    {
        public InterruptedException(string message) : base(message) { }
    }

    public class NumberFormatException : global::System.Exception
    {
        public NumberFormatException(string message) : base(message) { }
    }

    public sealed class StringBuffer
    {
        private readonly StringBuilder buffer = new StringBuilder();

        public StringBuffer append(string s) { buffer.Append(s ?? "null"); return this; }

        public StringBuffer append(char c) { buffer.Append(c); return this; }

        public override string ToString() { return buffer.ToString(); }
    }

    public static class Integer
    {
        /// <summary>An optional sign and decimal digits only; anything else throws.</summary>
        public static int parseInt(string s)
        {
            int value;
            if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return value;
        }
    }

    public static class Character
    {
        public static bool isLetter(char c) { return char.IsLetter(c); }
    }

    public static class Double
    {
        public const double MAX_VALUE = double.MaxValue;
    }

    public static class Math
    {
        private static readonly global::System.Random generator = new global::System.Random();

        public static double random() { lock (generator) return generator.NextDouble(); }

        public static double sqrt(double a) { return global::System.Math.Sqrt(a); }

        public static double sin(double a) { return global::System.Math.Sin(a); }

        public static double cos(double a) { return global::System.Math.Cos(a); }
    }

    public sealed class PrintStream
    {
        public void println(string s) { global::System.Console.WriteLine(s ?? "null"); }
    }

    public static class System
    {
        public static readonly PrintStream @out = new PrintStream();

        public static void exit(int status) { global::System.Environment.Exit(status); }

        /// <summary>"user.dir" is the working directory; other keys are unset.</summary>
        public static string getProperty(string key)
        {
            // Unlike Java, which sets standard keys such as "line.separator" and "java.version",
            // this stub answers only "user.dir".
            return key == "user.dir" ? global::System.IO.Directory.GetCurrentDirectory() : null;
        }
    }

    public sealed class Runtime
    {
        private static readonly Runtime runtime = new Runtime();

        public static Runtime getRuntime() { return runtime; }

        /// <summary>Splits the command on white space into the program and its arguments.</summary>
        public Process exec(string command)
        {
            string[] words = command.Split(new[] { ' ', '\t', '\n', '\r', '\f' }, global::System.StringSplitOptions.RemoveEmptyEntries);
            var info = new global::System.Diagnostics.ProcessStartInfo(words[0], string.Join(" ", words, 1, words.Length - 1));
            info.UseShellExecute = false;
            // Only standard output is piped; Java's Runtime.exec also pipes the child's standard
            // input and error, but here the child shares the console's.
            info.RedirectStandardOutput = true;
            return new Process(global::System.Diagnostics.Process.Start(info));
        }
    }

    public sealed class Process
    {
        private readonly global::System.Diagnostics.Process process;

        internal Process(global::System.Diagnostics.Process process) { this.process = process; }

        /// <summary>The child's standard output.</summary>
        public java.io.InputStream getInputStream() { return new java.io.InputStream(process.StandardOutput.BaseStream); }
    }

    public class Thread
    {
        [global::System.ThreadStatic]
        private static Thread current;
        private readonly Runnable target;

        public Thread(Runnable target) { this.target = target; }

        /// <summary>Runs the target on a new thread, which keeps the program alive as Java's do.</summary>
        public void start()
        {
            new SysThread(() => { current = this; target.run(); }).Start();
        }

        public static Thread currentThread() { return current ?? (current = new Thread(null)); }

        public static void sleep(long millis)
        {
            try { SysThread.Sleep((int)millis); }
            catch (global::System.Threading.ThreadInterruptedException e) { throw new InterruptedException(e.Message); }
        }
    }
}
