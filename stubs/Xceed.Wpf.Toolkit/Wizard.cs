// Stand-in for Extended.Wpf.Toolkit (Xceed), which the NuGet registry here does not serve: the
// wizard, with only the members that WizardWindow uses. Its look is in Themes/Generic.xaml.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit.Core;

namespace Xceed.Wpf.Toolkit
{
  /// <summary>
  /// Shows its current WizardPage above Back, Next, Finish and Cancel buttons.
  /// </summary>
  public class Wizard : ItemsControl
  {
    public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register(
      nameof(CurrentPage), typeof(WizardPage), typeof(Wizard), new PropertyMetadata(null, (d, e) => ((Wizard)d).UpdateButtons()));

    public static readonly RoutedEvent FinishEvent = EventManager.RegisterRoutedEvent(
      nameof(Finish), RoutingStrategy.Bubble, typeof(CancelRoutedEventHandler), typeof(Wizard));

    private Button backButton;
    private Button nextButton;
    private Button finishButton;

    static Wizard()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(Wizard), new FrameworkPropertyMetadata(typeof(Wizard)));
    }

    public event CancelRoutedEventHandler Finish
    {
      add { AddHandler(FinishEvent, value); }
      remove { RemoveHandler(FinishEvent, value); }
    }

    public bool FinishButtonClosesWindow { get; set; }

    /// <summary>
    /// The page shown; the first page until set.
    /// </summary>
    public WizardPage CurrentPage
    {
      get { return (WizardPage)GetValue(CurrentPageProperty); }
      set { SetValue(CurrentPageProperty, value); }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      backButton = (Button)GetTemplateChild("PART_Back");
      nextButton = (Button)GetTemplateChild("PART_Next");
      finishButton = (Button)GetTemplateChild("PART_Finish");
      backButton.Click += (sender, e) => CurrentPage = CurrentPage.PreviousPage ?? GetPageAt(-1);
      nextButton.Click += (sender, e) => CurrentPage = CurrentPage.NextPage ?? GetPageAt(1);
      finishButton.Click += FinishButton_Click;
      ((Button)GetTemplateChild("PART_Cancel")).Click += (sender, e) => Window.GetWindow(this)?.Close();
      UpdateButtons();
    }

    protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
    {
      base.OnItemsChanged(e);
      if (CurrentPage == null && Items.Count > 0)
        CurrentPage = (WizardPage)Items[0];
      UpdateButtons();
    }

    internal void UpdateButtons()
    {
      if (backButton == null)
        return;
      var page = CurrentPage;
      backButton.IsEnabled = page != null && (page.PreviousPage ?? GetPageAt(-1)) != null;
      nextButton.IsEnabled = page != null && page.CanSelectNextPage && (page.NextPage ?? GetPageAt(1)) != null;
      finishButton.IsEnabled = page != null && page.CanFinish;
    }

    /// <summary>
    /// Returns the page at this offset from the current page in item order, or null.
    /// </summary>
    private WizardPage GetPageAt(int offset)
    {
      int index = Items.IndexOf(CurrentPage) + offset;
      return index >= 0 && index < Items.Count ? (WizardPage)Items[index] : null;
    }

    private void FinishButton_Click(object sender, RoutedEventArgs e)
    {
      var args = new CancelRoutedEventArgs(FinishEvent, this);
      RaiseEvent(args);
      if (!args.Cancel && FinishButtonClosesWindow)
        Window.GetWindow(this)?.Close();
    }
  }
}
