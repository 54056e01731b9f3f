using FENTATIA.UI.FunctionManagers.FxIntruderMain.Pages;
