/*
 * Exercises the generic-argument tree on one nested generic type: registers the type under a root
 * name tree, wraps that tree in a scope, dumps the built tree as XML by node name, then parses a
 * short-form name through the same scope.
 */
using System;


using Misc;

using PSerialization;

namespace PSerialization
{
    internal class U<T1, T2>
    {
    }

    internal class W<T>
    {
        public class V<T3>
        {
        }
    }

    public static class Generic
    {
        public static void test()
        {
            Type t = typeof(W<U<int, double>>.V<Int16>);
            String s = "PSerialization.W`1+V`1[[PSerialization.U`2[[System.Int32],[System.Double]]],[System.Int16]]";
            // throwOnError makes an unresolvable string raise an exception instead of returning
            // null.
            Type t_ = Type.GetType(s, throwOnError: true);
            String n = "W[U[Int32,Double]].V[Int16]";

            var root = new TypeNameTree("root");
            root.registerType(t);
            var scoper = new ScopeTree(root);
            var gaTree = new GenericArgs.Tree(t, scoper);
            var gaWalker = new Misc.Graph.Tree.TreeWalker<GenericArgs.Node>(gaTree);
            gaWalker.walk_dumpXml(node => node.Name);

            GenericArgs.Tree.fromNameString(n, scoper);
            return;
        }
    }
}
