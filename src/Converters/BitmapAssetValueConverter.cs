/*
 * Turns a string path from a binding into a Bitmap loaded from the app's embedded assets; other
 * values give null, and converting back is refused.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace BotwSaveManager.Converters
{
	public class BitmapAssetValueConverter : IValueConverter
	{
		public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
		{
			// The path is appended straight to the resource base, so it must start with a slash,
			// as "/Assets/WiiU.png" does.
			return value is string path ? new Bitmap(AssetLoader.Open(new Uri("avares://BotwSaveManager" + path))) : null;
		}

		public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
