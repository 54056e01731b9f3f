/*
 * Wraps one action of a function for the editor UI and creates a concrete action panel for it only
 * when first needed, through ActionPanelHelper.GetActionPanel. Until that panel exists, saving,
 * refreshing and text queries fall back to the stored command and the function's own action text.
 * Once it exists, each of these operations is forwarded to the panel's view model. PanelCmdExecute
 * toggles the panel's visibility, closing the panel before hiding it and, when LoadOnOpen is set,
 * pasting the function's current comparator settings into it before opening.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels
{
    public class ActionPanelViewModel : BaseViewModel
    {
        #region property

        /// <summary>
        /// Built with this view model as its argument, so the command holds a reference back to the
        /// instance it acts on.
        /// </summary>
        private ActionPanelCommand _panelCmd;

        public ActionPanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value))
                {
                    return;
                }

                _panelCmd = value;
                OnPropertyChanged();
            }
        }

        private ImageSource _arrow;

        public ImageSource Arrow
        {
            get => _arrow;
            set
            {
                if (Equals(_arrow, value))
                {
                    return;
                }

                _arrow = value;
                OnPropertyChanged();
            }
        }

        private bool _loadOnOpen;

        /// <summary>
        /// Protected and set only in the constructor here; when true, PanelCmdExecute seeds the
        /// panel from the function's comparator each time it opens.
        /// </summary>
        protected bool LoadOnOpen
        {
            get => _loadOnOpen;
            set
            {
                if (_loadOnOpen == value)
                {
                    return;
                }

                _loadOnOpen = value;
                OnPropertyChanged();
            }
        }

        private BaseAction _cmd;

        public BaseAction Cmd
        {
            get => _cmd;
            set
            {
                if (Equals(_cmd, value))
                {
                    return;
                }

                _cmd = value;
                OnPropertyChanged();
            }
        }

        private FnBase _fun;

        public FnBase Fun
        {
            get => _fun;
            set
            {
                if (Equals(_fun, value))
                {
                    return;
                }

                _fun = value;

                OnPropertyChanged();
            }
        }

        private string _partNumber;

        public string PartNumber
        {
            get => _partNumber;
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a new value and
                // raises notification.
                if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                _partNumber = value;

                OnPropertyChanged();
            }
        }

        private string _actionTxt;

        public string ActionTxt
        {
            get => _actionTxt;
            set
            {
                if (string.Equals(_actionTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                _actionTxt = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null until first needed; CreatePanel and PanelCmdExecute create it, and the methods
        /// below check it to choose between delegating to the panel and falling back on Cmd and
        /// Fun.
        /// </summary>
        private IActionPanel _actionPanel;

        public IActionPanel ActionPanel
        {
            get => _actionPanel;
            set
            {
                if (Equals(_actionPanel, value))
                {
                    return;
                }

                _actionPanel = value;
                OnPropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// The panel is not built here, so a view model that is never opened, defaulted, copied or
        /// pasted into stays without one.
        /// </summary>
        public ActionPanelViewModel(BaseAction cmd, string pn, FnBase fun = null, bool loadOnOpen = false)
        {
            PanelCmd = new ActionPanelCommand(this);
            Arrow = ResourceLoader.Images.ImageCache.SvgToImage(
                "Command/CommandMenu.svg", 20, 20);
            Cmd = cmd;
            Fun = fun;
            PartNumber = pn;

            if (Fun != null)
            {
                // Without a function the summary stays null, so IsActionEmty reports the action
                // as empty.
                ActionTxt = Fun.GetActionText(Cmd);
            }

            LoadOnOpen = loadOnOpen;
        }

        public void PanelCmdExecute()
        {
            if (ActionPanel == null)
            {
                ActionPanel = ActionPanelHelper.GetActionPanel(Cmd, PartNumber, this, Fun);
            }

            // When the helper yields no panel, the flag is forced to false and nothing else runs.
            if (ActionPanel == null)
            {
                ShowPanel = false;
                return;
            }

            // Close is sent only when the panel is visible, that is, on the click that is about to
            // hide it.
            if (ShowPanel)
            {
                ActionPanel.Vm.PanelClose();
            }

            ShowPanel = !ShowPanel;

            if (ShowPanel)
            {
                // Runs on every opening, not only the first, so the panel is re-seeded from the
                // function's current comparator values each time.
                if (LoadOnOpen)
                {
                    // Null when the function is not a comparator, in which case the panel opens
                    // without pasting anything.
                    var comparator = Fun.RawFunction.GetAsPredefinedTypedFunction<FnComparator>();

                    if (comparator != null)
                    {
                        // Thresholds and hysteresis percentages become strings with the invariant
                        // culture, so a value of 2.5 becomes "2.5" rather than "2,5" under a
                        // comma-decimal locale.
                        var action = new ActionComparator
                        {
                            Mode = comparator.Action.Mode.CurrentValue,
                            RefHigh = comparator.Action.RefHigh.CurrentValue.ToString(CultureInfo.InvariantCulture),
                            RefHighHysPer = comparator.Action.RefHighHysPer.CurrentValue
                                .ToString(CultureInfo.InvariantCulture),
                            RefLow = comparator.Action.RefLow.CurrentValue.ToString(CultureInfo.InvariantCulture),
                            RefLowHysPer = comparator.Action.RefLowHysPer.CurrentValue
                                .ToString(CultureInfo.InvariantCulture),
                            DelayOn = comparator.Action.DelayOn.CurrentValue,
                            DelayOff = comparator.Action.DelayOff.CurrentValue
                        };
                        ActionPanel.Vm.PasteCommand(action);
                    }
                }

                ActionPanel.Vm.PanelOpen();
            }
        }
        #region show panel

        private bool _showPanel;

        public bool ShowPanel
        {
            get => _showPanel;
            set
            {
                if (_showPanel != value)
                {
                    _showPanel = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion
        #region function

        /// <summary>
        /// With a panel, returns what its view model saves and produces; without one, the original
        /// Cmd is returned unchanged.
        /// </summary>
        public BaseAction SaveAndGetCommand()
        {
            if (ActionPanel != null)
            {
                return ActionPanel.Vm.SaveAndGetCommand();
            }

            return Cmd;
        }

        public void Refresh()
        {
            // Without a panel, only the summary text is recomputed from Fun and Cmd.
            if (ActionPanel == null)
            {
                RefreshText();
                return;
            }

            ActionPanel.Vm.Refresh();
        }

        public void Reload()
        {
            // Does nothing when no panel has been created.
            ActionPanel?.Vm.Reload();
        }

        public void Default()
        {
            // The panel is created first so that defaults apply even if it was never opened; if
            // creation yields null, the call does nothing.
            CreatePanel();
            ActionPanel?.Vm.Default();
        }

        public bool GetModified()
        {
            // A panel that was never created reports unmodified.
            return ActionPanel != null && ActionPanel.Vm.GetModified();
        }

        public void CopyFrom(ActionPanelViewModel ap)
        {
            // Builds this panel if needed, copies from ap, then refreshes the text so the summary
            // reflects the copied settings.
            CreatePanel();

            if (ActionPanel != null)
            {
                ActionPanel.Vm.CopyFrom(ap);
                ActionPanel.Vm.RefreshText();
            }
        }

        public void PasteCommand(BaseAction cmd)
        {
            CreatePanel();

            if (ActionPanel != null)
            {
                ActionPanel.Vm.PasteCommand(cmd);
            }
        }

        public bool IsActionEmty()
        {
            // The text is recomputed first so that the check does not rely on a stale summary;
            // null and empty text both count as empty.
            RefreshText();
            return string.IsNullOrEmpty(ActionTxt);
        }

        public void RefreshText()
        {
            if (ActionPanel == null)
            {
                // Fun may be null, in which case ActionTxt becomes null.
                ActionTxt = Fun?.GetActionText(Cmd);
                return;
            }

            // With a panel present, updating the summary is left to the panel's view model.
            ActionPanel.Vm.RefreshText();
        }

        public void CreatePanel()
        {
            // Repeated calls keep an existing panel, and a null result leaves ActionPanel null so
            // that a later call tries again.
            if (ActionPanel == null)
            {
                ActionPanel = ActionPanelHelper.GetActionPanel(Cmd, PartNumber, this, Fun);
            }
        }

        #endregion
    }
}
