/*
 * Plain mutable record for one graph link: int fields from and to, an int weight and a double
 * length, all public with no checks.
 */
namespace PatentNet {
[com.ms.vjsharp.cor.JavaFlags(32)]
public class Edge {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public int from;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public int to;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public int weight;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public double len;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Edge() {
        }
}
}
