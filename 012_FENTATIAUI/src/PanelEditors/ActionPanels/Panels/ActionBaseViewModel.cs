/*
 * Base view model for concrete action panels: each public operation forwards to a protected hook
 * that derived classes override. The hooks have neutral defaults: empty action text, a null
 * command and an unmodified state. BindOption must run first to hand over the command, part
 * number, owning ActionPanelViewModel and function before the hooks can work with them.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels
{
    public class ActionBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// Reference to the owning view model, set by BindOption, giving derived classes access to
        /// it.
        /// </summary>
        protected ActionPanelViewModel PanelVm;

        protected BaseAction Cmd;

        protected string PartNumber;

        public FnBase Fn;

        public bool DisableUpdate;

        public void BindOption(BaseAction cmd, string pn, ActionPanelViewModel avm, FnBase fun)
        {
            // If any argument is null or pn is empty, the whole call is ignored, leaving earlier
            // bindings in place and skipping OnBind.
            if (cmd == null ||
                string.IsNullOrEmpty(pn) ||
                avm == null ||
                fun == null)
            {
                return;
            }

            Cmd = cmd;
            PartNumber = pn;
            PanelVm = avm;

            Fn = fun;

            // Called only after all four fields are set, so overrides can rely on them.
            OnBind();
        }

        protected virtual void OnBind()
        {
        }

        public void PanelOpen()
        {
            OnPanelOpen();
        }

        protected virtual void OnPanelOpen()
        {
        }

        public void PanelClose()
        {
            OnPanelClose();
        }

        protected void OnPanelClose()
        {
        }

        public string GetActionText()
        {
            return OnGetActionText();
        }

        protected virtual string OnGetActionText()
        {
            return string.Empty;
        }

        public BaseAction SaveAndGetCommand()
        {
            return OnSaveAndGetCommand();
        }

        protected virtual BaseAction OnSaveAndGetCommand()
        {
            return null;
        }

        public void Refresh()
        {
            // Fn is set by a successful BindOption; while it is null, the hook is skipped.
            if (Fn == null)
            {
                return;
            }

            OnRefresh();
        }

        protected virtual void OnRefresh()
        {
        }

        public void Reload()
        {
            OnReload();
        }

        protected virtual void OnReload()
        {
        }

        public void Default()
        {
            OnDefault();
        }

        protected virtual void OnDefault()
        {
        }

        public bool GetModified()
        {
            return OnGetModified();
        }

        protected virtual bool OnGetModified()
        {
            return false;
        }

        public void CopyFrom(ActionPanelViewModel ap)
        {
            // The guard checks the source's panel, not this one: a source that never built a panel
            // is skipped, and overrides receive the source view model.
            if (ap.ActionPanel != null)
            {
                OnCopyFrom(ap);
            }
        }

        protected virtual void OnCopyFrom(ActionPanelViewModel ap)
        {
        }

        public void PasteCommand(BaseAction cmd)
        {
            OnPasteCommand(cmd);
        }

        protected virtual void OnPasteCommand(BaseAction cmd)
        {
        }

        public void RefreshText()
        {
            OnRefreshText();
        }

        protected virtual void OnRefreshText()
        {
        }
    }
}
