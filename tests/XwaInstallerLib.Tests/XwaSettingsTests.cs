/*
 * Tests XwaSettings on real folders under a GUID-named folder in the temp path. xUnit builds a new
 * instance for each test, so each test gets its own root, and Dispose deletes that root with all
 * its contents. Exe files are sized but empty, because the checks look only at whether a file
 * exists and, for 2.02, at its length. Theories reach members by name through reflection, so one
 * test body covers each game.
 */
using System;
using System.IO;
using Xunit;

namespace XwaInstallerLib.Tests
{
  /// <summary>
  /// Works on game folders made in a temporary folder. The members are called by name so that one
  /// theory covers each game.
  /// </summary>
  public class XwaSettingsTests : IDisposable
  {
    private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public void Dispose()
    {
      // The delete is recursive, and root exists by now because every test makes at least one
      // folder through MakeFolder.
      Directory.Delete(root, true);
    }

    [Theory]
    [InlineData("IsXWADirectory", "XWingAlliance.exe")]
    [InlineData("IsXWingDirectory", "XWING95.EXE")]
    [InlineData("IsTieFighterDirectory", "TIE95.EXE")]
    [InlineData("IsXWingVsTieFighterDirectory", "Z_XVT__.EXE")]
    public void FolderCheck_AcceptsOnlyAFolderHoldingTheGameExe(string check, string exeName)
    {
      // A one-byte exe passes, because these checks test only that the file exists.
      Assert.True((bool)Call(check, MakeFolder("game", exeName, 1)));
      Assert.False((bool)Call(check, MakeFolder("empty")));
      Assert.False((bool)Call(check, null));
    }

    [Fact]
    public void IsXWAExeVersion202_ChecksTheExeSize()
    {
      Assert.True(XwaSettings.IsXWAExeVersion202(MakeFolder("v202", "XWingAlliance.exe", 3276800)));
      // One byte over the 3276800-byte length that the 2.02 check compares is enough to fail.
      Assert.False(XwaSettings.IsXWAExeVersion202(MakeFolder("v201", "XWingAlliance.exe", 3276801)));
    }

    [Theory]
    [InlineData("XWing", "XWING95.EXE")]
    [InlineData("TieFighter", "TIE95.EXE")]
    [InlineData("XWingVsTieFighter", "Z_XVT__.EXE")]
    public void StoredFolder_IsReadAndChecked(string game, string exeName)
    {
      string gameFolder = MakeFolder("game", exeName, 1);
      string emptyFolder = MakeFolder("empty");
      string xwaFolder = MakeFolder("xwa");
      string cfgPath = Path.Combine(xwaFolder, "XwaInstaller.cfg");

      // A lower-case key, a leading space, padding around the value and another key first show
      // that the match ignores case, that the text is trimmed and that other lines are skipped.
      File.WriteAllText(cfgPath, "Other = x\n " + game.ToLowerInvariant() + "directory =  " + gameFolder + " \n");
      Assert.Equal(gameFolder, Call("Read" + game + "DirectorySetting", xwaFolder));
      Assert.True((bool)Call("DoesXWADirectoryReferenceValid" + game + "Directory", xwaFolder));

      // A key naming a folder without the exe is still read back, but the validity check fails.
      File.WriteAllText(cfgPath, game + "Directory = " + emptyFolder);
      Assert.Equal(emptyFolder, Call("Read" + game + "DirectorySetting", xwaFolder));
      Assert.False((bool)Call("DoesXWADirectoryReferenceValid" + game + "Directory", xwaFolder));

      File.WriteAllText(cfgPath, "Other = " + gameFolder);
      Assert.Null(Call("Read" + game + "DirectorySetting", xwaFolder));
      Assert.False((bool)Call("DoesXWADirectoryReferenceValid" + game + "Directory", xwaFolder));
      Assert.Null(Call("Read" + game + "DirectorySetting", emptyFolder));
      Assert.False((bool)Call("DoesXWADirectoryReferenceValid" + game + "Directory", emptyFolder));
    }

    [Fact]
    public void DestinationFolder_IsTheCurrentDirectoryOnlyWhenItIsA202Folder()
    {
      string currentDirectory = Directory.GetCurrentDirectory();
      try
      {
        string xwaFolder = MakeFolder("v202", "XWingAlliance.exe", 3276800);
        Directory.SetCurrentDirectory(xwaFolder);
        Assert.Equal(xwaFolder, XwaSettings.ReadDestinationFolderFromCurrentDirectory());
        // The current directory is taken before the registry is consulted.
        Assert.Equal(xwaFolder, XwaSettings.ReadDestinationFolder());

        Directory.SetCurrentDirectory(MakeFolder("v201", "XWingAlliance.exe", 1));
        Assert.Null(XwaSettings.ReadDestinationFolderFromCurrentDirectory());
        // This falls through to the registry, so it holds only where the registry names no 2.02
        // folder.
        Assert.Null(XwaSettings.ReadDestinationFolder());
      }
      finally
      {
        // This also moves the process out of root before Dispose deletes it.
        Directory.SetCurrentDirectory(currentDirectory);
      }
    }

    private static object Call(string member, string path)
    {
      // Invokes the public static method with a null target; the result comes back boxed, hence
      // the bool casts.
      return typeof(XwaSettings).GetMethod(member).Invoke(null, new object[] { path });
    }

    /// <summary>
    /// Makes a folder under the temporary folder, holding a file of the given size when a name is
    /// given.
    /// </summary>
    private string MakeFolder(string name, string fileName = null, long fileLength = 0)
    {
      string path = Path.Combine(root, name);
      Directory.CreateDirectory(path);
      if (fileName != null)
      {
        // SetLength gives the file exactly that size without writing any content.
        using (var stream = File.Create(Path.Combine(path, fileName)))
          stream.SetLength(fileLength);
      }
      return path;
    }
  }
}
