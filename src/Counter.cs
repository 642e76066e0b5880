namespace PatentNet {

    /// <summary>
    /// Holds no state or behaviour.
    /// </summary>
    public class Counter {
        public Counter() {
        } //constructor
    } //class Counter
}
