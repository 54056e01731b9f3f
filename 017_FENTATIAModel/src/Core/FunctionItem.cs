/*
 * Abstract base for the items that belong to a function, with each item kept in a tree of master
 * and slave items. The constructor takes the owning function's UID manager, so an item's
 * identifiers come from the same manager as its function's. Assigning MasterItem registers the
 * item in that master's SlaveItems, and disposing an item disposes every slave in turn. Subclasses
 * supply UpdateErrors and OnUpdateFrom, which UpdateFrom calls when settings are copied between
 * items.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Core
{
  [Serializable]
  public abstract class FunctionItem : AbstractElement, Interfaces.IResettable, IInvolveable, FENTATIA.Model.PredefinedFunctions.IFunctionItem
  {
    #region Ctor

    /// <summary>
    /// The function must be an AbstractElement, or the cast in the base call throws; OwnerFunction
    /// is set with "as", so it is null when the function is not a Function.
    /// </summary>
    protected FunctionItem(Interfaces.IFunction function, int ordinalCounter, string name, bool isInvolved = false,
      OnErrorsBehavior errorBehavior = OnErrorsBehavior.IgnoreError)
      : base(((AbstractElement)function).UidManager)
    {
      SlaveItems = new List<FunctionItem>();
      OwnerFunction = function as Function;
      OrdinalCounter = ordinalCounter;
      OnUserErrors = errorBehavior;
      NameDetails = new FunctionItemName();
      ((FunctionItemName)NameDetails).DefaultName = name;
      IsInvolved = isInvolved;
    }

    #endregion

    #region Public Properties

    private bool _isInvolved;
    public IList<FunctionItem> SlaveItems { get; private set; }
    private FunctionItem _masterItem;

    #endregion

    #region Public methods

    public FunctionItem MasterItem
    {
      get { return _masterItem; }
      set
      {
        if (_masterItem == value)
          return;

        _masterItem = value;

        // The Contains check stops the item from being listed twice when the master already holds
        // it; a null master adds nothing.
        if (_masterItem == null || _masterItem.SlaveItems.Contains(this)) return;

        _masterItem.SlaveItems.Add(this);
      }
    }

    public int OrdinalCounter { get; private set; }

    public Interfaces.IFunction OwnerFunction { get; private set; }

    public bool IsInvolved
    {
      get { return _isInvolved; }
      set
      {
        if (_isInvolved == value)
        {
          return;
        }
        _isInvolved = value;
        // The change notification is raised only on a real change, because the equality check
        // above returns first.
        OnPropertyChanged("IsInvolved");
      }
    }

    protected OnErrorsBehavior OnUserErrors { get; set; }

    public virtual bool IsMandatory { get; internal set; }
    public abstract void UpdateErrors();

    /// <summary>
    /// Takes the settings of another item of the same kind (used when a function is copied).
    /// </summary>
    public void UpdateFrom(FunctionItem fi)
    {
      OnUpdateFrom(fi);
    }

    protected abstract void OnUpdateFrom(FunctionItem fi);

    #endregion

    #region Environment - Interface

    public virtual void Reset()
    {
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Sets the item's own UId and also hands the value to the shared UID manager.
    /// </summary>
    internal void RestoreUid(int restoredUid)
    {
      UId = restoredUid;
      UidManager.RestoreUid(restoredUid);
    }

    protected override void OnDispose()
    {
      // The master link and the owner are dropped before the slaves are disposed; each slave's own
      // OnDispose then disposes its slaves, so a whole subtree goes.
      MasterItem = null;
      OwnerFunction = null;

      foreach (var item in SlaveItems)
      {
        item.Dispose();
      }

    }

    #endregion
  }
}
