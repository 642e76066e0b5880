/*
 * Declares Main with no fields: an empty constructor, MemberwiseClone returning a shallow copy,
 * and ToString delegated to ObjectImpl.jloToString.
 */
using java.util;
using java.net;
using java.io;
using com.ms.vjsharp.cor;
namespace PatentNet
{
	public class Main
	{
		public Main()
		{
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
