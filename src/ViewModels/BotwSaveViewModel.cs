/*
 * Backs the view of an opened save: picks the platform's image and accent colour, and converts the
 * save into a chosen folder, then clears the window.
 */
using Avalonia;
using AvaloniaGenerics.Dialogs;
using BotwSaveManager.Core;

namespace BotwSaveManager.ViewModels
{
	public class BotwSaveViewModel
	{
		public BotwSaveViewModel(BotwSave save)
		{
			BotwSave = save;
		}

		public BotwSave BotwSave { get; }

		public string Image => BotwSave.SaveType == SaveType.Switch ? "/Assets/Switch.png" : "/Assets/WiiU.png";

		public string AccentBrush => BotwSave.SaveType == SaveType.Switch ? "#E60012" : "#009AC7";

		/// <summary>
		/// Adds 4 pixels of bottom padding when more than seven slots are listed; each read rescans
		/// the folder.
		/// </summary>
		public Thickness RezisePadding => new(0, 0, 0, BotwSave.VersionList.Count > 7 ? 4 : 0);

		public async Task Convert()
		{
			try
			{
				string? folder = await BrowserDialog.Folder.ShowDialog("Choose the folder for the converted save");
				if (folder != null)
				{
					// Runs on a worker thread so the window stays responsive; afterwards SaveType
					// already names the new platform.
					await Task.Run(() => BotwSave.ConvertPlatform(folder));
					await MessageBox.Show($"The save is now for the {(BotwSave.SaveType == SaveType.WiiU ? "Wii U" : "Switch")}.", "Converted");
					Cancel();
				}
			}
			catch (Exception e)
			{
				await MessageBox.Show(e.Message, "Error");
			}
		}

		public void Cancel()
		{
			App.View.Content = null;
		}
	}
}
