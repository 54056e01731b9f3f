/*
 * Configuration-load activity that adds no behaviour of its own to BaseActivity and only passes
 * its name on to the base constructor.
 */
using System.Xml.XPath;
using System.Diagnostics;
using System.Xml.Serialization;
using FENTATIA.Localization;
using FENTATIA.Localization.OldKeys;
using FENTATIA.IO;
using System.IO.Compression;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Reactive;

using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Application;

namespace FENTATIA.Model.Tasks.ConfigurationLoad

{
	public class Activity : BaseActivity
	{
        public Activity(string name)
		    : base(name)
		{}
    }
}
