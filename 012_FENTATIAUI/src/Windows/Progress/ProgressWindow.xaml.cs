using DevExpress.Xpf.Core;
using System;
using System.Windows;

namespace FENTATIA.UI.Windows.Progress
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : DXWindow
    {
        public ProgressWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Déclenche le rafraichissement de la barre de progression.
        /// </summary>
        /// <param name="p"></param>
        public void SetPercentage(double p)
        {
            // DoEvents pumps pending messages so the bar can repaint while the caller keeps the UI
            // thread busy. The XAML range is 0 to 100, so p is a percentage.
            System.Windows.Forms.Application.DoEvents();
            this.Percentage.Value = p;
        }

        public void SetHeader(string lbl)
        {
            this.Header.Content = lbl;
        }
    }
}
