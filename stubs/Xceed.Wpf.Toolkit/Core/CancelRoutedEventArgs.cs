// Stand-in for Extended.Wpf.Toolkit (Xceed), which the NuGet registry here does not serve: the
// arguments of the wizard's Finish event.
using System.Windows;

namespace Xceed.Wpf.Toolkit.Core
{
  public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);

  /// <summary>
  /// A routed event that a handler can cancel.
  /// </summary>
  public class CancelRoutedEventArgs : RoutedEventArgs
  {
    public CancelRoutedEventArgs(RoutedEvent routedEvent, object source)
      : base(routedEvent, source)
    {
    }

    public bool Cancel { get; set; }
  }
}
