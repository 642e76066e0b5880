// Stand-in for the Visual J# class library, package java.io: only the members that the project
// calls, handing on to System.IO. Text is read and written as UTF-8, Java's default on Linux.
using System;
using System.IO;
using System.Text;

namespace java.io
{
    public class IOException : Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class File
    {
        private readonly string path;

        public File(string pathname) { path = pathname; }

        /// <summary>A null parent makes the name stand alone.</summary>
        public File(File parent, string child)
        {
            path = parent == null ? child : Path.Combine(parent.path, child);
        }

        public string getPath() { return path; }

        public string getName() { return Path.GetFileName(path); }

        public bool exists() { return System.IO.File.Exists(path) || Directory.Exists(path); }

        public bool isFile() { return System.IO.File.Exists(path); }

        /// <summary>Makes this one folder; false when it exists or its parent does not.</summary>
        public bool mkdir()
        {
            if (exists() || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(path)))) return false;
            Directory.CreateDirectory(path);
            return true;
        }

        /// <summary>The names in this folder, or null when it is not a folder.</summary>
        public string[] list()
        {
            if (!Directory.Exists(path)) return null;
            string[] names = Directory.GetFileSystemEntries(path);
            for (int i = 0; i < names.Length; i++) names[i] = Path.GetFileName(names[i]);
            return names;
        }

        /// <summary>The absolute path with "." and ".." resolved; "" is the working folder.</summary>
        public File getCanonicalFile()
        {
            return new File(Path.GetFullPath(path.Length == 0 ? Directory.GetCurrentDirectory() : path));
        }

        public File getParentFile()
        {
            string parent = Path.GetDirectoryName(path);
            return string.IsNullOrEmpty(parent) ? null : new File(parent);
        }

        public override string ToString() { return path; }
    }

    internal static class Charsets
    {
        internal static readonly Encoding Default = new UTF8Encoding(false);

        /// <summary>Java's charset names, such as "UTF8", or .NET's.</summary>
        internal static Encoding forName(string name)
        {
            return name.Replace("-", "").Equals("UTF8", StringComparison.OrdinalIgnoreCase) ? Default : Encoding.GetEncoding(name);
        }
    }

    public class InputStream
    {
        internal readonly Stream stream;

        internal InputStream(Stream stream) { this.stream = stream; }

        /// <summary>Reads up to b.Length bytes; -1 at the end of the stream.</summary>
        public int read(sbyte[] b)
        {
            int n = stream.Read((byte[])(Array)b, 0, b.Length);
            return n == 0 ? -1 : n;
        }

        public void close() { stream.Close(); }
    }

    public class OutputStream
    {
        internal readonly Stream stream;

        internal OutputStream(Stream stream) { this.stream = stream; }

        public void write(sbyte[] b) { stream.Write((byte[])(Array)b, 0, b.Length); }

        public void flush() { stream.Flush(); }

        public void close() { stream.Close(); }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(File file) : base(new FileStream(file.getPath(), FileMode.Create)) { }
    }

    public class BufferedOutputStream : OutputStream
    {
        public BufferedOutputStream(OutputStream @out) : base(new BufferedStream(@out.stream)) { }
    }

    public class Writer
    {
        internal readonly TextWriter writer;

        internal Writer(TextWriter writer) { this.writer = writer; }

        public void write(string str) { writer.Write(str); }

        public void flush() { writer.Flush(); }

        public void close() { writer.Close(); }
    }

    public class OutputStreamWriter : Writer
    {
        public OutputStreamWriter(OutputStream @out) : base(new StreamWriter(@out.stream, Charsets.Default)) { }

        internal OutputStreamWriter(TextWriter writer) : base(writer) { }
    }

    /// <summary>Replaces the file's contents.</summary>
    public class FileWriter : OutputStreamWriter
    {
        public FileWriter(File file) : base(new StreamWriter(file.getPath(), false, Charsets.Default)) { }
    }

    public class BufferedWriter : Writer
    {
        public BufferedWriter(Writer @out) : base(@out.writer) { }

        /// <summary>Writes the system's line separator.</summary>
        public void newLine() { writer.Write(Environment.NewLine); }
    }

    public class Reader
    {
        internal readonly TextReader reader;

        internal Reader(TextReader reader) { this.reader = reader; }

        public void close() { reader.Close(); }
    }

    public class InputStreamReader : Reader
    {
        public InputStreamReader(InputStream @in) : base(new StreamReader(@in.stream, Charsets.Default)) { }

        public InputStreamReader(InputStream @in, string charsetName) : base(new StreamReader(@in.stream, Charsets.forName(charsetName))) { }

        internal InputStreamReader(TextReader reader) : base(reader) { }
    }

    public class FileReader : InputStreamReader
    {
        public FileReader(File file) : base(new StreamReader(file.getPath(), Charsets.Default)) { }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader @in) : base(@in.reader) { }

        /// <summary>The next line without its "\n", "\r\n" or "\r"; null at the end.</summary>
        public string readLine() { return reader.ReadLine(); }
    }
}
