using Microsoft.Win32;
using System;
using System.IO;

namespace XwaInstallerLib
{
  /// <summary>
  /// Knows the game folders by their exe, and reads the earlier-game folders stored in the
  /// XwaInstaller.cfg file of an X-Wing Alliance folder, in lines "Key = Value".
  /// </summary>
  public static class XwaSettings
  {
    private const string XwaExeFileName = "XWingAlliance.exe";
    private const long XwaExeVersion202Length = 3276800;
    private const string SettingsFileName = "XwaInstaller.cfg";

    public static bool IsXWADirectory(string path)
    {
      return DoesFileExist(path, XwaExeFileName);
    }

    public static bool IsXWAExeVersion202(string path)
    {
      return IsXWADirectory(path) && new FileInfo(Path.Combine(path, XwaExeFileName)).Length == XwaExeVersion202Length;
    }

    public static bool IsXWingDirectory(string path)
    {
      return DoesFileExist(path, "XWING95.EXE");
    }

    public static bool IsTieFighterDirectory(string path)
    {
      return DoesFileExist(path, "TIE95.EXE");
    }

    public static bool IsXWingVsTieFighterDirectory(string path)
    {
      return DoesFileExist(path, "Z_XVT__.EXE");
    }

    public static string ReadXWingDirectorySetting(string xwaDirectory)
    {
      return ReadSetting(xwaDirectory, "XWingDirectory");
    }

    public static string ReadTieFighterDirectorySetting(string xwaDirectory)
    {
      return ReadSetting(xwaDirectory, "TieFighterDirectory");
    }

    public static string ReadXWingVsTieFighterDirectorySetting(string xwaDirectory)
    {
      return ReadSetting(xwaDirectory, "XWingVsTieFighterDirectory");
    }

    public static bool DoesXWADirectoryReferenceValidXWingDirectory(string xwaDirectory)
    {
      return IsXWingDirectory(ReadXWingDirectorySetting(xwaDirectory));
    }

    public static bool DoesXWADirectoryReferenceValidTieFighterDirectory(string xwaDirectory)
    {
      return IsTieFighterDirectory(ReadTieFighterDirectorySetting(xwaDirectory));
    }

    public static bool DoesXWADirectoryReferenceValidXWingVsTieFighterDirectory(string xwaDirectory)
    {
      return IsXWingVsTieFighterDirectory(ReadXWingVsTieFighterDirectorySetting(xwaDirectory));
    }

    /// <summary>
    /// Returns the current directory when it passes the checks that the Browse button makes, else
    /// null.
    /// </summary>
    public static string ReadDestinationFolderFromCurrentDirectory()
    {
      return GetDestinationFolder(Directory.GetCurrentDirectory());
    }

    /// <summary>
    /// Returns the folder from the current directory, else the one that the game's own setup
    /// recorded in the registry when it passes the same checks, else null.
    /// </summary>
    public static string ReadDestinationFolder()
    {
      string path = ReadDestinationFolderFromCurrentDirectory();
      if (path != null)
        return path;
      using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
      using (var key = baseKey.OpenSubKey(@"SOFTWARE\LucasArts Entertainment Company LLC\X-Wing Alliance\v1.0"))
        return GetDestinationFolder(key?.GetValue("InstallPath") as string);
    }

    /// <summary>
    /// IsXWAExeVersion202 holds the IsXWADirectory check too.
    /// </summary>
    private static string GetDestinationFolder(string path)
    {
      return IsXWAExeVersion202(path) ? path : null;
    }

    private static bool DoesFileExist(string path, string fileName)
    {
      return !String.IsNullOrEmpty(path) && File.Exists(Path.Combine(path, fileName));
    }

    /// <summary>
    /// Keys match case-insensitively; spaces around key and value are trimmed. Returns null when
    /// the file or the key is missing.
    /// </summary>
    private static string ReadSetting(string xwaDirectory, string key)
    {
      if (!DoesFileExist(xwaDirectory, SettingsFileName))
        return null;
      foreach (string line in File.ReadAllLines(Path.Combine(xwaDirectory, SettingsFileName)))
      {
        int index = line.IndexOf('=');
        if (index != -1 && String.Equals(line.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase))
          return line.Substring(index + 1).Trim();
      }
      return null;
    }
  }
}
