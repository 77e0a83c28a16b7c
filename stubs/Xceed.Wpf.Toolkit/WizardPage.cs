// Stand-in for Extended.Wpf.Toolkit (Xceed), which the NuGet registry here does not serve: a page
// of the wizard, with only the members that WizardWindow uses. Its look is in Themes/Generic.xaml.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
  /// <summary>
  /// A page of a Wizard. Changing what the wizard's buttons depend on updates them at once.
  /// </summary>
  public class WizardPage : ContentControl
  {
    public static readonly DependencyProperty PageTypeProperty = DependencyProperty.Register(
      nameof(PageType), typeof(WizardPageType), typeof(WizardPage));

    public static readonly DependencyProperty ExteriorPanelBackgroundProperty = DependencyProperty.Register(
      nameof(ExteriorPanelBackground), typeof(Brush), typeof(WizardPage));

    public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register(
      nameof(HeaderBackground), typeof(Brush), typeof(WizardPage));

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
      nameof(Title), typeof(string), typeof(WizardPage));

    public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
      nameof(Description), typeof(string), typeof(WizardPage));

    public static readonly DependencyProperty CanSelectNextPageProperty = DependencyProperty.Register(
      nameof(CanSelectNextPage), typeof(bool), typeof(WizardPage), new PropertyMetadata(true, OnNavigationChanged));

    public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register(
      nameof(CanFinish), typeof(bool), typeof(WizardPage), new PropertyMetadata(false, OnNavigationChanged));

    public static readonly DependencyProperty NextPageProperty = DependencyProperty.Register(
      nameof(NextPage), typeof(WizardPage), typeof(WizardPage), new PropertyMetadata(null, OnNavigationChanged));

    public static readonly DependencyProperty PreviousPageProperty = DependencyProperty.Register(
      nameof(PreviousPage), typeof(WizardPage), typeof(WizardPage), new PropertyMetadata(null, OnNavigationChanged));

    static WizardPage()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(WizardPage), new FrameworkPropertyMetadata(typeof(WizardPage)));
    }

    public WizardPageType PageType
    {
      get { return (WizardPageType)GetValue(PageTypeProperty); }
      set { SetValue(PageTypeProperty, value); }
    }

    public Brush ExteriorPanelBackground
    {
      get { return (Brush)GetValue(ExteriorPanelBackgroundProperty); }
      set { SetValue(ExteriorPanelBackgroundProperty, value); }
    }

    public Brush HeaderBackground
    {
      get { return (Brush)GetValue(HeaderBackgroundProperty); }
      set { SetValue(HeaderBackgroundProperty, value); }
    }

    public string Title
    {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    public string Description
    {
      get { return (string)GetValue(DescriptionProperty); }
      set { SetValue(DescriptionProperty, value); }
    }

    public bool CanSelectNextPage
    {
      get { return (bool)GetValue(CanSelectNextPageProperty); }
      set { SetValue(CanSelectNextPageProperty, value); }
    }

    public bool CanFinish
    {
      get { return (bool)GetValue(CanFinishProperty); }
      set { SetValue(CanFinishProperty, value); }
    }

    /// <summary>
    /// The page that Next opens; when null, the following page.
    /// </summary>
    public WizardPage NextPage
    {
      get { return (WizardPage)GetValue(NextPageProperty); }
      set { SetValue(NextPageProperty, value); }
    }

    /// <summary>
    /// The page that Back opens; when null, the preceding page.
    /// </summary>
    public WizardPage PreviousPage
    {
      get { return (WizardPage)GetValue(PreviousPageProperty); }
      set { SetValue(PreviousPageProperty, value); }
    }

    private static void OnNavigationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // The pages are the wizard's items, so the wizard is their logical parent.
      (((WizardPage)d).Parent as Wizard)?.UpdateButtons();
    }
  }
}
