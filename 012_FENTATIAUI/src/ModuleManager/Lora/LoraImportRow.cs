/*
 * Represents one row of the LoRa import grid, either a device or one of its variables, and holds
 * the state of the row's add/update command button. The device constructor keys the row by DevEUI.
 * The variable constructor keys it by DevEUI plus "." plus the variable name and stores the
 * device's DevEUI as RowParKey, so each variable row points to its device row. Every property
 * setter stores the value and raises a change notification only when the value differs. UpdateCmd
 * is called by the import view model and sets Exist and the command image, tooltip, enabled flag
 * and visibility together.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.ProjectItems;

namespace FENTATIA.UI.ModuleManager.Lora
{
    public class LoraImportRow : BaseViewModel
    {
        #region contructors and destructors

        /// <summary>
        /// Device-row constructor. Variable stays null, RowParKey stays null, and Label and
        /// Sampling keep their defaults. The view model tells device rows from variable rows by
        /// checking whether Device is non-null.
        /// </summary>
        public LoraImportRow(LoraDevice dev, LoraImportViewModel vm)
        {
            _vm = vm;
            RowKey = dev.DevEUI;
            Device = dev;
            this.DevEUI = dev.DevEUI;
            this.Name = dev.Name;
        }

        /// <summary>
        /// Variable-row constructor. Device and DevEUI stay null, so the view model's Device !=
        /// null filters skip these rows. For a device with DevEUI 0011 and a variable named Temp,
        /// RowKey becomes "0011.Temp" and RowParKey becomes "0011".
        /// </summary>
        public LoraImportRow(LoraVariable sig, LoraDevice dev, LoraImportViewModel vm)
        {
            _vm = vm;
            RowParKey = dev.DevEUI;
            RowKey = dev.DevEUI + "." + sig.Name;
            Variable = sig;
            this.Name = sig.Name;
            this.Label = sig.Label;
            this.Sampling = sig.Sampling;
        }

        #endregion

        #region private variables

        /// <summary>
        /// The owning import view model. It is public and is not read inside this class.
        /// </summary>
        public LoraImportViewModel _vm;
        private LoraDevice device;
        private LoraVariable variable;
        private string rowKey;
        private string rowParKey;
        private string devEUI;
        private string name;
        private string label;
        private SamplingTypeEnum sampling;
        private bool exist;
        private ImageSource cmdImage;
        private string cmdTooltip;
        private bool cmdEnable;
        /// <summary>
        /// Starts collapsed, so the command button stays hidden until UpdateCmd makes it visible.
        /// Rows never passed to UpdateCmd keep it hidden.
        /// </summary>
        private Visibility cmdVisibility = Visibility.Collapsed;
        #endregion

        #region public properties

        public LoraDevice Device
        {
            get => device;
            // The setter is internal, so code outside this assembly can read the device but not
            // replace it.
            internal set
            {
                if (Equals(device, value))
                {
                    return;
                }

                device = value;
                this.OnPropertyChanged(nameof(Device));
            }
        }

        public LoraVariable Variable
        {
            get => variable;
            internal set
            {
                if (Equals(variable, value))
                {
                    return;
                }

                variable = value;
                this.OnPropertyChanged(nameof(Variable));
            }
        }

        public string RowKey
        {
            get => this.rowKey;
            set
            {
                // Ordinal comparison, so keys that differ only in case count as different and
                // raise a notification.
                if (string.Equals(rowKey, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.rowKey = value;
                this.OnPropertyChanged(nameof(RowKey));
            }
        }

        public string RowParKey
        {
            get => this.rowParKey;
            set
            {
                if (string.Equals(rowParKey, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.rowParKey = value;
                this.OnPropertyChanged(nameof(RowParKey));
            }
        }

        public string DevEUI
        {
            get => this.devEUI;
            set
            {
                if (string.Equals(devEUI, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.devEUI = value;
                this.OnPropertyChanged(nameof(DevEUI));
            }
        }

        public string Name
        {
            get => this.name;
            set
            {
                if (string.Equals(name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged(nameof(Name));
            }
        }

        public string Label
        {
            get => this.label;
            set
            {
                if (string.Equals(label, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.label = value;
                this.OnPropertyChanged(nameof(Label));
            }
        }

        public SamplingTypeEnum Sampling
        {
            get => this.sampling;
            set
            {
                if (sampling == value)
                {
                    return;
                }

                this.sampling = value;
                this.OnPropertyChanged(nameof(Sampling));
            }
        }

        /// <summary>
        /// Set by UpdateCmd from the configuration lookup. The view model uses it to choose between
        /// updating an existing module and adding a new one.
        /// </summary>
        public bool Exist
        {
            get => this.exist;
            set
            {
                if (exist == value)
                {
                    return;
                }

                this.exist = value;
                this.OnPropertyChanged(nameof(Exist));
            }
        }

        public ImageSource CmdImage
        {
            get => this.cmdImage;
            set
            {
                if (Equals(cmdImage, value))
                {
                    return;
                }

                this.cmdImage = value;
                this.OnPropertyChanged(nameof(CmdImage));
            }
        }

        public string CmdTooltip
        {
            get => this.cmdTooltip;
            set
            {
                if (string.Equals(cmdTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.cmdTooltip = value;
                this.OnPropertyChanged(nameof(CmdTooltip));
            }
        }

        public bool CmdEnable
        {
            get => this.cmdEnable;
            set
            {
                if (cmdEnable == value)
                {
                    return;
                }

                this.cmdEnable = value;
                this.OnPropertyChanged(nameof(CmdEnable));
            }
        }

        public Visibility CmdVisibility
        {
            get => this.cmdVisibility;
            set
            {
                if (cmdVisibility == value)
                {
                    return;
                }

                this.cmdVisibility = value;
                this.OnPropertyChanged(nameof(CmdVisibility));
            }
        }

        /// <summary>
        /// Sets the command button of one row to one of three states. A row not in the
        /// configuration gets an Add icon and an enabled button. A row in the configuration with
        /// differences gets a left arrow, a tooltip listing the differences and an enabled button.
        /// A row in the configuration with no differences gets a right arrow and a disabled button.
        /// In every state the button ends visible. A null row returns without changes, and mmvm is
        /// read only when exist is true.
        /// </summary>
        public static void UpdateCmd(bool exist, LoraImportRow row, ModuleManagerViewModel mmvm)
        {
            if (row == null) { return; }

            if (exist)
            {
                row.Exist = true;

                // The helper compares the row's device with the project items and returns a
                // sequence of strings. Any item means the configured module is shown as out of
                // date.
                var changes = LoraHelper.GetIsNotChanged(row.Device, mmvm.ProjectItems);
                if (changes.Any())
                {
                    row.CmdImage = ObjectTypeManager.Instance.LoadImage(@"Command/ArrowLeft.svg");
                    // Each difference is appended on its own line after this heading. With
                    // differences "A" and "B", the tooltip reads the heading, then A, then B, on
                    // three lines.
                    string text = "Module in configuration is not updated:";
                    foreach (string s in changes)
                    {
                        if (!string.IsNullOrEmpty(text))
                            text += Environment.NewLine;
                        text += s;
                    }
                    row.CmdTooltip = text;
                    row.CmdEnable = true;
                }
                else
                {
                    row.CmdImage = ObjectTypeManager.Instance.LoadImage(@"Command/ArrowRight.svg");
                    row.CmdTooltip = "Module in configuration is updated";
                    row.CmdEnable = false;
                }
            }
            else
            {
                row.Exist = false;
                row.CmdImage = ObjectTypeManager.Instance.LoadImage(@"Command/Add.svg");
                row.CmdTooltip = "Add module to configuration";
                row.CmdEnable = true;
            }
            row.CmdVisibility = Visibility.Visible;
        }

        #endregion
    }
}
