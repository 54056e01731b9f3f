/*
 * Hosts three label and spin editor pairs, RangeOne, RangeTwo and RangeTree, in a grid whose
 * layout and data are set by the caller. SetupComponent places the pairs either stacked in three
 * rows or side by side in one row and shows or hides the third pair. BindOptions gives each pair
 * its own data object and UnBindOptions clears them again. HideSetpointRanges shows or hides only
 * the first two pairs.
 */
namespace FENTATIA.UI.Controls
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using FENTATIA.Model.Installation;

    #endregion

    public partial class FENTATIATreeCelsiusFahrenheitControl : UserControl
    {
        #region Constructor

        public FENTATIATreeCelsiusFahrenheitControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Internal Properties

        internal Installation Installation => Installation.GetInstance();

        #endregion

        #region Public Methods

        /// <summary>
        /// With setTreeRows true each pair takes its own row, label in column 0 and editor in
        /// column 1; with false all share row 0, using columns 0 to 5 in order. The collapse flag
        /// affects only the third pair.
        /// </summary>
        public void SetupComponent(bool setTreeRows, bool collapseAndDisableElementTree = false)
        {
            if (setTreeRows)
            {
                Grid.SetRow(lblRangeOne, 0);
                Grid.SetColumn(lblRangeOne, 0);
                Grid.SetRow(spinRangeOne, 0);
                Grid.SetColumn(spinRangeOne, 1);

                Grid.SetRow(lblRangeTwo, 1);
                Grid.SetColumn(lblRangeTwo, 0);
                Grid.SetRow(spinRangeTwo, 1);
                Grid.SetColumn(spinRangeTwo, 1);

                Grid.SetRow(lblRangeTree, 2);
                Grid.SetColumn(lblRangeTree, 0);
                Grid.SetRow(spinRangeTree, 2);
                Grid.SetColumn(spinRangeTree, 1);
            }
            else
            {
                Grid.SetRow(lblRangeOne, 0);
                Grid.SetColumn(lblRangeOne, 0);
                Grid.SetRow(spinRangeOne, 0);
                Grid.SetColumn(spinRangeOne, 1);

                Grid.SetRow(lblRangeTwo, 0);
                Grid.SetColumn(lblRangeTwo, 2);
                Grid.SetRow(spinRangeTwo, 0);
                Grid.SetColumn(spinRangeTwo, 3);

                Grid.SetRow(lblRangeTree, 0);
                Grid.SetColumn(lblRangeTree, 4);
                Grid.SetRow(spinRangeTree, 0);
                Grid.SetColumn(spinRangeTree, 5);
            }

            // Disabling as well as collapsing keeps the hidden editor from taking input.
            if (collapseAndDisableElementTree)
            {
                spinRangeTree.IsEnabled = lblRangeTree.IsEnabled = false;
                spinRangeTree.Visibility = lblRangeTree.Visibility = Visibility.Collapsed;
            }
            else
            {
                spinRangeTree.IsEnabled = lblRangeTree.IsEnabled = true;
                spinRangeTree.Visibility = lblRangeTree.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Label and editor of a pair share one DataContext, so their bindings read the same
        /// object: min for the first pair, max for the second, setpoint for the third.
        /// </summary>
        public void BindOptions(object elementRangeMin, object elementRangeMax, object elementSetpoint)
        {
            lblRangeOne.DataContext = elementRangeMin;
            spinRangeOne.DataContext = elementRangeMin;

            lblRangeTwo.DataContext = elementRangeMax;
            spinRangeTwo.DataContext = elementRangeMax;

            lblRangeTree.DataContext = elementSetpoint;
            spinRangeTree.DataContext = elementSetpoint;
        }

        /// <summary>
        /// The third pair is left as SetupComponent last set it.
        /// </summary>
        public void HideSetpointRanges(bool hideSetpointsRanges)
        {
            lblRangeOne.Visibility = hideSetpointsRanges ? Visibility.Collapsed : Visibility.Visible;
            spinRangeOne.Visibility = hideSetpointsRanges ? Visibility.Collapsed : Visibility.Visible;

            lblRangeTwo.Visibility = hideSetpointsRanges ? Visibility.Collapsed : Visibility.Visible;
            spinRangeTwo.Visibility = hideSetpointsRanges ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// A local null DataContext also stops the controls inheriting the parent's context, so
        /// their bindings resolve against nothing.
        /// </summary>
        public void UnBindOptions()
        {
            lblRangeOne.DataContext = null;
            spinRangeOne.DataContext = null;

            lblRangeTwo.DataContext = null;
            spinRangeTwo.DataContext = null;

            lblRangeTree.DataContext = null;
            spinRangeTree.DataContext = null;
        }

        #endregion
    }
}
