// Stand-in for the Visual J# class library, package java.net: only the members that the project
// calls, over System.Net.HttpWebRequest, so that the standard http_proxy setting applies.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace java.net
{
    public class URL
    {
        private readonly string spec;

        public URL(string spec) { this.spec = spec; }

        public URLConnection openConnection() { return new HttpURLConnection(spec); }

        public override string ToString() { return spec; }
    }

    /// <summary>The request is sent when a header or the reply is first asked for; the reply is
    /// read whole, so the connection is free again at once.</summary>
    public abstract class URLConnection
    {
        private readonly HttpWebRequest request;
        private WebHeaderCollection headers;
        private int status;
        private byte[] body;

        internal URLConnection(string url) { request = (HttpWebRequest)WebRequest.Create(url); }

        public void setRequestProperty(string key, string value) { request.Headers[key] = value; }

        private void connect()
        {
            if (headers != null) return;
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e)
            {
                response = (HttpWebResponse)e.Response;
                if (response == null) throw new java.io.IOException(e.Message);
            }
            using (response)
            using (var buffer = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(buffer);
                headers = response.Headers;
                status = (int)response.StatusCode;
                body = buffer.ToArray();
            }
        }

        /// <summary>Null when the reply has no such header.</summary>
        public string getHeaderField(string name)
        {
            connect();
            return headers[name];
        }

        /// <summary>The reply's body; an error status throws, as in Java.</summary>
        public java.io.InputStream getInputStream()
        {
            connect();
            if (status >= 400)
                throw new java.io.IOException("Server returned HTTP response code: " + status + " for URL: " + request.RequestUri);
            return new java.io.InputStream(new MemoryStream(body));
        }

        /// <summary>Makes the request a POST whose body is written to the stream.</summary>
        public java.io.OutputStream getOutputStream()
        {
            request.Method = "POST";
            return new java.io.OutputStream(request.GetRequestStream());
        }
    }

    public class HttpURLConnection : URLConnection
    {
        internal HttpURLConnection(string url) : base(url) { }

        /// <summary>The reply was read whole and its connection freed when it came, so nothing is
        /// left to release.</summary>
        public void disconnect() { }
    }

    public static class URLEncoder
    {
        /// <summary>Form encoding: letters, digits and ".-*_" stay, a space becomes '+', every other
        /// byte of the UTF-8 text becomes %XX.</summary>
        public static string encode(string s)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if (c < 128 && (char.IsLetterOrDigit(c) || ".-*_".IndexOf(c) >= 0)) sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
