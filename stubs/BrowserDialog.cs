// Stand-in for BrowserDialog of the AvaloniaGenerics.Dialogs package, which is not served here.
using Avalonia.Platform.Storage;
using BotwSaveManager;

namespace AvaloniaGenerics.Dialogs
{
	public class BrowserDialog
	{
		public static BrowserDialog Folder { get; } = new();

		public async Task<string?> ShowDialog(string title)
		{
			var folders = await App.View.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions { Title = title });
			return folders.FirstOrDefault()?.TryGetLocalPath();
		}
	}
}
