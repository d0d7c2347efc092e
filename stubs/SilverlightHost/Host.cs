// Stand-in for the Silverlight browser plug-in: it starts App, prints the page, and takes one user action a line:
// a button's x:Name clicks it; a text box's x:Name, a space and text types the text and moves the focus away.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UserDefineDataPagerControl;

namespace SilverlightHost
{
    public static class Host
    {
        public static void Main()
        {
            App app = Start();
            Print(app);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                Act(app, line);
                Print(app);
            }
            // Exit is raised when input ends, not when the hosting page closes as in the plug-in.
            app.OnExit();
        }

        public static App Start()
        {
            var app = new App();
            app.OnStartup();
            return app;
        }

        public static void Act(App app, string line)
        {
            string[] parts = line.Split(' ', 2);
            FrameworkElement target = Tree(app.RootVisual).FirstOrDefault(element => element.Name == parts[0]);
            try
            {
                if (target is Button button)
                    button.OnClick();
                else if (target is TextBox textBox)
                {
                    textBox.Text = parts.Length > 1 ? parts[1] : "";
                    textBox.OnLostFocus();
                }
                else
                    Console.WriteLine("No button or text box is named " + parts[0]);
            }
            catch (Exception ex)
            {
                if (!app.OnUnhandledException(ex))
                    throw;
            }
            // Queued dispatcher work runs synchronously after each action here, where the plug-in
            // would run it later on the UI thread.
            Deployment.Current.Dispatcher.RunQueued();
        }

        private static void Print(App app)
        {
            foreach (FrameworkElement element in Tree(app.RootVisual))
            {
                if (element is DataGrid grid && grid.ItemsSource != null)
                    foreach (object item in grid.ItemsSource)
                        Console.WriteLine(grid.AutoGenerateColumns ? string.Join(" | ", item.GetType().GetProperties().Select(p => p.Name + ": " + p.GetValue(item))) : item);
                else if (element is TextBlock textBlock)
                    Console.WriteLine(textBlock.Text);
                else if (element is TextBox textBox)
                    Console.WriteLine(textBox.Name + ": [" + textBox.Text + "]");
                else if (element is Button button)
                    Console.WriteLine(button.Name + " " + button.Content + (button.IsEnabled ? " enabled" : " disabled"));
            }
        }

        private static IEnumerable<FrameworkElement> Tree(FrameworkElement element)
        {
            if (element == null)
                yield break;
            yield return element;
            IEnumerable<FrameworkElement> children = element is Panel panel ? panel.Children : new[] { (element as UserControl)?.Content };
            foreach (FrameworkElement child in children)
                foreach (FrameworkElement descendant in Tree(child))
                    yield return descendant;
        }
    }
}
