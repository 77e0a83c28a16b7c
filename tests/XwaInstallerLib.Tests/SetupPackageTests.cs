/*
 * Checks that the Package.json in the test assembly's base directory deserializes with
 * Newtonsoft.Json into SetupPackage as the window expects: installer wording, validation flags, a
 * fixed first item, a switch group and a group tied to a visibility key.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using Xunit;

namespace XwaInstallerLib.Tests
{
  public class SetupPackageTests
  {
    [Fact]
    public void ExamplePackage_DeserializesAsTheWindowReadsIt()
    {
      var package = JsonConvert.DeserializeObject<SetupPackage>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Package.json")));

      Assert.Equal("Setup", package.GuiText.SetupText);
      Assert.Equal("install", package.GuiText.InstallTextLower);
      Assert.Equal("installed", package.GuiText.InstalledTextLower);
      Assert.False(package.ValidateXWingDirectory);
      Assert.True(package.ValidateTieFighterDirectory);
      Assert.False(package.ValidateXWingVsTieFighterDirectory);
      Assert.Equal("Craft", package.Groups[0].Name);
      Assert.Equal("CraftBase", package.Groups[0].Items[0].Key);
      // Fixed and selected together: the user cannot change this item, so it stays selected.
      Assert.True(package.Groups[0].Items[0].IsFixed);
      Assert.True(package.Groups[0].Items[0].IsSelected);
      Assert.False(package.Groups[0].Items[1].IsFixed);
      Assert.True(package.Groups[1].IsSwitch);
      Assert.False(package.Groups[1].Items[1].IsSelected);
      Assert.Equal("CraftCockpits", package.Groups[2].VisibilityKey);
    }
  }
}
