using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.FlayoutFilter;

public class FlayoutFilterUc : UserControl, IComponentConnector
{
	private bool _contentLoaded;

	public FlayoutFilterUc()
	{
		InitializeComponent();
	}

	[GeneratedCode("PresentationBuildTasks", "10.0.11.0")]
	[DebuggerNonUserCode]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			Uri resourceLocator = new Uri("/FENTATIA.UI;component/functionmanagers/fxsmartcalendar/calendareditor/flayoutfilter/flayoutfilteruc.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.11.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		_contentLoaded = true;
	}
}
