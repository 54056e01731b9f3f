using System;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// A function item that only carries a text shown to the user about the function (for
    /// example what a scenery or an override does).
    /// </summary>
    [Serializable]
    public class FunctionItemInfo : FunctionItemValued
    {
        private string _info;

        public FunctionItemInfo(Interfaces.IFunction fun, int ordinalCounter, string name, string info = null)
            : base(fun, ordinalCounter, name)
        {
            _info = info;
        }

        public string Info
        {
            get { return _info; }
            set
            {
                if (_info == value)
                    return;
                _info = value;
                OnPropertyChanged(nameof(Info));
            }
        }

        public override void UpdateErrors()
        {
        }
    }
}
