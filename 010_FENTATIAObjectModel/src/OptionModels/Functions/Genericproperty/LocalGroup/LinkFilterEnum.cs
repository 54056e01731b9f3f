/*
 * Flag bits for link filters, combined with OR; for example, ShowProviders | HideModuleSignals is
 * 5, and None is 0.
 */
using System;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;

[Flags]
public enum LinkFilterEnum
{
    None = 0,
    ShowProviders = 1,
    ShowLocations = 2,
    HideModuleSignals = 4,
    HideFunctionSignals = 8,
    // The link pages' filter names.
    FilterProviders = ShowProviders,
    FilterLocals = ShowLocations
}
