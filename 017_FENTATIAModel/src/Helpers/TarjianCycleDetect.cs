/*
 * Finds the strongly connected components of a dependency graph with Tarjan's algorithm, so
 * functions that depend on each other in a cycle fall into one component. DetectCycle resets the
 * shared static stack, counter and result list, then calls strongconnect on each unvisited vertex.
 * strongconnect numbers vertices depth first and pops a component when a vertex's lowlink equals
 * its index.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Helpers
{
    public class TarjanCycleDetect
    {
        static List<List<Vertex>> _stronglyConnectedComponents;
        static Stack<Vertex> _s;
        static int _index;
        static DepGraph dg;

        public static List<List<Vertex>> DetectCycle(DepGraph g)
        {
            _stronglyConnectedComponents = new List<List<Vertex>>();
            _index = 0;
            _s = new Stack<Vertex>();
            dg = g;

            foreach (Vertex v in g.Vertices)
            {
                // A vertex counts as unvisited only if its Index is negative on entry. Nothing
                // here resets Index or Lowlink before a run.
                if (v.Index < 0)
                    strongconnect(v);
            }

            return _stronglyConnectedComponents;
        }

        private static void strongconnect(Vertex v)
        {
            v.Index = _index;
            v.Lowlink = _index;
            _index++;
            _s.Push(v);

            foreach (Vertex w in v.Dependencies)
            {
                // An unvisited dependency is explored first and its lowlink carried up. A visited
                // one still on the stack is in the current component, so its index can lower the
                // lowlink.
                if (w.Index < 0)
                {
                    strongconnect(w);
                    v.Lowlink = Math.Min(v.Lowlink, w.Lowlink);
                }
                else if (_s.Contains(w))
                    v.Lowlink = Math.Min(v.Lowlink, w.Index);
            }

            // A vertex with no cycle through it forms a component of one vertex.
            if (v.Lowlink == v.Index)
            {
                var newcomponent = new List<Vertex>();
                Vertex w;
                do
                {
                    w = _s.Pop();
                    newcomponent.Add(w);
                } while (v != w);
                _stronglyConnectedComponents.Add(newcomponent);
            }
        }
    }

    public class Vertex
    {
        public int Index { get; set; }
        public int Lowlink { get; set; }
        public IList<Vertex> Dependencies { get; set; }
        public int FunctionId { get; set; }
    }

    public class DepGraph
    {
        public IList<Vertex> Vertices { get; set; }
    }
}
