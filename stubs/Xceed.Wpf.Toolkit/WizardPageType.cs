// Stand-in for Extended.Wpf.Toolkit (Xceed), which the NuGet registry here does not serve: how a
// wizard page is laid out.
namespace Xceed.Wpf.Toolkit
{
  /// <summary>
  /// Exterior: a side panel beside the title and content. Interior: a header band above the content.
  /// </summary>
  public enum WizardPageType
  {
    Exterior,
    Interior
  }
}
