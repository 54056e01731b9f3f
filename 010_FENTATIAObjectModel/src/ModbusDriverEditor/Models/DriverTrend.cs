/*
 * Models a trend under a configuration, holding its trend variables, and copies it with a fresh id
 * and remapped references. GetCopy picks the new id from the driver-wide and sibling maxima. It
 * then copies each variable, renumbers it and, when the target configuration differs, remaps the
 * variable's group by position.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
  public class DriverTrend : DriverTreeNode
  {
    public bool Enable { get; set; } = true;

    /// <summary>
    /// The constructor sets this to an empty list. GetCopy replaces it only when the source list is
    /// not null.
    /// </summary>
    public List<DriverTrendVariables> VarList;

    #region ++++++++++++++++++++ PUBLIC METHODS ++++++++++++++++++++
    public DriverTrend()
    {
      this.VarList = new List<DriverTrendVariables>();
    }
    public long IdDriver { get; set; }
    public int IdDriverConfig { get; set; }
    public int IdDrvTrend { get; set; }
    public string Name { get; set; }
    public string Notes { get; set; }
    public DriverTrend GetCopy(
      DriverConfiguration newParent = null,
      DriverConfiguration oldParent = null)
    {
      DriverConfiguration devCfg;
      long idDriver;
      int idDriverConfig;
      int trnIdx = 1;
      if (newParent != null)
      {
        devCfg = newParent;
        idDriver = newParent.IdDriver;
        idDriverConfig = newParent.IdDrvConfig;
        // The new id is one more than the larger of the driver-wide maximum and the sibling
        // maximum: a root maximum of 4 and a sibling maximum of 6 give 7.
        trnIdx = 1 + newParent.GetAncestorRootNode().GetMaxIdDrvTrend();
        if (newParent.TrendList.Any())
        {
          trnIdx = System.Math.Max(1 + DriverTreeNode.GetMaxSiblingIndex(newParent.TrendList[0]), trnIdx);
        }
      }
      else
      {
        // Without a new parent, the copy stays under this trend's parent configuration and keeps
        // its driver and configuration ids.
        devCfg = (DriverConfiguration)this.Parent;
        idDriver = this.IdDriver;
        idDriverConfig = this.IdDriverConfig;
        trnIdx = 1 + this.GetAncestorRootNode().GetMaxIdDrvTrend();
        trnIdx = System.Math.Max(1 + DriverTreeNode.GetMaxSiblingIndex(this), trnIdx);
      }
      DriverTrend newDev = new DriverTrend
      {
        Parent = devCfg,

        IdDriver = idDriver,
        IdDriverConfig = idDriverConfig,
        IdDrvTrend = trnIdx,

        Name = this.Name,
        Enable = this.Enable,
        Notes = this.Notes
      };

      if (this.VarList != null)
      {
        newDev.VarList = new List<DriverTrendVariables>();
        foreach (DriverTrendVariables trnVar in this.VarList)
        {
          DriverTrendVariables trnVarCpy = trnVar.GetCopy();
          trnVarCpy.IdDriver = idDriver;
          trnVarCpy.IdDrvTrend = trnIdx;

          // evaluates if conversion group idx different, getting the index 
          // of the group node
          if ((newParent != null) &&
            newParent != oldParent &&
            oldParent != null &&
            oldParent.GroupList != null &&
            oldParent.GroupList.Any() &&
            newParent.GroupList != null)
          {
            // Groups are matched by position, not by id. Old groups [10,12,15] and a variable on
            // 12 give index 1, and new groups [20,21] turn that into 21. If no group matches or
            // the index is past the end of the new list, the old id stays. Two old groups with the
            // same id make SingleOrDefault throw.
            DriverGroup tmpgrp = oldParent.GroupList.
              SingleOrDefault(g => { return g.IdDriverGroup == trnVarCpy.IdDrvGroup; });

            if (tmpgrp != null)
            {
              int grpIdx = oldParent.GroupList.IndexOf(tmpgrp);
              if (grpIdx >= 0)
              {
                DriverGroup drvGrp = newParent.GroupList.
                  ElementAtOrDefault(grpIdx);
                if (drvGrp != null)
                {
                  trnVarCpy.IdDrvGroup = drvGrp.IdDriverGroup;
                }
              }
            }
          }


          newDev.VarList.Add(trnVarCpy);
        }
      }
      return newDev;
    }
    #endregion
  }
}
