/*
 * A user control that lists functions with localized id and name columns. A row button reads a
 * function id from its CommandParameter and opens that function in the edit wizard through
 * WizardHelper. A visibility toggle raises the bubbling ButtonVisibilityClicked routed event, so
 * an ancestor element can react without holding a reference to this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Wizards;
using DevExpress.Xpf.Bars;
using FENTATIA.UI.Common;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPFunctionStateSignalUsed.xaml
    /// </summary>
    public partial class UWPFunctionStateSignalUsed : System.Windows.Controls.UserControl
    {
        public UWPFunctionStateSignalUsed()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            this.colFxID.Header = UILabels.FunctionID.Localize();
            this.colFunctionName.Header = CommonEntries.Name;


        }

        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        public static readonly RoutedEvent ButtonVisibilityClickedEvent = EventManager.RegisterRoutedEvent(
             "ButtonVisibilityClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UWPFunctionStateSignalUsed));

        // Provide CLR accessors for the event
        public event RoutedEventHandler ButtonVisibilityClicked
        {
            add { AddHandler(ButtonVisibilityClickedEvent, value); }
            remove { RemoveHandler(ButtonVisibilityClickedEvent, value); }
        }


        #region Models calls

        /// <summary>
        /// e.Source is used rather than sender, so the actual clicked button is found even when the
        /// handler sits on a container. Convert.ToInt32 gives 0 for a null parameter and throws for
        /// non-numeric text. An id that does not resolve to an IFunction does nothing.
        /// </summary>
        private void btnFunction_Click(object sender, RoutedEventArgs e)
        {
            Button btn = e.Source as Button;
            if (btn != null)
            {
                int id = Convert.ToInt32(btn.CommandParameter);
                IFunction function = FENTATIA.Model.Installation.Installation.GetInstance().GetInstalled(id) as IFunction;
                if (function != null)
                {
                    WizardHelper.EditElement(function);
                }
            }   
        }



        /// <summary>
        /// The event args carry only the event identity with this control as source, so a handler
        /// has to read any toggle state itself.
        /// </summary>
        private void btnVisibility_Checked(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(UWPFunctionStateSignalUsed.ButtonVisibilityClickedEvent);
            RaiseEvent(newEventArgs);
        }

        #endregion
    }
}
