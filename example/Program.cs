using System;
using System.Windows;
using XwaInstallerLib;

namespace XwaInstallerExample
{
  /// <summary>
  /// Opens the wizard from Package.json in the current directory and prints what it publishes.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main()
    {
      var application = new Application();
      var window = new WizardWindow();
      application.Run(window);
      Console.WriteLine("IsSelectedResultSet: " + window.IsSelectedResultSet);
      Console.WriteLine("SelectedInstallPath: " + window.SelectedInstallPath);
      Console.WriteLine("XWingInstallPath: " + window.XWingInstallPath);
      Console.WriteLine("TieFighterInstallPath: " + window.TieFighterInstallPath);
      Console.WriteLine("XWingVsTieFighterInstallPath: " + window.XWingVsTieFighterInstallPath);
      // The items are published only when the wizard is finished.
      if (window.SelectedPackageItems != null)
      {
        foreach (var item in window.SelectedPackageItems)
          Console.WriteLine("SelectedPackageItem: " + item.Item1 + " = " + item.Item2);
      }
      Console.WriteLine("LogSelectedComponents: " + window.LogSelectedComponents);
      Console.WriteLine("CreateDesktopShortcuts: " + window.CreateDesktopShortcuts);
    }
  }
}
