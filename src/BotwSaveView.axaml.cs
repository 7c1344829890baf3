/*
 * Loads the control's XAML layout and, when given a save, binds the control to a new view model
 * wrapping that save.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using AvaloniaGenerics.Dialogs;
using BotwSaveManager.Core;
using BotwSaveManager.ViewModels;

namespace BotwSaveManager.Views
{
	public partial class BotwSaveView : UserControl
	{
		/// <summary>
		/// Leaves DataContext unset, so the control inherits it from its parent.
		/// </summary>
		public BotwSaveView()
		{
			InitializeComponent();
		}

		public BotwSaveView(BotwSave save)
		{
			InitializeComponent();
			DataContext = new BotwSaveViewModel(save);
		}
	}
}
