/*
 * A discovered module that belongs to a discovered submaster, adding family, subfamily and a list
 * of candidate installation modules to the base. Its network and OwnerId come from that submaster,
 * which calls NotifySubMasterUpdate when its own binding changes. Binding or unbinding the module
 * empties its candidate list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    public class DiscoveredModule : Discovered
    {
        private int _family;
        private int _subFamily;
        private DiscoveredSubmaster _subMaster;

        public int Family
        {
            get { return _family; }
            set
            {
                if (_family != value)
                {
                    _family = value;
                    OnPropertyChanged(nameof(Family));
                }
            }
        }

        public int SubFamily
        {
            get { return _subFamily; }
            set
            {
                if (_subFamily != value)
                {
                    _subFamily = value;
                    OnPropertyChanged(nameof(SubFamily));
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null revision into 0 and throws FormatException for text that is
        /// not an integer.
        /// </summary>
        public int GetFirmwareRevision()
        {
            return Convert.ToInt32(FirmwareRevision);
        }

        public DiscoveredSubmaster SubMaster
        {
            get { return _subMaster; }
            set
            {
                if (_subMaster != value)
                {
                    _subMaster = value;
                    OnPropertyChanged(nameof(SubMaster));
                }
            }
        }

        /// <summary>
        /// Always read from the submaster, so assignments are ignored, and a null submaster makes
        /// the getter throw.
        /// </summary>
        public string Netowrk
        {
            get => SubMaster.OwnedNetwork;
            set { }
        }

        public IList<Model.Interfaces.IModule> MatchingModules { get; private set; }

        /// <summary>
        /// Family and subfamily start at -1, like the base identifiers, and the candidate list
        /// starts empty.
        /// </summary>
        public DiscoveredModule(DiscoveredSubmaster subMaster) : base()
        {
            _family = -1;
            _subFamily = -1;
            _subMaster = subMaster;
            MatchingModules = new List<Model.Interfaces.IModule>();
        }

        public override int OwnerId => SubMaster.Id;

        /// <summary>
        /// Clears the candidates on any binding change, including when the binding is removed, and
        /// raises the list's change.
        /// </summary>
        protected override void OnBoundElementChanged(Model.Interfaces.IModule iModule)
        {
            MatchingModules.Clear();
            OnPropertyChanged(nameof(MatchingModules));
        }

        public void NotifySubMasterUpdate()
        {
            OnPropertyChanged(nameof(Netowrk));
            OnPropertyChanged(nameof(OwnerId));
        }

        /// <summary>
        /// Removes the candidate and raises the change only when it was in the list.
        /// </summary>
        internal void RemoveFromCandidate(Model.Interfaces.IModule iModule)
        {
            if (MatchingModules.Contains(iModule))
            {
                MatchingModules.Remove(iModule);
                OnPropertyChanged(nameof(MatchingModules));
            }
        }
        #region Assignemnt methods
        #endregion
    }
}
