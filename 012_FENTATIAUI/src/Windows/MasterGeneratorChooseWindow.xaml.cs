/*
 * Dialog that lists bus and network master types as grid rows and records which one the user
 * picks. The constructor builds the SubmasterDataList collection, fills it through
 * InitNetworksTypeRow, binds it to the grid and then localizes the title and buttons. Row focus
 * changes update SelectedElement. The OK button and a double-click close the window and keep that
 * value. Cancel clears it first, so null after closing means no choice.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Input;
using static FENTATIA.Localization.Keys.Application;
using static FENTATIA.Localization.Keys.Modbus.Actions.Add;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows
{
    using System.Collections.ObjectModel;
    using System.Windows.Controls;

    /// <summary>
    /// Logique d'interaction pour MasterGeneratorChooseWindow.xaml
    /// </summary>
    public partial class MasterGeneratorChooseWindow : DXWindow
    {
        public MasterGeneratorChooseWindow()
        {
            InitializeComponent();
            // The collection must exist before InitNetworksTypeRow, which adds to it directly.
            SubmasterDataList = new ObservableCollection<SubmasterData>();
            InitNetworksTypeRow();
            gridCtrlNetworks.ItemsSource=SubmasterDataList;
            LocalizeComponent();
        }

        /// <summary>
        /// Calls GetInstance on each access. Both filters in InitNetworksTypeRow read the
        /// installation through it.
        /// </summary>
        internal Installation Installation => Installation.GetInstance();

        private void LocalizeComponent()
        {
            WindowChoseNetwork.Title = UILabels.ChooseNetworksAndBus.Localize();
            btnCancel.Content=CommonEntries.Button.Cancel;
            btnConfirm.Content=CommonEntries.Button.Ok;
        }

        /// <summary>
        /// Set only by the focused-row handler and cleared by Cancel. It stays null if the window
        /// closes before any focus change has been reported.
        /// </summary>
        public SubmasterData SelectedElement { get; set; }
        private ObservableCollection<SubmasterData> SubmasterDataList { get; set; }

        /// <summary>
        /// Rows are added in display order. Five are unconditional. Compatibility mode adds one
        /// more, and any tool type other than M2tq adds three. For example, with compatibility mode
        /// off on an M2tq tool the grid shows five rows, with the TCP DCT row last.
        /// </summary>
        private void InitNetworksTypeRow()
        {
            SubmasterData submaster1 = new SubmasterData()
            {
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png",
                PartNumberString = "SH2MCG24",
                PartNumber = "SH2MCG24",
                NetworkType = "Network_1".LocalizeNetwork()
            };
            SubmasterDataList.Add(submaster1);


            SubmasterData submaster2 = new SubmasterData()
            {
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png",
                PartNumberString = "SH2DUG24",
                PartNumber = "SH2DUG24",
                NetworkType = "NetworkSimple_1".LocalizeNetwork()
            };
            // This row is built in every case but added only when the installation document
            // enables compatibility mode.
            if (Installation.Document.EnableCompatibilityMode) SubmasterDataList.Add(submaster2);

            SubmasterData submaster3 = new SubmasterData()
            {
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png",
                PartNumberString = "SH2WBU230",
                PartNumber = "SH2WBU230",
                NetworkType = "NetworkWireless_1".LocalizeNetwork()
            };
            SubmasterDataList.Add(submaster3);

            SubmasterData submaster3bis = new SubmasterData()
            {
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png",
                PartNumberString = "SH2WBU230N",
                PartNumber = "SH2WBU230N",
                NetworkType = "NetworkWireless_1".LocalizeNetwork()
            };
            SubmasterDataList.Add(submaster3bis);

            SubmasterData submaster4 = new SubmasterData()
            {
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png",
                PartNumberString = "SBP2MCG324",
                PartNumber = "SBP2MCG324",
                NetworkType = "Network_1".LocalizeNetwork()
            };
            SubmasterDataList.Add(submaster4);

            // The two serial-port rows and the standard TCP master row are skipped for the M2tq
            // tool type.
            if(Installation.CurrentToolVersion.ToolType!= ToolVersionType.M2tq)
            {
                // Here PartNumberString comes from a key cast to string, while PartNumber stays a
                // fixed code.
                SubmasterData submaster5 = new SubmasterData()
                {
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/RS485-32x32.png",
                    PartNumberString = (string)Serial.Port1,
                    PartNumber = "RS485COM1MASTER",
                    NetworkType = "COM_1".LocalizeNetwork()
                };
                SubmasterDataList.Add(submaster5);

                SubmasterData submaster6 = new SubmasterData()
                {
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/RS485-32x32.png",
                    PartNumberString = (string)Serial.Port2,
                    PartNumber = "RS485COM2MASTER",
                    NetworkType = "COM_2".LocalizeNetwork()
                };
                SubmasterDataList.Add(submaster6);

                SubmasterData submaster8 = new SubmasterData()
                {
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergeneratortcpip.png",
                    PartNumberString = (string)TcpIp.Master.Standard,
                    PartNumber = "TCPIPMASTER",
                    NetworkType = "TCPIP".LocalizeNetwork()
                };
                SubmasterDataList.Add(submaster8);
            }
            // Added after the conditional block, so it is present for every tool type.
            SubmasterData submaster7 = new SubmasterData()
            {
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/mastergeneratortcp-32x32.png",
                PartNumberString = (string)TcpIp.Master.Dct,
                PartNumber = "TCPIPMASTERDCT",
                NetworkType = "TCPIP".LocalizeNetwork()
            };
            SubmasterDataList.Add(submaster7);            
        }

        /// <summary>
        /// Closes without touching SelectedElement, so the last focused row becomes the result.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            SelectedElement=null;
            Close();
        }

        private void viewNetworks_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // The cast yields null if the focused row is not a SubmasterData.
            SelectedElement = gridCtrlNetworks.GetFocusedRow() as SubmasterData;
        }

        /// <summary>
        /// Behaves like OK: the window closes and the current SelectedElement is kept.
        /// </summary>
        private void gridCtrlNetworks_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
