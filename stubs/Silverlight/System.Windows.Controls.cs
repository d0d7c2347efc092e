// Stand-in for Silverlight 5's controls and the SDK's DataGrid: only the members the app calls.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            if (IsEnabled)
                Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// Focus always returns true here and moves no focus, while Silverlight's returns false
        /// when the control cannot take focus.
        /// </summary>
        public bool Focus() => true;

        internal void OnLostFocus() => LostFocus?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class DataGrid : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public bool AutoGenerateColumns { get; set; } = true;
    }
}
