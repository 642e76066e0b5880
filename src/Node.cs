/*
 * Plain mutable record for one graph vertex: double x and y coordinates, a fixed flag and a string
 * label, all public fields.
 */
using System;using java.lang;
namespace PatentNet {
[com.ms.vjsharp.cor.JavaFlags(32)]
public class Node {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public double x;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public double y;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool @fixed;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string lbl;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Node() {
        }
}
}
