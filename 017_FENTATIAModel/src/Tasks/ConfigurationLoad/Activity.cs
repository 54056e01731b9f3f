using System.Xml.XPath;
using System.Diagnostics;
using System.Xml.Serialization;
using FENTATIA.XBuild;
using FENTATIA.XBuild.Attributes;
using FENTATIA.DataAccess.Xml;
using FENTATIA.Core.Extensions;
using FENTATIA.Core.Logger;
using FENTATIA.ObjectModel.Interface.IO;
using Dispatcher.Library.Utilities;
using FENTATIA.Localization;
using FENTATIA.Localization.OldKeys;
using FENTATIA.Core.Helpers;
using FENTATIA.Core;
using FENTATIA.Core.Remote;
using FENTATIA.Core.Session;
using FENTATIA.IO;
using FENTATIA.IO.Serialisation;
using FENTATIA.Core.Security;
using FENTATIA.Core.SourceControl;
using System.IO.Compression;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Reactive;

using FENTATIA.Localization.Keys;
using FENTATIA.Localization.Keys.Application;
using FENTATIA.Localization.Keys.Application.UserMessages;
using FENTATIA.Localization.OldKeys.Task.LoadFile;

namespace FENTATIA.Model.Tasks.ConfigurationLoad

{
	/// <summary>
	/// Concrete activity created by CreateActivity for the switch task; it adds nothing to
	/// BaseActivity, and name is passed straight to the base constructor, which SwitchToActivity
	/// matches against ACT_Loading and ACT_UpdateView.
	/// </summary>
	public class Activity : BaseActivity
	{
        public Activity(string name)
		    : base(name)
		{}
    }
}
