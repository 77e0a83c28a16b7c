using System.Collections.Generic;

namespace XwaInstallerLib
{
  /// <summary>
  /// A group of components. A switch group allows at most one selected item. A group with a
  /// visibility key shows only while the item with that key is checked.
  /// </summary>
  public class SetupPackageGroup
  {
    public string Name { get; set; }

    public string VisibilityKey { get; set; }

    public bool IsSwitch { get; set; }

    public List<SetupPackageItem> Items { get; set; }
  }
}
