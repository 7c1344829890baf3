// Stand-in for MessageBox of the AvaloniaGenerics.Dialogs package, which is not served here.
using Avalonia;
using Avalonia.Controls;
using BotwSaveManager;

namespace AvaloniaGenerics.Dialogs
{
	public static class MessageBox
	{
		public static Task Show(string message, string title)
		{
			Window dialog = new() { Title = title, SizeToContent = SizeToContent.WidthAndHeight };
			Button ok = new() { Content = "OK", IsDefault = true };
			ok.Click += (_, _) => dialog.Close();
			dialog.Content = new StackPanel { Margin = new Thickness(20), Spacing = 15, Children = { new TextBlock { Text = message }, ok } };
			return dialog.ShowDialog(App.View);
		}
	}
}
