/*
 * Stand-in for the Xceed WPF toolkit (Extended.Wpf.Toolkit), which the package registry here does
 * not serve. It holds only what the program's windows use: DateTimePicker and TimePicker with a
 * nullable DateTime Value and a ValueChanged event raised when Value changes. It draws nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Primitives")]

namespace Xceed.Wpf.Toolkit.Primitives
{
    public class DateTimePickerBase : Control
    {
        private DateTime? _Value;

        public DateTime? Value
        {
            get { return _Value; }
            set
            {
                if (_Value == value) return;
                DateTime? oldValue = _Value;
                _Value = value;
                if (ValueChanged != null)
                    ValueChanged(this, new RoutedPropertyChangedEventArgs<object>(oldValue, value));
            }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;
    }
}

namespace Xceed.Wpf.Toolkit
{
    public class DateTimePicker : Primitives.DateTimePickerBase
    {
    }

    public class TimePicker : Primitives.DateTimePickerBase
    {
    }
}
