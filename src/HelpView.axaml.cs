/*
 * A window that loads its XAML layout and uses itself as its data context, with a Quit method that
 * closes it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace BotwSaveManager.Views
{
    public class HelpView : Window
    {
        public HelpView()
        {
            InitializeComponent();
            // Bindings in the window's markup resolve against this window, so they can refer to
            // its public members, such as Quit.
            DataContext = this;
        }

        public void Quit()
        {
            Close();
        }

        public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
