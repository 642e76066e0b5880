/*
 * Pairs a name with a count, ordered largest count first.
 */
namespace PatentNet {

    public class Countee : java.lang.Comparable {
        public string name;
        public int count;
        public Countee(string name) : this(name, 1) {
        } //constructor
        public Countee(string name, int count) {
            this.name = name;
            this.count = count;
        } //constructor
        public virtual int compareTo(object obj) {
            Countee cnt = (Countee)obj;
            // The reversed subtraction gives descending order: counts 3 and 5 yield 5-3=2, so the
            // 3 sorts after the 5.
            return cnt.count - this.count;
        } //compareTo
        
        public override string ToString() {
            return name + "\t" + count;
        } //toString
    } //class Countee
}
