/*
 * Forms the common base of the driver tree, whose node types are a root driver item,
 * configurations, groups, trends, variables and calculation frames, linked upward through Parent.
 * Type tests on the runtime class drive every method. They classify a node, find the highest id
 * among its kind, climb to the nearest root, configuration or group ancestor, and pick a first
 * child or a neighbour to move to. Index and neighbour lookups read the child lists of ancestors,
 * so Parent links must be set before they are called.
 */
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
  public class DriverTreeNode
  {
    public enum NodeFamily
    {
      Root = 0,
      Config = 1,
      Group = 2,
      Trend = 3,
      Variable = 4,
      Unknown = 5,
      // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
      Configuration = Config
    }
    public bool Deleted { get; set; }

    #region ++++++++++++++++++++ PROPERTY/CLONING ++++++++++++++++++++
    public DriverTreeNode Parent { get; set; }
    /// <summary>
    /// The tests run in the order root, configuration, group, trend, variable. Any other type, such
    /// as CalculationFrame, reports Unknown.
    /// </summary>
    public NodeFamily GetNodeFamily()
    {
      if (this is DriverItem)
      { 
        return NodeFamily.Root; 
      }
      else if (this is DriverConfiguration)
      { 
        return NodeFamily.Config; 
      }
      else if (this is DriverGroup)
      { 
        return NodeFamily.Group; 
      }
      else if (this is DriverTrend)
      { 
        return NodeFamily.Trend; 
      }
      else if (this is DriverVar)
      { 
        return NodeFamily.Variable; 
      }
      else return NodeFamily.Unknown;
    }
    #endregion

    #region ++++++++++++++++++++ INDEX ++++++++++++++++++++
    /// <summary>
    /// For a configuration it returns the highest IdDrvConfig in the root's list. For a group it
    /// scans GroupListFull of every configuration, so group ids are compared across the whole
    /// driver: groups {1,3} and {2,7} give 7. Any other node, or empty lists, gives 0.
    /// </summary>
    public int GetMaxIndex()
    {
      if (this is DriverConfiguration)
      {
        if (this.GetAncestorRootNode().ConfigurationList.Any())
        {
          return this.GetAncestorRootNode().ConfigurationList.Max
            (g => { return g.IdDrvConfig; });
        }
      }
      else if (this is DriverGroup)
      {
        int maxGrp = 0;
        foreach (DriverConfiguration devCfg in this.GetAncestorRootNode().ConfigurationList)
        {
          if (devCfg.GroupListFull.Any())
          {
            int g = devCfg.GroupListFull.Max
              (g => { return g.IdDriverGroup; });
            if (maxGrp < g)
              maxGrp = g;
          }
        }
        return maxGrp;
      }
      return 0;
    }
    /// <summary>
    /// Works like GetMaxIndex but is static. Configurations read the parent cast to DriverItem,
    /// groups again scan the whole driver, and trends read only the parent configuration's
    /// TrendList. Variables and other types give 0.
    /// </summary>
    public static int GetMaxSiblingIndex(DriverTreeNode drvNode)
    {
      if (drvNode is DriverConfiguration)
      {
        if (((DriverItem)drvNode.Parent).ConfigurationList.Any())
        {
          return ((DriverItem)drvNode.Parent).ConfigurationList.Max
            (g => { return g.IdDrvConfig; });
        }
      }
      else if (drvNode is DriverGroup)
      {
        int maxGrp = 0;
        foreach (DriverConfiguration devCfg in drvNode.GetAncestorRootNode().ConfigurationList)
        {
          if (devCfg.GroupListFull.Any())
          {
            int g = devCfg.GroupListFull.Max
              (g => { return g.IdDriverGroup; });
            if (maxGrp < g)
              maxGrp = g;
          }
        }
        return maxGrp;
      }
      else if (drvNode is DriverTrend)
      {
        if (((DriverConfiguration)drvNode.Parent).TrendList.Any())
        {
          return ((DriverConfiguration)drvNode.Parent).TrendList.Max
            (y => { return y.IdDrvTrend; });
        }
      }

      return 0;
    }
    #endregion

    #region ++++++++++++++++++++ ANCESTORS ++++++++++++++++++++
    /// <summary>
    /// Climbs Parent recursively until a DriverItem is reached. A node without a parent, or of a
    /// type outside the listed ones, yields null.
    /// </summary>
    public DriverItem GetAncestorRootNode()
    {
      if (this is DriverItem drvItem)
      {
        return drvItem;
      }
      else if (this.Parent != null)
      {
        if (this is DriverConfiguration)
        {
          return this.Parent.GetAncestorRootNode();
        }
        else if (this is DriverGroup)
        {
          return this.Parent.GetAncestorRootNode();
        }
        else if (this is DriverTrend)
        {
          return this.Parent.GetAncestorRootNode();
        }
        else if (this is DriverVar)
        {
          return this.Parent.GetAncestorRootNode();
        }
        else if (this is CalculationFrame)
        {
          return this.Parent.GetAncestorRootNode();
        }
      }
      return null;
    }
    /// <summary>
    /// Climbs the same way but stops at a configuration. A root node is not listed, so it returns
    /// null.
    /// </summary>
    public DriverConfiguration GetAncestorConfigNode()
    {
      if (this is DriverConfiguration devCfg)
      {
        return devCfg;
      }
      else if (this.Parent != null)
      {
        if (this is DriverGroup)
        {
          return this.Parent.GetAncestorConfigNode();
        }
        else if (this is DriverTrend)
        {
          return this.Parent.GetAncestorConfigNode();
        }
        else if (this is DriverVar)
        {
          return this.Parent.GetAncestorConfigNode();
        }
        else if (this is CalculationFrame)
        {
          return this.Parent.GetAncestorConfigNode();
        }
      }
      return null;
    }
    /// <summary>
    /// Only variables and calculation frames climb. Configurations, trends and roots return null.
    /// </summary>
    public DriverGroup GetAncestorGroupNode()
    {
      if (this is DriverGroup)
      {
        return (DriverGroup)this;
      }
      else if (this.Parent != null)
      {
        if (this is DriverVar)
        {
          return this.Parent.GetAncestorGroupNode();
        }
        else if (this is CalculationFrame)
        {
          return this.Parent.GetAncestorGroupNode();
        }
      }
      return null;
    }
    #endregion

    #region ++++++++++++++++++++ DESCENDANT ++++++++++++++++++++
    /// <summary>
    /// The family argument matters only for a configuration: Trend asks for the first trend and
    /// falls back to the first group when there are no trends. When no child exists, the node
    /// returns itself.
    /// </summary>
    public DriverTreeNode GetFirstChild(NodeFamily childFamily = NodeFamily.Unknown)
    {
      if (this is DriverItem drvItem)
      {
        if (drvItem.ConfigurationList.Any())
          return drvItem.ConfigurationList.First();
      }
      else if (this is DriverConfiguration devCfg)
      {
        if (childFamily == NodeFamily.Trend)
        {
          if (devCfg.TrendList.Any())
            return devCfg.TrendList.First();
        }
        if (devCfg.GroupList.Any())
          return devCfg.GroupList.First();
      }
      else if (this is DriverGroup drvGrp)
      {
        if (drvGrp.VarList.Any())
          return drvGrp.VarList.First();
      }

      return this;
    }
    /// <summary>
    /// Picks the next sibling, or the previous one when this is the last, and otherwise falls back
    /// to the parent. In [A,B,C], C gives B and B gives C.
    /// </summary>
    public DriverTreeNode GetNearestNode()
    {
      var parent = this.Parent;

      if (this is DriverConfiguration devCfg)
      {
        var devCfgList = ((DriverItem)parent).ConfigurationList;
        if (devCfgList.Count > 1)
        {
          var idxDev = devCfgList.IndexOf(devCfg);
          // Index 0 is excluded here and for groups and trends, so the first sibling returns the
          // parent even when others exist.
          if (idxDev > 0)
          {
            if ((idxDev + 1) == devCfgList.Count)
            {
              return devCfgList[idxDev - 1];
            }
            return devCfgList[idxDev + 1];
          }
        }
      }
      else if (this is DriverGroup drvGrp)
      {
        var grpList = ((DriverConfiguration)parent).GroupList;
        if (grpList.Count > 1)
        {
          var idxGrp = grpList.IndexOf(drvGrp);
          if (idxGrp > 0)
          {
            if ((idxGrp + 1) == grpList.Count)
            {
              return grpList[idxGrp - 1];
            }
            return grpList[idxGrp + 1];
          }
        }
      }
      else if (this is DriverTrend drvTrn)
      {
        var drvTrnList = ((DriverConfiguration)parent).TrendList;
        if (drvTrnList.Count > 1)
        {
          var varIdx = drvTrnList.IndexOf(drvTrn);
          if (varIdx > 0)
          {
            if ((varIdx + 1) == drvTrnList.Count)
            {
              return drvTrnList[varIdx - 1];
            }
            return drvTrnList[varIdx + 1];
          }
        }
      }
      else if (this is DriverVar drvVar)
      {
        var varList = ((DriverGroup)parent).VarList;
        if (varList.Count > 1)
        {
          // Digital variables look only among the variables that share their Address, so a lone
          // digital variable at an address returns the parent. Other variables use the whole list,
          // where the first one does move to its next sibling.
          if (drvVar.VarFamily == VariableFamilyEnum.Digital)
          {
            // sub-set of registers
            var subSet = varList.Where(v => v.Address == drvVar.Address).ToList();
            if (subSet.Count > 1)
            {
              var subIdx = subSet.IndexOf(drvVar);
              if (subIdx >= 0)
              {
                if ((subIdx + 1) == subSet.Count)
                {
                  return subSet[subIdx - 1];
                }
                return subSet[subIdx + 1];
              }
            }
          }
          else
          {
            var varIdx = varList.IndexOf(drvVar);
            // IndexOf gives -1 when the variable is not in its parent's list, and that case falls
            // through to the parent.
            if (varIdx >= 0)
            {
              if ((varIdx + 1) == varList.Count)
              {
                return varList[varIdx - 1];
              }
              return varList[varIdx + 1];
            }
          }
        }
      }
      return parent;
    }
    #endregion
  }
}
