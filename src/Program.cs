/*
 * Starts the Avalonia desktop app and builds an empty main window in code. When the window opens,
 * it loads the save folder given as the first command-line argument or picked in a folder dialog.
 * F1 opens the help dialog, and an error while loading is shown in a message box instead of ending
 * the app.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input;
using Avalonia.Themes.Fluent;
using AvaloniaGenerics.Dialogs;
using BotwSaveManager.Core;
using BotwSaveManager.Views;

namespace BotwSaveManager
{
	public class App : Application
	{
		/// <summary>
		/// Set once in OnFrameworkInitializationCompleted; dialogs and the view model use it as
		/// owner and content host.
		/// </summary>
		public static Window View { get; private set; } = null!;

		[STAThread]
		public static void Main(string[] args)
		{
			AppBuilder.Configure<App>().UsePlatformDetect().StartWithClassicDesktopLifetime(args);
		}

		public override void Initialize()
		{
			Styles.Add(new FluentTheme());
		}

		public override void OnFrameworkInitializationCompleted()
		{
			var desktop = (IClassicDesktopStyleApplicationLifetime)ApplicationLifetime!;
			desktop.MainWindow = View = new Window { Title = "Botw Save Manager" };
			View.KeyDown += (_, e) =>
			{
				if (e.Key == Key.F1)
				{
					new HelpView().ShowDialog(View);
				}
			};
			View.Opened += async (_, _) =>
			{
				try
				{
					string? folder = desktop.Args?.FirstOrDefault() ?? await BrowserDialog.Folder.ShowDialog("Open a save folder");
					if (folder != null)
					{
						View.Content = new BotwSaveView(new BotwSave(folder));
					}
				}
				catch (Exception e)
				{
					await MessageBox.Show(e.Message, "Error");
				}
			};
		}
	}
}
