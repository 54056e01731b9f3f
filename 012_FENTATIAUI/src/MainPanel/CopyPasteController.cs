/*
 * Implements copy and paste of Location, Module and Function rows for the main panel's context
 * menus. A copy stores the chosen row's id and builds a snapshot of its subtree from the view
 * model's ItemList as a PrjNodeList tree, then flags the row with IsCopied. A paste counts that
 * snapshot and asks for options in a modal dialog. It then replays the snapshot through
 * CopyPasteHelper in fixed phases (Locations, master Modules, other Modules, Functions), gathering
 * created ids and errors in one CopyPasteResult. Afterwards it handles signal links, reloads the
 * whole tree, selects the first created row and reports the outcome. When the workspace flag
 * CmdFeature0124 is off, copy and paste do nothing and no menu entries are added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static FENTATIA.Localization.Keys.Location;
using static FENTATIA.Localization.Keys.Generic.CopyAndPaste;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.UI.MainPanel.Components;
using FENTATIA.UI.Windows.CopyAndPaste;

namespace FENTATIA.UI.MainPanel;

/// <summary>
/// Gestisce copia/incolla degli elementi Location/Module/Function del MainPanel.
///
/// Le voci del ContextMenu (LocCopy/LocPaste/LocPasteChild, ModCopy/ModPaste,
/// FunCopy/FunPaste) vengono tradotte dal Command in una chiamata qui.
/// </summary>
public class CopyPasteController
{
    /// <summary>
    /// View model that supplies ItemList, the three selected rows, PanelCmd for menu items and the
    /// full tree reload used after a paste.
    /// </summary>
    private readonly MainPanelViewModel _vm;

    /// <summary>
    /// Identificativo del nodo copiato in attesa di essere incollato;
    /// 0 se non c'è nessuna copia pronta.
    /// </summary>
    public int CopiedNodeId { get; private set; }

    /// <summary>
    /// Holds at most one root entry, because Copy clears the list before adding. Its ids are looked
    /// up again in ItemList at paste time, so rows removed since the copy are skipped.
    /// </summary>
    private readonly List<PrjNodeList> _copiedNodes = [];

    // ====================================================================
    //  API per il Command del ContextMenu
    // ====================================================================

    public ObservableCollection<object> ModuleMenu { get; } = [];
    public ObservableCollection<object> FunctionMenu { get; } = [];

    public CopyPasteController(MainPanelViewModel vm)
    {
        _vm = vm;
    }

    /// <summary>
    /// Feature flag read on every access, so toggling it takes effect at the next command or menu
    /// refresh.
    /// </summary>
    private bool FeatureEnabled => WorkSpace.Instance.CmdFeature0124;

    /// <summary>
    /// True quando esiste una copia pronta da incollare e il nodo copiato
    /// è ancora presente in ItemList.
    /// </summary>
    public bool HasCopiedNode =>
        CopiedNodeId > 0 &&
        _vm.ItemList is not null &&
        _vm.ItemList.Any(o => o.Id == CopiedNodeId);

    /// <summary>
    /// Locations, Modules e Functions possono essere copiate; eccezioni: la root
    /// (id == 1), l'FxSystem e i moduli unici nell'intera rete.
    /// </summary>
    public bool IsCopyableNode(ItemRow? row)
    {
        // A null row gives false, so callers can pass a selection that may be empty.
        if (row is null) return false;

        // The tree root (id 1) is never copyable; any other Location is.
        if (row.IsLocation) return row.Id != 1;
        // Function rows are copyable unless their PartNumber is "FxSystem".
        if (row.IsFunction) return row.PartNumber != "FxSystem";

        // I moduli unici nella rete non sono copiabili.
        return row.Family.ToString().StartsWith("Module__") && !CopyPasteHelper.IsUniquePhysicalMaster(row.PartNumber);
    }

    /// <summary>
    /// Smista i comandi "Copia/Incolla" del ContextMenu.
    /// Restituisce true se il comando è uno di quelli gestiti qui (così il chiamante
    /// può evitare di passarlo agli altri handler).
    /// </summary>
    public bool HandleCommand(string? cmd)
    {
        // Null or empty commands are not claimed, so the caller can route them elsewhere.
        if (string.IsNullOrEmpty(cmd)) return false;

        // Matching is by prefix, so suffixed command strings such as "LocCopy..." are also caught
        // here.
        if (cmd.StartsWith("LocCopy"))
        {
            if (FeatureEnabled) Copy(_vm.SelectedItemPrj);
            // Returns true even when the feature is off, so the command is still treated as
            // handled and goes nowhere else.
            return true;
        }
        // "LocPasteChild" also starts with "LocPaste", so this single branch serves both commands
        // and derives pasteAsChild from the longer prefix.
        if (cmd.StartsWith("LocPaste"))
        {
            // The callback reselects the new row in the Location list once the paste has reloaded
            // the tree.
            if (FeatureEnabled && HasCopiedNode && _vm.SelectedItemPrj is not null)
                Paste(_vm.SelectedItemPrj, pasteAsChild: cmd.StartsWith("LocPasteChild"), o => _vm.SelectedItemPrj = o);
            return true;
        }

        // Module.
        if (cmd.StartsWith("ModCopy"))
        {
            if (FeatureEnabled) Copy(_vm.SelectedItemMod);
            return true;
        }
        if (cmd.StartsWith("ModPaste"))
        {
            if (FeatureEnabled && HasCopiedNode && _vm.SelectedItemMod is not null)
                Paste(_vm.SelectedItemMod, pasteAsChild: false, o => _vm.SelectedItemMod = o);
            return true;
        }

        // Function.
        if (cmd.StartsWith("FunCopy"))
        {
            if (FeatureEnabled) Copy(_vm.SelectedItemFun);
            return true;
        }
        if (cmd.StartsWith("FunPaste"))
        {
            if (FeatureEnabled && HasCopiedNode && _vm.SelectedItemFun is not null)
                Paste(_vm.SelectedItemFun, pasteAsChild: false, o => _vm.SelectedItemFun = o);
            return true;
        }

        // Unrecognised commands fall through to other handlers.
        return false;
    }

    /// <summary>
    /// Svuota il menu e vi aggiunge le voci Copy/Paste.
    /// Passare pasteChildIndex=null per non mostrare la voce
    /// "Incolla elemento come figlio".
    /// </summary>
    public void RefreshMenu(
        ObservableCollection<object> menu,
        ItemRow? row,
        string copyIndex,
        string pasteIndex,
        string? pasteChildIndex = null)
    {
        // The menu is cleared before appending, so repeated refreshes do not duplicate entries.
        // With the flag off or no row, the menu ends up empty.
        if (menu is null) return;

        menu.Clear();
        AppendCopyPasteItems(menu, row, copyIndex, pasteIndex, pasteChildIndex);
    }

    /// <summary>
    /// Appende le voci Copy/Paste(Child) al menu corrente. FeatureFlag
    /// disattivato o row==null -> nessuna voce aggiunta; row non copiabile ->
    /// niente voce Copia; pasteChildIndex==null -> niente paste child.
    /// </summary>
    public void AppendCopyPasteItems(
        ObservableCollection<object> menu,
        ItemRow? row,
        string copyIndex,
        string pasteIndex,
        string? pasteChildIndex)
    {
        // With no row there is nothing to copy or paste against, so nothing is added.
        if (menu is null || row is null) return;
        if (!FeatureEnabled) return;

        // The Copy entry depends only on the row under the cursor, not on an existing copy.
        if (IsCopyableNode(row))
        {
            menu.Add(new ContextMenuItem
            {
                Header = OptCopyElement,
                Icon = ObjectTypeManager.Instance.LoadImage("MainPanel/Location/CopyToClipboard.svg"),
                Command = _vm.PanelCmd,
                CommandParameter = copyIndex,
                Index = copyIndex,
            });
        }

        // Paste entries appear only while a copy is pending and its source row still exists in
        // ItemList.
        if (HasCopiedNode)
        {
            menu.Add(new ContextMenuItem
            {
                Header = OptPasteElementSame,
                Icon = ObjectTypeManager.Instance.LoadImage("MainPanel/Location/PasteOnSelectedRow.svg"),
                Command = _vm.PanelCmd,
                CommandParameter = pasteIndex,
                Index = pasteIndex,
            });

            // The child-paste entry needs both a child command index and a Location row, since
            // only Locations can own pasted elements.
            if (pasteChildIndex is not null && row.IsLocation)
            {
                menu.Add(new ContextMenuItem
                {
                    Header = OptPasteElementChild,
                    Icon = ObjectTypeManager.Instance.LoadImage("MainPanel/Location/PasteOnSelectedRow.svg"),
                    Command = _vm.PanelCmd,
                    CommandParameter = pasteChildIndex,
                    Index = pasteChildIndex,
                });
            }
        }
    }

    // ====================================================================
    //  Copia
    // ====================================================================

    public void Copy(ItemRow? row)
    {
        // Old marks are cleared first, so a rejected copy leaves no row marked.
        ClearCopiedMark();

        // An invalid row cancels any pending copy. Once CopiedNodeId is 0, HasCopiedNode is false
        // and the stale snapshot cannot be pasted.
        if (row is null || !IsCopyableNode(row))
        {
            CopiedNodeId = 0;
            return;
        }

        CopiedNodeId = row.Id;

        // Only one copy is kept at a time; a new copy replaces the previous snapshot.
        _copiedNodes.Clear();

        // The root entry keeps the row's ParentLocId as fatherNode. Location rows snapshot their
        // Location subtree; any other row snapshots the Modules whose ParentModId points at it.
        var copiedNode = new PrjNodeList
        {
            idNode = row.Id,
            firstNode = true,
            fatherNode = row.ParentLocId,
            childsList = row.IsLocation
                ? PrjNodeCreateList(row)
                : BuildModuleNetworkList(row),
        };

        _copiedNodes.Add(copiedNode);

        // The IsCopied mark lets the view show which row is pending; ClearCopiedMark removes it.
        row.IsCopied = true;
    }

    /// <summary>
    /// Costruisce ricorsivamente l'albero dei figli di una Location;
    /// la root (id==1) non ha figli copiabili.
    /// </summary>
    public List<PrjNodeList> PrjNodeCreateList(ItemRow originalNode)
    {
        var lista = new List<PrjNodeList>();
        // Recursion stops at the root id 1, so a root would yield an empty list (Copy already
        // rejects it).
        if (_vm.ItemList is not null && originalNode.Id != 1)
        {
            // Every row whose ParentLocId is this node becomes a child, whatever its family. For
            // example, Location 4 holding Location 6 and Module 9 yields two entries, and 6 is
            // expanded recursively. ToList snapshots the query before recursing.
            foreach (var nodo in _vm.ItemList.Where(o => o.ParentLocId == originalNode.Id).ToList())
            {
                var piccoloAlbero = new PrjNodeList
                {
                    idNode = nodo.Id,
                    fatherNode = nodo.ParentLocId,
                    childsList = PrjNodeCreateList(nodo),
                };
                lista.Add(piccoloAlbero);
            }
        }

        return lista;
    }

    private List<PrjNodeList> BuildModuleNetworkList(ItemRow moduleRow)
    {
        var lista = new List<PrjNodeList>();
        // A missing row or an unloaded ItemList gives an empty network.
        if (moduleRow is null || _vm.ItemList is null) return lista;

        // Children are Modules whose ParentModId is this module. Rows that name themselves as
        // parent are excluded, which keeps the recursion from looping on them.
        foreach (var nodo in _vm.ItemList.Where(o =>
                     o.IsModule &&
                     o.ParentModId == moduleRow.Id &&
                     o.ParentModId != o.Id).ToList())
        {
            lista.Add(new PrjNodeList
            {
                idNode = nodo.Id,
                fatherNode = nodo.ParentModId,
                childsList = BuildModuleNetworkList(nodo)
            });
        }

        return lista;
    }

    // ====================================================================
    //  Incolla
    // ====================================================================

    private void Paste(ItemRow target, bool pasteAsChild, Action<ItemRow> selectResult)
    {
        // Riconta gli oggetti copiati in quel momento
        var numLocations = 0;
        // Counts are taken from the current ItemList, not from copy time, so they reflect rows
        // that still exist.
        var numModules = 0;
        var numFunctions = 0;
        CountCopiedNodes(_copiedNodes, ref numLocations, ref numModules, ref numFunctions);

        // Nothing left to paste (for example every copied row was deleted): the copy is dropped
        // and the user is warned.
        if (numLocations + numModules + numFunctions == 0)
        {
            CopiedNodeId = 0;
            ClearCopiedMark();
            WorkSpace.DialogHelper.ShowDialogWarning(PasteNothing.Localize());
            return;
        }

        // Blocks until the user closes the options dialog, which is initialised with the counts so
        // it can show them.
        var w = new CopyAndPasteUc { Owner = Application.Current.MainWindow };
        w.ViewModel.Init(numLocations, numModules, numFunctions);
        w.ShowDialog();

        // Options are read before the confirmation check; a cancelled dialog leaves the copy
        // pending for a later paste.
        var cpyOptions = new CopyAndPasteOptions
        {
            cpyTreeLocation = w.ViewModel.bCopyLocation,
            cpyModules = w.ViewModel.bCopyModule,
            cpyFunctions = w.ViewModel.bCopyFunction,
            cpyLinks = w.ViewModel.bCopyLink,
        };

        if (!w.ViewModel.bCopyConfirmed) return;

        // Destinazione: con pasteAsChild su una Location è il nodo scelto stesso,
        // altrimenti la sua Location padre.
        int newOwner;
        // Example: target Location 7 with parent 3. A child paste gives owner 7; any other paste
        // gives owner 3, the same level as the target.
        if (pasteAsChild && target.IsLocation)
            newOwner = target.Id;
        else
            newOwner = target.ParentLocId;

        // Non incollare una Location dentro se stessa o in un proprio discendente
        if (IsDescendantOrSelf(newOwner, CopiedNodeId))
        {
            WorkSpace.DialogHelper.ShowDialogWarning(PasteInsideItself.Localize());
            return;
        }

        // Shared by all phases. It collects created ids, the IdMap used to place children, errors
        // and skipped links.
        var result = new CopyPasteResult();

        try
        {
            // Wait cursor for the whole operation, restored in finally even on failure.
            Mouse.OverrideCursor = Cursors.Wait;

            CopyLocationNodes(_copiedNodes, newOwner, cpyOptions, result);

            // Either copies links among the created elements or, when links are not copied,
            // recomputes all signal links.
            if (cpyOptions.cpyLinks)
                CopyPasteHelper.Instance.CopyLinks(result);
            else
                OptionManager.Instance.UpdateAllSignalLinks();

            WorkSpace.Instance.UpdateModelPath();

            // The copy is consumed only on this success path. An exception thrown earlier leaves
            // CopiedNodeId set, so the user can retry.
            CopiedNodeId = 0;
            ClearCopiedMark();

            // Ricaricamento integrale dell'albero
            _vm.LoadAllItems(loadItemExceptNetWorkView: false);
        }
        catch (Exception ex)
        {
            // Unexpected failures are logged and added to the result, so they appear in the final
            // report rather than escaping.
            Logger.Error(ex, nameof(Paste) + ": errore inatteso durante l'incolla");
            result.Errors.Add($"Errore inatteso durante l'incolla: {ex.Message}");
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }

        // Riposizionamento sul primo nodo copiato, in qualunque fase sia nato
        var firstCreated = result.CreatedIds.FirstOrDefault();
        if (firstCreated > 0)
        {
            // The row may be missing if the reload did not run, in which case nothing is selected.
            var newRow = _vm.ItemList!.FirstOrDefault(o => o.Id == firstCreated);
            if (newRow is not null)
                selectResult?.Invoke(newRow);
        }

        // The outcome is reported even after an exception, including any partial results.
        ShowPasteOutcome(result);
    }

    /// <summary>
    /// Copia i nodi in fasi successive: Location, poi Module, poi Function.
    /// </summary>
    private void CopyLocationNodes(List<PrjNodeList> nodeList, int newOwner, CopyAndPasteOptions copyOptions, CopyPasteResult result)
    {
        // Fase 0: Location. Deve completarsi prima di Modules, per popolare la mappa vecchio->nuovo id di ogni Location
        CopyPhaseLocations(nodeList, newOwner, copyOptions, result);

        // Fase A: i Modules Master (Generator + SubMaster), in un giro a parte, prima dei moduli non-master.
        if (copyOptions.cpyModules)
        {
            // Each pass walks the whole snapshot but copies only modules whose master status
            // matches the flag.
            CopyPhaseModules(nodeList, newOwner, copyOptions, result, mastersOnly: true);
            // Fase B: i non-master.
            CopyPhaseModules(nodeList, newOwner, copyOptions, result, mastersOnly: false);
        }
        // Functions run last, after every Location mapping exists.
        if (copyOptions.cpyFunctions)
            CopyPhaseFunctions(nodeList, newOwner, copyOptions, result);
    }

    private void CopyPhaseLocations(List<PrjNodeList> nodeList, int newOwner, CopyAndPasteOptions copyOptions, CopyPasteResult result)
    {
        // Only Location entries are created here. Modules and Functions in the same tree are left
        // for the later phases.
        foreach (var node in nodeList)
        {
            var source = _vm.ItemList!.FirstOrDefault(o => o.Id == node.idNode);
            if (source is null || source.Family != ElementFamilies.Location) continue;

            // Stays 0 when the location copy throws, which stops this Location's subtree below.
            var destOwner = 0;
            if (copyOptions.cpyTreeLocation)
            {
                try
                {
                    // The returned id becomes the owner for nested Locations.
                    destOwner = CopyPasteHelper.Instance.CopyLocation(source.Id, newOwner, result);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"CopyPhaseLocations: errore copiando la location '{source.ObjectName}'");
                    // Failures are recorded per Location, so sibling Locations still get copied.
                    result?.Errors.Add($"Location '{source.ObjectName}': copia non riuscita ({ex.Message})");
                }
            }
            else
            {
                // Niente copia dell'albero: i figli vanno nella stessa destinazione.
                destOwner = newOwner;
            }

            if (node.childsList.Count > 0)
            {
                // A failed parent (owner 0) skips the whole subtree; the extra error is reported
                // only when tree copy was attempted.
                if (destOwner > 0)
                    CopyPhaseLocations(node.childsList, destOwner, copyOptions, result);
                else if (copyOptions.cpyTreeLocation)
                    result?.Errors.Add($"Il contenuto della location '{source.ObjectName}' non è stato copiato (copia della location non riuscita)");
            }
        }
    }

    /// <summary>
    /// L'owner atteso è la Location di destinazione associata alla Location padre
    /// sorgente; se la mappa non ha un'associazione per essa, viene utilizzato
    /// l'owner predefinito.
    /// </summary>
    private static int ResolveDestination(int originalParentLocId, int defaultOwner, CopyPasteResult? result)
    {
        // Example: a source parent 12 mapped to new Location 40 gives 40. A parent with no mapping
        // (the pasted root's own parent, or tree copy disabled) gives defaultOwner.
        return result is not null && result.IdMap.TryGetValue(originalParentLocId, out var mapped)
            ? mapped
            : defaultOwner;
    }

    private void CopyPhaseModules(List<PrjNodeList> nodeList, int defaultOwner, CopyAndPasteOptions copyOptions, CopyPasteResult result, bool mastersOnly)
    {
        foreach (var node in nodeList)
        {
            // Rows removed since the copy are skipped silently.
            var source = _vm.ItemList!.FirstOrDefault(o => o.Id == node.idNode);
            if (source is null) continue;

            // Module rows are recognised by the "Module__" prefix of their family name.
            if (source.Family.ToString().StartsWith("Module__"))
            {
                // Generators and SubMasters count as masters; everything else waits for the second
                // pass.
                var isMaster = source.Family.IsMasterGenerator() || source.IsSubMaster;
                if (isMaster == mastersOnly)
                {
                    try
                    {
                        // The module goes to the copy of its original parent Location when one was
                        // created, otherwise to the paste destination.
                        var destination = ResolveDestination(source.ParentLocId, defaultOwner, result);
                        CopyPasteHelper.Instance.CopyModule(source.Id, destination, result);
                    }
                    catch (Exception ex)
                    {
                        // A failed module is logged and recorded, and the walk continues with its
                        // children and siblings.
                        Logger.Error(ex, $"CopyPhaseModules: errore copiando il modulo '{source.ObjectName}' ({source.PartNumber})");
                        result?.Errors.Add($"Modulo '{source.ObjectName}': copia non riuscita ({ex.Message})");
                    }
                }

                // Ricorsione sui nodi figli del Module.
                if (node.childsList.Count > 0)
                    CopyPhaseModules(node.childsList, defaultOwner, copyOptions, result, mastersOnly);
            }
            else if (source.Family == ElementFamilies.Location && node.childsList.Count > 0)
            {
                // Locations are only containers in this phase; recursion reaches the modules they
                // hold.
                CopyPhaseModules(node.childsList, defaultOwner, copyOptions, result, mastersOnly);
            }
        }
    }

    private void CopyPhaseFunctions(List<PrjNodeList> nodeList, int defaultOwner, CopyAndPasteOptions copyOptions, CopyPasteResult result)
    {
        foreach (var node in nodeList)
        {
            var source = _vm.ItemList!.FirstOrDefault(o => o.Id == node.idNode);
            if (source is null) continue;

            // Function rows belong to the System family.
            if (source.Family == ElementFamilies.System)
            {
                // L'FxSystem non viene copiato.
                if (source.PartNumber != "FxSystem")
                {
                    try
                    {
                        // Placement follows the same old-to-new Location mapping as modules.
                        var destination = ResolveDestination(source.ParentLocId, defaultOwner, result);
                        CopyPasteHelper.Instance.CopyFunction(source.Id, destination, result);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, $"CopyPhaseFunctions: errore copiando la funzione '{source.ObjectName}' ({source.PartNumber})");
                        result?.Errors.Add($"Funzione '{source.ObjectName}': copia non riuscita ({ex.Message})");
                    }
                }
            }
            else if (source.Family == ElementFamilies.Location && node.childsList.Count > 0)
            {
                // Only Location entries are descended into while looking for functions.
                CopyPhaseFunctions(node.childsList, defaultOwner, copyOptions, result);
            }
        }
    }

    private bool IsDescendantOrSelf(int candidateId, int ancestorId)
    {
        // Starts at the destination row; an id not found in ItemList yields false.
        var current = _vm.ItemList!.FirstOrDefault(o => o.Id == candidateId);
        var guard = 0;
        // The counter limits the walk to 1000 steps, so a cyclic parent chain cannot loop forever.
        while (current is not null && guard++ < 1000)
        {
            if (current.Id == ancestorId) return true;
            // Stops at the top of the chain: a self-parented row or a non-positive parent id.
            if (current.ParentLocId == current.Id || current.ParentLocId <= 0) return false;
            current = _vm.ItemList!.FirstOrDefault(o => o.Id == current.ParentLocId);
        }

        return false;
    }

    private void CountCopiedNodes(List<PrjNodeList> nodes, ref int nLocations, ref int nModules, ref int nFunctions)
    {
        // A null child list ends the recursion.
        if (nodes is null) return;

        foreach (var node in nodes)
        {
            // The rules match IsCopyableNode: the root and FxSystem are excluded from the counts.
            var source = _vm.ItemList!.FirstOrDefault(o => o.Id == node.idNode);
            if (source is not null)
            {
                if (source.IsLocation)
                {
                    if (source.Id != 1) nLocations++;
                }
                else if (source.IsFunction)
                {
                    if (source.PartNumber != "FxSystem") nFunctions++;
                }
                else if (source.Family.ToString().StartsWith("Module__"))
                {
                    nModules++;
                }
            }

            // Children are counted even when their parent row no longer exists.
            CountCopiedNodes(node.childsList, ref nLocations, ref nModules, ref nFunctions);
        }
    }

    private void ShowPasteOutcome(CopyPasteResult result)
    {
        // Errors take precedence; skipped links are reported only when there are no errors, and
        // success only when there are neither.
        if (result.HasErrors)
        {
            Logger.Error("Incolla completato con errori: " + string.Join(" | ", result.Errors));
            // Only the first 15 entries are shown, with "..." added when more exist; the full list
            // goes to the log.
            var lines = result.Errors.Take(15).Select(o => "- " + o).ToList();
            if (result.Errors.Count > 15) lines.Add("...");
            var message = PasteErrors.Localize() + Environment.NewLine + string.Join(Environment.NewLine, lines);
            WorkSpace.DialogHelper.ShowDialogError(message);
        }
        else if (result.HasSkippedLinks)
        {
            var lines = result.SkippedLinks.Take(15)
                .Select(o => $"- {o.FunctionName} / {o.GroupName}: {o.TargetName}")
                .ToList();
            if (result.SkippedLinks.Count > 15) lines.Add("...");
            // The localized text receives the total count of skipped links, not just the shown
            // ones.
            var message = string.Format(PasteSkippedLinks.Localize(), result.SkippedLinks.Count)
                          + Environment.NewLine + string.Join(Environment.NewLine, lines);
            WorkSpace.DialogHelper.ShowDialogWarning(message);
        }
        else
        {
            // Reports how many elements were created across all phases.
            var message = string.Format(PasteCompleted.Localize(), result.CreatedIds.Count);
            WorkSpace.DialogHelper.ShowDialogInfo(message);
        }
    }

    public void ClearCopiedMark()
    {
        // Nothing to clear before the tree is loaded.
        if (_vm.ItemList is null) return;

        // Matching rows are collected first, then updated.
        foreach (var row in _vm.ItemList.Where(o => o.IsCopied).ToList())
            row.IsCopied = false;
    }

    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
}
