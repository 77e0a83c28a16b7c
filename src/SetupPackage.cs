/*
 * Holds a package's settings read from JSON: three game-folder validation flags, the name, title
 * and version texts, the window's wording in GuiText, and the component groups.
 */
using System.Collections.Generic;

namespace XwaInstallerLib
{
  /// <summary>
  /// The contents of Package.json; the JSON names are the property names.
  /// </summary>
  public class SetupPackage
  {
    public bool ValidateXWingDirectory { get; set; }

    public bool ValidateTieFighterDirectory { get; set; }

    public bool ValidateXWingVsTieFighterDirectory { get; set; }

    public string Company { get; set; }

    public string Name { get; set; }

    public string NameShort { get; set; }

    public string Title { get; set; }

    public string TitleCompleted { get; set; }

    public string Version { get; set; }

    public string VersionDate { get; set; }

    public SetupGuiText GuiText { get; set; }

    /// <summary>
    /// The groups keep the order of the JSON array, and each group lists its own items.
    /// </summary>
    public List<SetupPackageGroup> Groups { get; set; }
  }
}
