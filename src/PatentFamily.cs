/*
 * Declares PatentFamily with no fields: an empty constructor, MemberwiseClone returning a shallow
 * copy, and ToString delegated to ObjectImpl.jloToString.
 */
using com.ms.vjsharp.cor;
namespace PatentNet
{
	public class PatentFamily
	{
		public PatentFamily()
		{
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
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
