namespace PatentNet
{
	public abstract partial class PatentGrabber
	{
		/// <summary>
		/// Opens the URL, sending the grabber's cookie when it has one.
		/// </summary>
		public virtual java.net.URLConnection openConnection(string url)
		{
			java.net.URLConnection connection = new java.net.URL(url).openConnection();
			if (cookie != null)
				connection.setRequestProperty("Cookie", cookie);
			return connection;
		}

		/// <summary>
		/// The whole reply as UTF-8 text, its lines joined.
		/// </summary>
		public virtual string getResponseString(string url)
		{
			return new URLConnectionWrapper(openConnection(url)).getStringUTF8();
		}

		/// <summary>
		/// The whole reply, byte for byte.
		/// </summary>
		public virtual sbyte[] getResponseBytes(string url)
		{
			java.io.InputStream input = openConnection(url).getInputStream();
			System.IO.MemoryStream buffer = new System.IO.MemoryStream();
			sbyte[] bytes = new sbyte[4096];
			int n;
			while ((n = input.read(bytes)) > -1)
				buffer.Write((byte[])(System.Array)bytes, 0, n);
			input.close();
			return (sbyte[])(System.Array)buffer.ToArray();
		}
	}
}
