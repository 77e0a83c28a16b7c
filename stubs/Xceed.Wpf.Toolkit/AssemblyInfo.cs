// Stand-in for Extended.Wpf.Toolkit (Xceed), which the NuGet registry here does not serve: only the
// wizard that WizardWindow uses. The real package can replace this project.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
