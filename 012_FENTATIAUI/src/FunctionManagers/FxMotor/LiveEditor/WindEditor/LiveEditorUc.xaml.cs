/*
 * Window that hosts a live editor and passes the function to edit on to the view model held in its
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.WindEditor
{
	/// <summary>
	/// Interaction logic for LiveEditorUc.xaml
	/// </summary>
	public partial class LiveEditorUc : DXWindow
	{
		public LiveEditorUc()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This is null when DataContext is unset or of another type, so a LiveEditorBaseViewModel
		/// must be assigned before BindFunction is called.
		/// </summary>
		public LiveEditorBaseViewModel ViewModel
		{
			get { return DataContext as LiveEditorBaseViewModel; }
		}

		public void BindFunction(FnBase fun)
		{
			ViewModel.BindFunction(fun);
		}
	}
}
