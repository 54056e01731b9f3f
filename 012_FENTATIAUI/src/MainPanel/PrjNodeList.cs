/*
 * A tree node that holds its own id, its father's id, a first-node flag and its child nodes.
 */
using NLog;

namespace FENTATIA.UI.MainPanel
{
    public class PrjNodeList 
    {
        public int idNode;
        public int fatherNode;
        public bool firstNode;
        public System.Collections.Generic.List<PrjNodeList> childsList = new System.Collections.Generic.List<PrjNodeList>();

        public PrjNodeList() { }
    }
}
