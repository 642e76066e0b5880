/*
 * Holds one patent's fields as public strings and arrays, with getters that mostly return them as
 * stored. The abstract, AN and claims getters return an empty string for null. ToString flattens a
 * record into one tab-separated line, joining list fields with commas and using getIN for the
 * inventors.
 */
using System;
using System.Text;
namespace PatentNet
{
	public class Patent
	{
		public string TTL;
		public string ABST;
		public string PN;
		public string APD;
		public string ISD;
		public string[] IN;
		public string AN;
		public string ACLM;
		public string[] ReferencedBy;
		public string[] Citations;
		public virtual string[] getCitations()
		{
			return Citations;
		}

		public virtual string[] getReferencedBy()
		{
			return ReferencedBy;
		}

		public virtual string getIN()
		{
			StringBuilder sb = new StringBuilder();
			if (IN != null)
			{
				// Every element except the last gets " ," appended, then the last is added bare,
				// so {"A","B"} gives "A ,B"; a null array gives an empty string.
				for (int i = 0; i < IN.Length - 1; i++)
				{
					sb.Append(IN[i] + " ,");
				}
				sb.Append(IN[IN.Length - 1]);
			}
			return sb.ToString();
		}

		public virtual string[] getINs()
		{
			return IN;
		}

		public virtual string getAN()
		{
			if (AN != null)
				return AN;
			else
				return "";
		}

		public virtual string getACLM()
		{
			if (ACLM != null)
				return ACLM;
			else
				return "";
		}

		public virtual string getTTL()
		{
			return TTL;
		}

		public virtual string getABST()
		{
			if (ABST != null)
				return ABST;
			else
				return "";
		}

		public virtual string getPN()
		{
			return PN;
		}

		public virtual string getAPD()
		{
			return APD;
		}

		public virtual string getISD()
		{
			return ISD;
		}

		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			// Column order is PN, TTL, APD, ISD, inventors, AN, citations, referencing patents,
			// abstract and claims; a null string field concatenates as empty.
			buf.Append(PN + "\t" + TTL + "\t" + APD + "\t" + ISD + "\t");
			buf.Append(getIN() + "\t");
			buf.Append(getAN() + "\t");
			for (int i = 0; i < Citations.Length - 1; i++)
			{
				buf.Append(Citations[i] + ",");
			}
			// An empty array leaves its column empty; the tab still follows it.
			if (Citations.Length > 0)
				buf.Append(Citations[Citations.Length - 1]);
			buf.Append("\t");
			for (int i1 = 0; i1 < ReferencedBy.Length - 1; i1++)
			{
				buf.Append(ReferencedBy[i1] + ",");
			}
			if (ReferencedBy.Length > 0)
				buf.Append(ReferencedBy[ReferencedBy.Length - 1]);
			buf.Append("\t");
			// Newlines in the abstract and claims become spaces so the whole record stays on a
			// single line.
			buf.Append(getABST().Replace('\n', ' ') + "\t");
			buf.Append(getACLM().Replace('\n', ' '));
			return buf.ToString();
		}
	}
}
