// Stand-in for the WPFFolderBrowser package, which the NuGet registry here does not serve: the
// folder dialog that WizardWindow opens, done with Windows Forms' FolderBrowserDialog. The real
// package can replace this project.
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace WPFFolderBrowser
{
  /// <summary>
  /// Asks the user for a folder.
  /// </summary>
  public class WPFFolderBrowserDialog
  {
    public string Title { get; set; }

    /// <summary>
    /// The chosen folder.
    /// </summary>
    public string FileName { get; set; }

    public bool? ShowDialog(Window owner)
    {
      using (var dialog = new FolderBrowserDialog { Description = Title })
      {
        var ownerWindow = new NativeWindow();
        ownerWindow.AssignHandle(new WindowInteropHelper(owner).Handle);
        try
        {
          if (dialog.ShowDialog(ownerWindow) != DialogResult.OK)
            return false;
        }
        finally
        {
          ownerWindow.ReleaseHandle();
        }
        FileName = dialog.SelectedPath;
        return true;
      }
    }
  }
}
