/*
 * Provides the base view model for link pages. Each public method only forwards to a protected
 * virtual hook with the same name plus a "0" suffix. By default the void hooks do nothing and the
 * signal queries return a new empty list. Subclasses override only the hooks they need, and
 * callers always go through the public methods.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.LinkPage.FlayoutFilter;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    public class LinkPageVm : BaseViewModel
    {
        protected virtual void OnInit0()
        {
        }

        public void Init()
        {
            OnInit0();
        }

        protected virtual void OnUnbind0()
        {
        }

        public void Unbind()
        {
            OnUnbind0();
        }

        protected virtual void OnUpdateList0()
        {
        }

        public void UpdateList()
        {
            OnUpdateList0();
        }

        protected virtual void OnRefresh0()
        {
        }

        public void Refresh()
        {
            OnRefresh0();
        }

        /// <summary>
        /// forceClean is passed through unchanged; its meaning is left to the overriding page.
        /// </summary>
        protected virtual void OnSave0(bool forceClean = false)
        {
        }

        public void Save(bool forceClean = false)
        {
            OnSave0(forceClean);
        }

        protected virtual void OnUpdateSignalLinked0()
        {
        }

        public void UpdateSignalLinked()
        {
            OnUpdateSignalLinked0();
        }

        protected virtual void OnSetShowLocal0(bool showLocal)
        {
        }

        public void SetShowLocal(bool showLocal)
        {
            OnSetShowLocal0(showLocal);
        }

        protected virtual void OnReloadLimits0()
        {
        }

        public void ReloadLimits()
        {
            OnReloadLimits0();
        }


        /// <summary>
        /// A new list is returned on each call, so callers of the base version always get an empty,
        /// independent collection.
        /// </summary>
        protected virtual IList<LinkPageSignalInfo> OnGetSelectedSignals0()
        {
            return new List<LinkPageSignalInfo>();
        }

        public IList<LinkPageSignalInfo> GetSelectedSignals()
        {
            return OnGetSelectedSignals0();
        }

        protected virtual IList<LinkPageSignalInfo> OnGetAllSignals0()
        {
            return new List<LinkPageSignalInfo>();
        }

        public IList<LinkPageSignalInfo> GetAllSignals()
        {
            return OnGetAllSignals0();
        }

        /// <summary>
        /// The id is forwarded as is to the override, which decides what the changed panel data
        /// affects.
        /// </summary>
        protected virtual void PanelEditorDataChanged0(int id)
        {
        }

        public void PanelEditorDataChanged(int id)
        {
            PanelEditorDataChanged0(id);
        }
    }
}
