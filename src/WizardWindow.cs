/*
 * Builds and runs a setup wizard whose content comes from Package.json and a few optional files in
 * the working directory. The package groups become GroupBoxes of RadioButtons or CheckBoxes, and
 * the page chain includes only the folder pages whose Validate flag is on. Folder text boxes are
 * prefilled from XwaSettings. The Loaded handler runs its steps in a fixed order, because later
 * steps read controls and text that earlier ones fill. Browse handlers validate each chosen folder
 * before enabling Next. Wizard_Finish copies the chosen paths and the checked items of visible
 * groups into the read-only result properties.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace XwaInstallerLib
{
  public partial class WizardWindow : Window
  {
    /// <summary>
    /// All five names are relative paths, so File.Exists, File.OpenRead and File.ReadAllText
    /// resolve them against the process's current directory. Only Package.json is required; a
    /// missing or malformed one throws inside WizardWindow_Loaded.
    /// </summary>
    private const string ModernHeaderImageFilePath = "modern-header.bmp";
    private const string ModernWizardImageFilePath = "modern-wizard.bmp";
    private const string LicenseFilePath = "License.rtf";
    private const string ReadmeFilePath = "Readme.rtf";
    private const string PackageConfigFilePath = "Package.json";

    public WizardWindow()
    {
      InitializeComponent();
    }

    #region Internal window logic

    /// <summary>
    /// Any exception from any step is shown in full and the window closes, so a bad Package.json
    /// stops setup before any page is usable.
    /// </summary>
    private void WizardWindow_Loaded(object sender, RoutedEventArgs e)
    {
      try
      {
        // Must run before SetPackageBinding, which searches the group boxes and toggles built
        // here.
        SetPackageProperties();
        SetPackageBinding();
        // Must precede the three folder defaults, since each of them reads folderTextBox.Text and
        // does nothing while it is empty.
        SetDefaultDestinationFolder();
        SetDefaultXWingFolder();
        SetDefaultTieFighterFolder();
        SetDefaultXWingVsTieFighterFolder();
        LoadModernWizardImageResource();
        LoadLicense();
        LoadReadme();
        // Runs after all defaults because it may jump straight to componentsPage.
        InitWizard();
        // Set the title and context after initialization.
        Title = PackageName + " " + PackageVersion + " " + PackageGuiText.SetupText;
        DataContext = this;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString(), "XwaInstallerLib Config Error", MessageBoxButton.OK, MessageBoxImage.Error);
        Close();
      }
    }

    /// <summary>
    /// Only read in InitWizardCurrentDirectory during Loaded, so it must be set before the window
    /// is shown.
    /// </summary>
    public bool SkipReadmePage { get; set; }

    /// <summary>
    /// Stays false unless Wizard_Finish ran; the path, item and option properties below are filled
    /// only there.
    /// </summary>
    public bool IsSelectedResultSet { get; private set; }

    public string SelectedInstallPath { get; private set; }

    public string XWingInstallPath { get; private set; }

    public string TieFighterInstallPath { get; private set; }

    public string XWingVsTieFighterInstallPath { get; private set; }

    /// <summary>
    /// Each tuple holds an item's key and its display name, which is prefixed with the group header
    /// and " - " when the group has one.
    /// </summary>
    public List<Tuple<string, string>> SelectedPackageItems { get; private set; }

    public bool LogSelectedComponents { get; private set; }

    public bool CreateDesktopShortcuts { get; private set; }

    /// <summary>
    /// These three flags decide which folder pages join the page chain, whether defaults are
    /// prefilled, and which current-directory checks InitWizardCurrentDirectory applies.
    /// </summary>
    public bool ValidateXWingDirectory { get; set; }

    public bool ValidateTieFighterDirectory { get; set; }

    public bool ValidateXWingVsTieFighterDirectory { get; set; }

    public string PackageCompany { get; set; }

    public string PackageName { get; set; }

    public string PackageNameShort { get; set; }

    public string PackageTitle { get; set; }

    public string PackageTitleCompleted { get; set; }

    public string PackageVersion { get; set; }

    public string PackageVersionDate { get; set; }

    public SetupGuiText PackageGuiText { get; set; }

    private void SetPackageProperties()
    {
      var setupPackage = JsonConvert.DeserializeObject<SetupPackage>(File.ReadAllText(PackageConfigFilePath));
      ValidateXWingDirectory = setupPackage.ValidateXWingDirectory;
      ValidateTieFighterDirectory = setupPackage.ValidateTieFighterDirectory;
      ValidateXWingVsTieFighterDirectory = setupPackage.ValidateXWingVsTieFighterDirectory;
      PackageCompany = setupPackage.Company;
      PackageName = setupPackage.Name;
      PackageNameShort = setupPackage.NameShort;
      PackageTitle = setupPackage.Title;
      PackageTitleCompleted = setupPackage.TitleCompleted;
      PackageVersion = setupPackage.Version;
      PackageVersionDate = setupPackage.VersionDate;
      PackageGuiText = setupPackage.GuiText;

      foreach (var group in setupPackage.Groups)
      {
        // The VisibilityKey is kept in Tag so SetPackageBinding can later tie this group's
        // visibility to the item with that key.
        var groupBox = new GroupBox { Tag = group.VisibilityKey };
        packageGroupsPanel.Children.Add(groupBox);
        // A header is only set for named groups, and Wizard_Finish prefixes item names only when
        // it finds a Run header.
        if (!String.IsNullOrEmpty(group.Name))
          groupBox.Header = new Run { Text = group.Name, FontWeight = FontWeights.Bold };

        var stackPanel = new StackPanel();
        groupBox.Content = stackPanel;

        foreach (var item in group.Items)
        {
          var textBlock = new TextBlock { Text = item.Name, ToolTip = item.Description, TextWrapping = TextWrapping.Wrap };
          // Lets tooltips still appear for fixed items, whose toggles are disabled.
          ToolTipService.SetShowOnDisabled(textBlock, true);
          // Switch groups use RadioButtons; with no GroupName set, WPF makes the buttons sharing
          // this StackPanel mutually exclusive.
          if (group.IsSwitch)
          {
            var toggle = new RadioButton { Tag = item.Key, Content = textBlock, ToolTip = item.Description, IsEnabled = !item.IsFixed, FontWeight = item.IsFixed ? FontWeights.Bold : FontWeights.Normal };
            ToolTipService.SetShowOnDisabled(toggle, true);
            stackPanel.Children.Add(toggle);
            // A fixed radio item is never checked: IsFixed true with IsSelected true gives !true
            // && true, which is false.
            toggle.IsChecked = !item.IsFixed && item.IsSelected;
          }
          else
          {
            // Unlike radio items, a fixed check box keeps IsSelected as its state, so a fixed,
            // selected item is reported by Wizard_Finish whenever its group is visible.
            var toggle = new CheckBox { Tag = item.Key, Content = textBlock, ToolTip = item.Description, IsChecked = item.IsSelected, IsEnabled = !item.IsFixed };
            ToolTipService.SetShowOnDisabled(toggle, true);
            stackPanel.Children.Add(toggle);
          }
        }
      }
    }

    /// <summary>
    /// For each group with a VisibilityKey, finds the toggle tagged with that key and binds the
    /// group's Visibility to both that toggle's IsChecked and its parent group's Visibility through
    /// CheckedVisibilityConverter. Hiding a parent group can therefore reach dependent groups. A
    /// key matching no item leaves the group with no binding.
    /// </summary>
    private void SetPackageBinding()
    {
      foreach (GroupBox g in packageGroupsPanel.Children)
      {
        var key = (string)g.Tag;
        if (!String.IsNullOrEmpty(key))
        {
          var toggle = GetItemBoxByTag(key);
          if (toggle != null)
          {
            var group = GetItemBoxGroup(toggle);
            var multiBinding = new MultiBinding { Converter = CheckedVisibilityConverter.Default };
            multiBinding.Bindings.Add(new Binding("Visibility") { Source = group });
            multiBinding.Bindings.Add(new Binding("IsChecked") { Source = toggle });
            g.SetBinding(GroupBox.VisibilityProperty, multiBinding);
          }
        }
      }
    }
    
    /// <summary>
    /// Linear search in panel order, so with duplicate keys the first toggle wins; returns null
    /// when nothing matches. The foreach cast holds because RadioButton and CheckBox both derive
    /// from ToggleButton.
    /// </summary>
    private ToggleButton GetItemBoxByTag(string tag)
    {
      foreach (GroupBox groupBox in packageGroupsPanel.Children)
      {
        var stackPanel = groupBox.Content as StackPanel;
        if (stackPanel != null)
        {
          foreach (ToggleButton toggle in stackPanel.Children)
            if ((string)toggle.Tag == tag)
              return toggle;
        }
      }
      return null;
    }

    /// <summary>
    /// Walks toggle to StackPanel to GroupBox, the shape built in SetPackageProperties; any other
    /// parent chain yields null.
    /// </summary>
    private GroupBox GetItemBoxGroup(ToggleButton itemBox)
    {
      var stackPanel = itemBox.Parent as StackPanel;
      if (stackPanel != null)
      {
        var group = stackPanel.Parent as GroupBox;
        if (group != null)
          return group;
      }
      return null;
    }

    /// <summary>
    /// Prefills the stored destination and enables Next; when nothing is stored, the page keeps its
    /// initial state and a folder must be browsed.
    /// </summary>
    private void SetDefaultDestinationFolder()
    {
      string selectedInstallPath = XwaSettings.ReadDestinationFolder();
      if (!String.IsNullOrEmpty(selectedInstallPath))
      {
        folderTextBox.Text = selectedInstallPath;
        destinationFolderPage.CanSelectNextPage = true;
      }
    }

    /// <summary>
    /// Fills the folder only when validation is on, the box is still empty, a destination is known,
    /// a setting is stored for it and IsXWingDirectory accepts that path. Any failed check leaves
    /// the page untouched. The two methods below repeat these five checks for their own folders.
    /// </summary>
    private void SetDefaultXWingFolder()
    {
      if (!ValidateXWingDirectory)
        return;
      if (!String.IsNullOrEmpty(xwingFolderTextBox.Text))
        return;
      string destinationFolder = folderTextBox.Text;
      if (String.IsNullOrEmpty(destinationFolder))
        return;
      string xwingDirectoryPath = XwaSettings.ReadXWingDirectorySetting(destinationFolder);
      if (String.IsNullOrEmpty(xwingDirectoryPath))
        return;
      if (!XwaSettings.IsXWingDirectory(xwingDirectoryPath))
        return;
      xwingFolderTextBox.Text = xwingDirectoryPath;
      xwingFolderPage.CanSelectNextPage = true;
    }

    private void SetDefaultTieFighterFolder()
    {
      if (!ValidateTieFighterDirectory)
        return;
      if (!String.IsNullOrEmpty(tieFighterFolderTextBox.Text))
        return;
      string destinationFolder = folderTextBox.Text;
      if (String.IsNullOrEmpty(destinationFolder))
        return;
      string tieFighterDirectoryPath = XwaSettings.ReadTieFighterDirectorySetting(destinationFolder);
      if (String.IsNullOrEmpty(tieFighterDirectoryPath))
        return;
      if (!XwaSettings.IsTieFighterDirectory(tieFighterDirectoryPath))
        return;
      tieFighterFolderTextBox.Text = tieFighterDirectoryPath;
      tieFighterFolderPage.CanSelectNextPage = true;
    }

    private void SetDefaultXWingVsTieFighterFolder()
    {
      if (!ValidateXWingVsTieFighterDirectory)
        return;
      if (!String.IsNullOrEmpty(xwingVsTieFighterFolderTextBox.Text))
        return;
      string destinationFolder = folderTextBox.Text;
      if (String.IsNullOrEmpty(destinationFolder))
        return;
      string xwingVsTieFighterDirectoryPath = XwaSettings.ReadXWingVsTieFighterDirectorySetting(destinationFolder);
      if (String.IsNullOrEmpty(xwingVsTieFighterDirectoryPath))
        return;
      if (!XwaSettings.IsXWingVsTieFighterDirectory(xwingVsTieFighterDirectoryPath))
        return;
      xwingVsTieFighterFolderTextBox.Text = xwingVsTieFighterDirectoryPath;
      xwingVsTieFighterFolderPage.CanSelectNextPage = true;
    }

    /// <summary>
    /// Each image is optional; a missing file leaves the XAML resource as it is. The wizard bitmap
    /// feeds two resources: the modernwizardimage2 brush and the second canvas of
    /// modernwizardimage. The header bitmap feeds the first canvas. Brushes are frozen once filled,
    /// and a frozen Freezable throws if changed, so this runs only once.
    /// </summary>
    private void LoadModernWizardImageResource()
    {
      if (File.Exists(ModernWizardImageFilePath))
      {
        var modernWizardImage2 = Resources["modernwizardimage2"] as ImageBrush;
        BitmapImage bitmapImage = new BitmapImage(new Uri(ModernWizardImageFilePath, UriKind.Relative));
        modernWizardImage2.ImageSource = bitmapImage;
        modernWizardImage2.ImageSource.Freeze();
        // The viewport is set from the bitmap's pixel size rather than its DIP size.
        modernWizardImage2.Viewport = new Rect(0, 0, bitmapImage.PixelWidth, bitmapImage.PixelHeight);
        modernWizardImage2.Freeze();
      }

      if (File.Exists(ModernHeaderImageFilePath))
      {
        // Children[0] is assumed to be the header canvas and Children[1] the wizard canvas; a
        // non-Canvas child is skipped by the null check.
        var headerCanvas = ((Resources["modernwizardimage"] as VisualBrush).Visual as StackPanel).Children[0] as Canvas;
        if (headerCanvas != null)
        {
          var source = new BitmapImage(new Uri(ModernHeaderImageFilePath, UriKind.Relative));
          // BitmapImage.Width and Height are in device-independent units, so the canvas matches
          // the image's DPI-scaled size.
          headerCanvas.Width = source.Width;
          headerCanvas.Height = source.Height;
          var imageBrush = headerCanvas.Background as ImageBrush;
          if (imageBrush != null)
          {
            imageBrush.ImageSource = source;
            imageBrush.ImageSource.Freeze();
            imageBrush.Freeze();
          }
        }
      }

      if (File.Exists(ModernWizardImageFilePath))
      {
        var wizardCanvas = ((Resources["modernwizardimage"] as VisualBrush).Visual as StackPanel).Children[1] as Canvas;
        if (wizardCanvas != null)
        {
          var source = new BitmapImage(new Uri(ModernWizardImageFilePath, UriKind.Relative));
          wizardCanvas.Width = source.Width;
          wizardCanvas.Height = source.Height;
          var imageBrush = wizardCanvas.Background as ImageBrush;
          if (imageBrush != null)
          {
            imageBrush.ImageSource = source;
            imageBrush.ImageSource.Freeze();
            imageBrush.Freeze();
          }
        }
      }
    }

    /// <summary>
    /// Loading into Selection replaces the empty document's content with the RTF; without the file
    /// the box stays as defined in XAML.
    /// </summary>
    private void LoadLicense()
    {
      if (File.Exists(LicenseFilePath))
      {
        using (var stream = File.OpenRead(LicenseFilePath))
          licenseTextBox.Selection.Load(stream, DataFormats.Rtf);
      }
    }

    private void LoadReadme()
    {
      if (File.Exists(ReadmeFilePath))
      {
        using (var stream = File.OpenRead(ReadmeFilePath))
          readmeTextBox.Selection.Load(stream, DataFormats.Rtf);
      }
    }

    /// <summary>
    /// The components log box is pre-checked only when the current directory resolves to a
    /// destination. InitWizardPages must run before InitWizardCurrentDirectory, which may overwrite
    /// the informationPage link.
    /// </summary>
    private void InitWizard()
    {
      componentsLogButton.IsChecked = XwaSettings.ReadDestinationFolderFromCurrentDirectory() != null;
      createDesktopShortcutsButton.IsChecked = true;
      InitWizardPages();
      InitWizardCurrentDirectory();
    }

    /// <summary>
    /// Links destinationFolderPage, the enabled folder pages and componentsPage both ways. With
    /// only the first and third flags on, the chain is destination, xwingFolderPage,
    /// xwingVsTieFighterFolderPage, components; Back walks it in reverse.
    /// </summary>
    private void InitWizardPages()
    {
      var folderPages = new List<Xceed.Wpf.Toolkit.WizardPage>();
      if (ValidateXWingDirectory)
        folderPages.Add(xwingFolderPage);
      if (ValidateTieFighterDirectory)
        folderPages.Add(tieFighterFolderPage);
      if (ValidateXWingVsTieFighterDirectory)
        folderPages.Add(xwingVsTieFighterFolderPage);

      if (folderPages.Count == 0)
      {
        destinationFolderPage.NextPage = componentsPage;
        componentsPage.PreviousPage = destinationFolderPage;
      }
      else
      {
        destinationFolderPage.NextPage = folderPages[0];
        for (int i = 0; i < folderPages.Count; i++)
        {
          if (i == 0)
            folderPages[i].PreviousPage = destinationFolderPage;
          else
            folderPages[i].PreviousPage = folderPages[i - 1];

          if (i == folderPages.Count - 1)
            folderPages[i].NextPage = componentsPage;
          else
            folderPages[i].NextPage = folderPages[i + 1];
        }
        componentsPage.PreviousPage = folderPages[folderPages.Count - 1];
      }
    }

    /// <summary>
    /// When the current directory holds a destination whose referenced folders pass every enabled
    /// validation, informationPage links directly to componentsPage, bypassing the license,
    /// destination and folder pages. An empty result or any failed check returns before the links
    /// change.
    /// </summary>
    private void InitWizardCurrentDirectory()
    {
      string destinationFolder = XwaSettings.ReadDestinationFolderFromCurrentDirectory();
      if (String.IsNullOrEmpty(destinationFolder))
        return;
      if (ValidateXWingDirectory && !XwaSettings.DoesXWADirectoryReferenceValidXWingDirectory(destinationFolder))
        return;
      if (ValidateTieFighterDirectory && !XwaSettings.DoesXWADirectoryReferenceValidTieFighterDirectory(destinationFolder))
        return;
      if (ValidateXWingVsTieFighterDirectory && !XwaSettings.DoesXWADirectoryReferenceValidXWingVsTieFighterDirectory(destinationFolder))
        return;
      informationPage.NextPage = componentsPage;
      componentsPage.PreviousPage = informationPage;
      if (SkipReadmePage)
      {
        // Jumping past the license page requires accepting it here, since that page is never
        // visited.
        licenseAcceptButton.IsChecked = true;
        wizard.CurrentPage = componentsPage;
      }
    }

    /// <summary>
    /// Collects only checked toggles in visible groups, so items in groups hidden by the visibility
    /// bindings are dropped even if checked. IsChecked == true also excludes null. For example,
    /// header Sound and item Music give the tuple (key, "Sound - Music").
    /// </summary>
    private void Wizard_Finish(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
    {
      var selectedPackageItems = new List<Tuple<string, string>>();
      foreach (GroupBox g in packageGroupsPanel.Children)
      {
        if (g.Visibility == Visibility.Visible)
        {
          var groupName = string.Empty;
          var groupHeader = g.Header as Run;
          if (groupHeader != null)
            groupName = groupHeader.Text;

          var stackPanel = g.Content as StackPanel;
          if (stackPanel != null)
          {
            foreach (ToggleButton toggle in stackPanel.Children)
            {
              if (toggle.IsChecked == true)
              {
                var itemTag = (string)toggle.Tag;
                // Content is always the TextBlock created in SetPackageProperties, so this cast
                // holds for every toggle.
                var itemName = ((TextBlock)toggle.Content).Text;
                if (!string.IsNullOrEmpty(groupName))
                  itemName = groupName + " - " + itemName;
                selectedPackageItems.Add(Tuple.Create(itemTag, itemName));
              }
            }
          }
        }
      }
      // The folder boxes are read as they stand even when their page was not in the chain,
      // yielding an empty string or a prefilled path.
      SelectedInstallPath = folderTextBox.Text;
      XWingInstallPath = xwingFolderTextBox.Text;
      TieFighterInstallPath = tieFighterFolderTextBox.Text;
      XWingVsTieFighterInstallPath = xwingVsTieFighterFolderTextBox.Text;
      SelectedPackageItems = selectedPackageItems;
      // Both boxes are given bool values in InitWizard, so Value reads a set state here.
      LogSelectedComponents = componentsLogButton.IsChecked.Value;
      CreateDesktopShortcuts = createDesktopShortcutsButton.IsChecked.Value;
      IsSelectedResultSet = true;
    }

    /// <summary>
    /// Rejects a folder that fails IsXWADirectory or IsXWAExeVersion202, leaving the previous text
    /// and Next state unchanged. The default calls after a valid choice skip any folder box that
    /// already has text, so a new destination does not replace earlier choices.
    /// </summary>
    private void OpenButton_Click(object sender, RoutedEventArgs e)
    {
      var openFolderDialog = new WPFFolderBrowser.WPFFolderBrowserDialog { Title = "Select the folder to " + PackageGuiText.InstallTextLower + " the " + PackageName + " in:" };
      if (openFolderDialog.ShowDialog(this) == true)
      {
        if (!XwaSettings.IsXWADirectory(openFolderDialog.FileName))
        {
          string message =
              "WARNING: Invalid X-Wing: Alliance Destination Folder!!\n\n" +
              "X-Wing: Alliance has NOT been Detected in the Destination Folder you've selected.\n\n" +
              "Please select a valid X-Wing: Alliance Destination Folder or reinstall X-Wing: Alliance and try again.";
          MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        if (!XwaSettings.IsXWAExeVersion202(openFolderDialog.FileName))
        {
          string message =
              "WARNING: Incorrect game version!!\n\n" +
              "X-Wing: Alliance has not yet been updated to version 2.02.\n\n" +
              "Please install the xwaupd202.exe before attempting to " + PackageGuiText.InstallTextLower + " the " + PackageName + ".";
          MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        // Next becomes available only after both checks pass.
        folderTextBox.Text = openFolderDialog.FileName;
        destinationFolderPage.CanSelectNextPage = true;
        // Choosing a destination prefills the validated earlier-game folders from the settings
        // stored for it.
        SetDefaultXWingFolder();
        SetDefaultTieFighterFolder();
        SetDefaultXWingVsTieFighterFolder();
      }
    }

    /// <summary>
    /// Same pattern as OpenButton_Click with a single check: an invalid folder shows an error and
    /// leaves the text box and Next as they were.
    /// </summary>
    private void XWingOpenButton_Click(object sender, RoutedEventArgs e)
    {
      var openFolderDialog = new WPFFolderBrowser.WPFFolderBrowserDialog { Title = "Select the folder in which X-Wing is " + PackageGuiText.InstalledTextLower + ":" };
      if (openFolderDialog.ShowDialog(this) == true)
      {
        if (!XwaSettings.IsXWingDirectory(openFolderDialog.FileName))
        {
          string message =
              "WARNING: Invalid X-Wing Folder!!\n\n" +
              "X-Wing has NOT been Detected in the Folder you've selected.\n\n" +
              "Please select a valid X-Wing Folder or reinstall X-Wing and try again.";
          MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        xwingFolderTextBox.Text = openFolderDialog.FileName;
        xwingFolderPage.CanSelectNextPage = true;
      }
    }

    /// <summary>
    /// Same single-check pattern, using IsTieFighterDirectory for tieFighterFolderTextBox.
    /// </summary>
    private void TieFighterOpenButton_Click(object sender, RoutedEventArgs e)
    {
      var openFolderDialog = new WPFFolderBrowser.WPFFolderBrowserDialog { Title = "Select the folder in which TIE Fighter is " + PackageGuiText.InstalledTextLower + ":" };
      if (openFolderDialog.ShowDialog(this) == true)
      {
        if (!XwaSettings.IsTieFighterDirectory(openFolderDialog.FileName))
        {
          string message =
              "WARNING: Invalid TIE Fighter Folder!!\n\n" +
              "TIE Fighter has NOT been Detected in the Folder you've selected.\n\n" +
              "Please select a valid TIE Fighter Folder or reinstall TIE Fighter and try again.";
          MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        tieFighterFolderTextBox.Text = openFolderDialog.FileName;
        tieFighterFolderPage.CanSelectNextPage = true;
      }
    }

    /// <summary>
    /// Same single-check pattern, using IsXWingVsTieFighterDirectory for its own text box.
    /// </summary>
    private void XWingVsTieFighterOpenButton_Click(object sender, RoutedEventArgs e)
    {
      var openFolderDialog = new WPFFolderBrowser.WPFFolderBrowserDialog { Title = "Select the folder in which X-Wing vs TIE Fighter is " + PackageGuiText.InstalledTextLower + ":" };
      if (openFolderDialog.ShowDialog(this) == true)
      {
        if (!XwaSettings.IsXWingVsTieFighterDirectory(openFolderDialog.FileName))
        {
          string message =
              "WARNING: Invalid X-Wing vs TIE Fighter Folder!!\n\n" +
              "X-Wing vs TIE Fighter has NOT been Detected in the Folder you've selected.\n\n" +
              "Please select a valid X-Wing vs TIE Fighter Folder or reinstall X-Wing vs TIE Fighter and try again.";
          MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        xwingVsTieFighterFolderTextBox.Text = openFolderDialog.FileName;
        xwingVsTieFighterFolderPage.CanSelectNextPage = true;
      }
    }

    /// <summary>
    /// Fires when a license or readme box is shown; it takes logical and keyboard focus and moves
    /// the caret to the document start, so reading and scrolling begin at the top.
    /// </summary>
    private void RichTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if ((bool)e.NewValue)
      {
        var richTextBox = (RichTextBox)sender;
        richTextBox.Focus();
        Keyboard.Focus(richTextBox);
        richTextBox.CaretPosition = richTextBox.CaretPosition.DocumentStart;
      }
    }

    private void RichTextBox_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      // Hands the link's URI string to Process.Start to open it outside the wizard.
      Process.Start(e.Uri.ToString());
    }

    #endregion
  }
}
