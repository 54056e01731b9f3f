/*
 * Builds the fixed list of location kinds an object can be placed in. Each entry pairs an SVG icon
 * path under Locations/ with a localization key from FENTATIA.Localization.Keys.Location, passed
 * twice. Get returns a new ObjectTypeInfo whose Locations list holds fifteen entries in the order
 * written, with Default first.
 */
using System.Collections.Generic;
using Location = FENTATIA.Localization.Keys.Location;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class ObjLocation
{
    /// <summary>
    /// Creates a new list on every call, so a caller that adds to or reorders Locations does not
    /// change what the next call returns.
    /// </summary>
    public static ObjectTypeInfo Get()
    {
        return new ObjectTypeInfo()
        {
            Locations = new List<ObjectTypeLocMode>()
            {
                new ObjectTypeLocMode(@"Locations/LocDefault.svg", Location.Default, Location.Default), 
                new ObjectTypeLocMode(@"Locations/LocBuilding.svg", Location.Building, Location.Building),
                new ObjectTypeLocMode(@"Locations/LocFloor.svg", Location.Floor, Location.Floor), 
                new ObjectTypeLocMode(@"Locations/LocFlat.svg", Location.Flat, Location.Flat), 
                new ObjectTypeLocMode(@"Locations/LocOffice.svg", Location.Office, Location.Office), 
                new ObjectTypeLocMode(@"Locations/LocCorridor.svg", Location.Corridor, Location.Corridor), 
                new ObjectTypeLocMode(@"Locations/LocMeetingRoom.svg", Location.MeetingRoom, Location.MeetingRoom), 
                new ObjectTypeLocMode(@"Locations/LocRoom.svg", Location.Room, Location.Room), 
                new ObjectTypeLocMode(@"Locations/LocCabinet.svg", Location.Cabinet, Location.Cabinet), 
                new ObjectTypeLocMode(@"Locations/LocBox.svg", Location.Box, Location.Box), 
                new ObjectTypeLocMode(@"Locations/LocHouse.svg", Location.House, Location.House), 
                new ObjectTypeLocMode(@"Locations/LocLivingroom.svg", Location.Livingroom, Location.Livingroom), 
                new ObjectTypeLocMode(@"Locations/LocKitchen.svg", Location.Kitchen, Location.Kitchen), 
                new ObjectTypeLocMode(@"Locations/LocBathroom.svg", Location.Bathroom, Location.Bathroom), 
                new ObjectTypeLocMode(@"Locations/LocEVChargingStation.svg", Location.EvChargingStation, Location.EvChargingStation), 
            }
        };
    }
}
