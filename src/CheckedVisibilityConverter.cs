using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace XwaInstallerLib
{
  /// <summary>
  /// Takes the controlling group's Visibility and the controlling toggle's IsChecked, in this order,
  /// and gives Visible only when the group is visible and the toggle is checked.
  /// </summary>
  public class CheckedVisibilityConverter : IMultiValueConverter
  {
    public static readonly CheckedVisibilityConverter Default = new CheckedVisibilityConverter();

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      bool isVisible = values[0] is Visibility && (Visibility)values[0] == Visibility.Visible;
      bool isChecked = values[1] is bool && (bool)values[1];
      return isVisible && isChecked ? Visibility.Visible : Visibility.Collapsed;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
