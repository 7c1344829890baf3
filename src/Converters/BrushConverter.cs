/*
 * Turns a colour string from a binding, such as "#E60012", into a brush through Brush.Parse; other
 * values give null, and converting back is refused.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace BotwSaveManager.Converters
{
	public class BrushConverter : IValueConverter
	{
		public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
		{
			return value is string hex ? Brush.Parse(hex) : null;
		}

		public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
