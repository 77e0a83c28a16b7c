namespace XwaInstallerLib
{
  /// <summary>
  /// A component. A fixed item cannot be changed by the user.
  /// </summary>
  public class SetupPackageItem
  {
    public string Key { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public bool IsSelected { get; set; }

    public bool IsFixed { get; set; }
  }
}
