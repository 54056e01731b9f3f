using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Installation;
using MODEL = FENTATIA.Model;
using AutoMapper;
using FENTATIA.Model.Templates;

namespace FENTATIA.UI.Wizards.AddLocation
{
	#region Using directives
	#endregion

	/// <summary>
	/// Class AddLocationViewModel that extends from <see cref="BaseWizardViewModel" />
	/// implements the view model for the AddLocation
	/// </summary>
	public class AddLocationViewModel : BaseWizardViewModel
	{
		private string _name;
		private ILocation _parentLocation;
		private ILocation _currentLocation;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="AddLocationViewModel" /> class.
		/// </summary>
		/// <param name="parent">The parent location</param>
		/// <param name="modality">The selected modality</param>
		public AddLocationViewModel(ILocation parent, Modalities modality= Modalities.Add)
		{
			// Set the modality
			Modality = modality;

			switch (Modality)
			{
				case Modalities.Add:
					// Set the ParentLocation 
					ParentLocation = parent != null ? parent : Installation.RootLocation;
					// Creates a new Location that it will become the CurrentLocation
					var instanceParameter = new LocationInstanceParameter("LC__LOC000", "My Location", ParentLocation);
					// A Circuit node only takes Schedules, so the new element is created as a
					// Schedule rather than a plain location.
					if(parent != null && parent.Family == ElementFamilies.Circuit && Modality == Modalities.Add)
						instanceParameter.Family = ElementFamilies.Schedule;
					CurrentLocation = FactoryMain.GetElement(instanceParameter) as ILocation;
					break;
				case Modalities.Edit:
					// Sets the the ParentLocation and the CurrentLocation to the selected node in the Locations TreeView
					CurrentLocation = parent;
					// Edit mode dereferences parent, so a null parent throws here; only Add mode
					// falls back to the root.
					ParentLocation = parent.Parent;
					break;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return CurrentLocation.Name; }
			set
			{
				// The guard compares against the cached _name, not CurrentLocation.Name, so the
				// first set after a location is loaded or its family changes is always applied.
				if (_name == value)
				{ return; }
				_name = value;
				OnPropertyChanged("Name");
				CurrentLocation.Name = value;
				// This raises PropertyChanged with the name text as the property name, not the
				// string "Name".
				OnPropertyChanged(Name);
			}
		}

		/// <summary>
		/// Gets or sets the family.
		/// </summary>
		/// <value>The family.</value>
		public ElementFamilies Family
		{
			get
			{
				return CurrentLocation.Family;
			}

			set
			{
				if (CurrentLocation.Family != value)
				{
					// Changing the family can rename the location, hence the extra Name
					// notification.
					CurrentLocation.SetLocationFamily(value);
					OnPropertyChanged("Family");
					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether changes the Location is enabled.
		/// Is only enabled when the Location Family isn't Schedule or Circuit
		/// </summary>
		/// <value><c>true</c> if changing the Location is enabled; otherwise, <c>false</c>.</value>
		public bool IsChangedLocationEnabled
		{
			// Circuit and Schedule locations keep their family fixed; the family combobox binds to
			// this to lock it.
			get { return CurrentLocation != null && (CurrentLocation.Family != ElementFamilies.Circuit && CurrentLocation.Family != ElementFamilies.Schedule); }
		}

		/// <summary>
		/// Gets the location sorted dictionary list to charge the combobox.
		/// If the modality is Add, the locations charged into the combobox will be filtered by the selected node.
		/// This is, the ones that can be added into this node or the root if all the elements of the installation are deployed.
		/// If the modality is Edit, returns the locations as the ones in Add but all of them into the root.
		/// </summary>
		/// <value>The location dictionary list.</value>
		public Dictionary<ElementFamilies, string> LocationsList
		{
			get
			{
				var result = new Dictionary<ElementFamilies, string>();
				// With no node selected the full location list is offered unfiltered.
				var loc = CurrentCtx.LastSelectedLocation;
				if (loc != null)
				{
					switch (Modality)
					{
						case Modalities.Add:
							result = GetLocationBySelectedNode(loc, true);
							break;
						case Modalities.Edit:
							result = GetLocationBySelectedNode(loc, false);
							break;
					}
					return result;
				}
				return DataSourceHelper.GetLocations();
			}
		}

		private ContextHelper CurrentCtx
		{
			get { return ContextHelper.GetInstance(); }
		}

		/// <summary>
		/// Gets or sets the location which will become the ParentLocation.
		/// </summary>
		/// <value>The parent location.</value>
		public ILocation ParentLocation
		{
			get { return _parentLocation; }
			set
			{
				if (Equals(_parentLocation, value)) return;
				_parentLocation = value;
				OnPropertyChanged("ParentLocation");
			}
		}

		/// <summary>
		/// Gets or sets the location which will become the CurrentLocation.
		/// </summary>
		/// <value>The current location.</value>
		public ILocation CurrentLocation
		{
			get { return _currentLocation; }
			set
			{
				if (_currentLocation == value) return;
				_currentLocation = value;
				// Every property that reads through CurrentLocation is refreshed so the bound page
				// follows the new instance.
				OnPropertyChanged("Name");
				OnPropertyChanged("Family");				
				OnPropertyChanged("IsChangedLocationEnabled");				
				OnPropertyChanged("Description");
				OnPropertyChanged("CurrentLocation");
			}
		}

		/// <summary>
		/// Gets or sets the description of the instance for the tooltip of the TreeView
		/// </summary>
		/// <value>The description of the instance for the tooltip.</value>
		public string Description
		{
			get { return CurrentLocation.Description; }
			set
			{
				// Ordinal comparison: a change of case alone counts as an edit.
				if (string.Equals(Description, value, StringComparison.Ordinal)) return;
				
				CurrentLocation.Description = value;
				OnPropertyChanged("Description");
			}
		}
		#endregion

		private Installation Installation
		{
			get { return Installation.GetInstance(); }
		}

		/// <summary>
		/// Maps the selected node's family to a default child family, e.g. a FanRoom suggests Space
		/// and a Plant suggests Circuit; a non-location element keeps AirHandlingZone.
		/// </summary>
		private ElementFamilies SuggestSubfamilyForSelectedNode()
		{
			var suggestedFamily = ElementFamilies.AirHandlingZone;
			var currentElement = CurrentCtx.LastSelectedElement;
			if (currentElement.HasLocation())
			{
				switch ((currentElement as ILocation).Family)
				{
					case ElementFamilies.Undefined:
						suggestedFamily = ElementFamilies.AirHandlingZone;
						break;
					case ElementFamilies.Location__InstallationRoot:
						suggestedFamily = ElementFamilies.AirHandlingZone;
						break;
					case ElementFamilies.Facility:
						suggestedFamily = ElementFamilies.AirHandlingZone;
						break;
					case ElementFamilies.AirHandlingZone:
						suggestedFamily = ElementFamilies.FanRoom;
						break;
					case ElementFamilies.Location__Building:
						suggestedFamily = ElementFamilies.AirHandlingZone;
						break;
					case ElementFamilies.FanRoom:
						suggestedFamily = ElementFamilies.Space;
						break;
					case ElementFamilies.OutdoorAir:
						suggestedFamily = ElementFamilies.Space;
						break;
					case ElementFamilies.Return:
						suggestedFamily = ElementFamilies.Space;
						break;
					case ElementFamilies.Extract:
						suggestedFamily = ElementFamilies.Space;
						break;
					case ElementFamilies.Supply:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.Space:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.AirHandlingUnit:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.LocalReturn:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.LocalOutdoor:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.LocalExhaust:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.VariableAirVolume:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.WaterCoolingZone:
						suggestedFamily = ElementFamilies.Facility;
						break;
					case ElementFamilies.WaterHeatingZone:
						suggestedFamily = ElementFamilies.Facility;
						break;
					case ElementFamilies.HotWaterPlant:
						suggestedFamily = ElementFamilies.Facility;
						break;
					case ElementFamilies.Split:
						suggestedFamily = ElementFamilies.WaterCoolingZone;
						break;
					case ElementFamilies.Schedule:
						suggestedFamily = ElementFamilies.Schedule;
						break;
					case ElementFamilies.Circuit:
						suggestedFamily = ElementFamilies.Circuit;
						break;
					case ElementFamilies.Plant:
						suggestedFamily = ElementFamilies.Circuit;
						break;
					case ElementFamilies.Location__Default:
					default:
						suggestedFamily = ElementFamilies.Location__Building;
						break;
				}
			}
			return suggestedFamily;
		}

		private Dictionary<ElementFamilies, string> GetLocationBySelectedNode(ILocation loc, bool isCreateLocationMode)
		{
			Dictionary<ElementFamilies, string> dict = null;
			// Adding under a Circuit offers Schedule as the only choice.
			if (loc.Family == ElementFamilies.Circuit & isCreateLocationMode)
			{
				dict = new Dictionary<ElementFamilies, string>();
				dict.Add(ElementFamilies.Schedule, ElementFamilies.Schedule.Localize());
			}
			else if (isCreateLocationMode || loc.PartNumber != "LC__LOCR00")
			{
				dict = DataSourceHelper.GetLocations();
				dict.Remove(ElementFamilies.Location__InstallationRoot);
			}
			else
			{
				dict = DataSourceHelper.GetLocationsWithRoot();
			}
			// If it's Create Location mode and the selected location is different to
			// Circuit the option to add a Schedule will not appear in the dictionary
			if (!((loc.Family == ElementFamilies.Circuit) & isCreateLocationMode) & isCreateLocationMode && dict.ContainsKey(ElementFamilies.Schedule))
				dict.Remove(ElementFamilies.Schedule);

			// The result is ordered by localized display text, ordinal, e.g. "Building" before
			// "Space"; a fresh Dictionary keeps that insertion order for the combobox in practice.
			var list = dict.ToList();
			list.Sort((pair1, pair2) => string.Compare(pair1.Value, pair2.Value, StringComparison.Ordinal));
			var sortedDict = new Dictionary<ElementFamilies, string>();
			foreach (KeyValuePair<ElementFamilies, string> pair in list)
				sortedDict.Add(pair.Key, pair.Value);
			return sortedDict;
		}

		/// <summary>
		/// This is the last step to cancel the wizard:
		/// We dispose the location created in Add mode if the wizard is canceled
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			// Only an Add that did not finish with a true result discards the created location;
			// edited locations are never disposed here.
			if (WzController.LastActivationResult != true && (Modality == Modalities.Add))
			{
				CurrentLocation.Dispose();
			}
		}
	}
}
