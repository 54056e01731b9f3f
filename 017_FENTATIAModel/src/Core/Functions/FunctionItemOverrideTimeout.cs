/*
 * Holds one integer timeout for a valued function item. The first value assigned becomes its
 * default, and Reset restores that default after the base reset, notifying only if the value
 * changes.
 */
using System;

using FENTATIA.Model;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Functions
{
	[Serializable]
	public class FunctionItemOverrideTimeout : FunctionItemValued
	{
		private int _timeout;
		private int? _default_timeout;

		public FunctionItemOverrideTimeout(Interfaces.IFunction fun, int ordinalCounter, string name) :
			base(fun, ordinalCounter,name)
		{

		}

		public override void UpdateErrors()
		{
		}

		public int Timeout
		{
			get { return _timeout; }
			set
			{
				if (_default_timeout == null)
				{
					_default_timeout = value;
				}

				if (_timeout != value)
				{
					_timeout = value;
					OnPropertyChanged("Timeout");
				}
			}
		}

		override public void Reset()
		{
			base.Reset();
			// This is skipped when Timeout was never assigned, so the current value stays as it
			// is.
			if (_default_timeout != null)
				Timeout = (int)_default_timeout;
		}
	}
}
