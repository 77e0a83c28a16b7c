namespace XwaInstallerLib
{
  /// <summary>
  /// The words the window uses for the kind of package: for an installer "Setup", "install",
  /// "installed"; for an update "Update", "update", "updated".
  /// </summary>
  public class SetupGuiText
  {
    public string SetupText { get; set; }

    public string InstallTextLower { get; set; }

    public string InstalledTextLower { get; set; }
  }
}
