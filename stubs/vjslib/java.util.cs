// Stand-in for the Visual J# class library, package java.util: only the members that the project
// calls, handing on to the .NET Framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
    public class NoSuchElementException : Exception
    {
        public NoSuchElementException() : base("No more tokens") { }
    }

    /// <summary>A local date; years count from 1900 and months from 0, as in Java.</summary>
    public class Date
    {
        private readonly DateTime time;

        /// <summary>A day or month past its range rolls into the next month or year.</summary>
        public Date(int year, int month, int date)
        {
            time = new DateTime(1900 + year, 1, 1, 0, 0, 0, DateTimeKind.Local).AddMonths(month).AddDays(date - 1);
        }

        public int getYear() { return time.Year - 1900; }

        public int getMonth() { return time.Month - 1; }

        public int getDate() { return time.Day; }

        /// <summary>Milliseconds since 1 January 1970, UTC.</summary>
        public long getTime()
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }

    public class StringTokenizer
    {
        private readonly Queue<string> tokens;

        public StringTokenizer(string str) : this(str, " \t\n\r\f") { }

        public StringTokenizer(string str, string delim)
        {
            tokens = new Queue<string>(str.Split(delim.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
        }

        public bool hasMoreTokens() { return tokens.Count > 0; }

        public string nextToken()
        {
            if (tokens.Count == 0) throw new NoSuchElementException();
            return tokens.Dequeue();
        }

        public int countTokens() { return tokens.Count; }
    }

    public interface Enumeration
    {
        bool hasMoreElements();

        object nextElement();
    }

    internal sealed class Enumerator : Enumeration
    {
        private readonly IEnumerator items;
        private bool more;

        internal Enumerator(IEnumerable items)
        {
            this.items = items.GetEnumerator();
            more = this.items.MoveNext();
        }

        public bool hasMoreElements() { return more; }

        public object nextElement()
        {
            if (!more) throw new NoSuchElementException();
            object item = items.Current;
            more = items.MoveNext();
            return item;
        }
    }

    public class Vector
    {
        private readonly ArrayList items = ArrayList.Synchronized(new ArrayList());

        public bool add(object obj) { items.Add(obj); return true; }

        public int size() { return items.Count; }

        /// <summary>Fills the array given, which must hold every element, and returns it.</summary>
        public object[] toArray(object[] array)
        {
            items.CopyTo(array);
            return array;
        }
    }

    public class Hashtable
    {
        private readonly System.Collections.Hashtable table = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

        /// <summary>Null when the key is missing.</summary>
        public object get(object key) { return table[key]; }

        public object put(object key, object value)
        {
            if (value == null) throw new NullReferenceException();
            object old = table[key];
            table[key] = value;
            return old;
        }

        public int size() { return table.Count; }

        public Enumeration elements() { return new Enumerator(new ArrayList(table.Values)); }
    }

    public static class Arrays
    {
        /// <summary>Orders by Comparable.compareTo; equal elements keep their order.</summary>
        public static void sort(object[] a)
        {
            object[] sorted = a.OrderBy(x => x, Comparer<object>.Create((x, y) => ((java.lang.Comparable)x).compareTo(y))).ToArray();
            Array.Copy(sorted, a, a.Length);
        }
    }
}
