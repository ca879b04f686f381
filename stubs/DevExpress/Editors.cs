// Stand-in for the DevExpress WPF editors that this project calls; written from its callers, not the vendor's code.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Xpf.Editors
{
    public class ComboBoxEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => d.SetCurrentValue(TextProperty, e.NewValue?.ToString())));

        public static readonly RoutedEvent SelectedIndexChangedEvent = EventManager.RegisterRoutedEvent("SelectedIndexChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ComboBoxEdit));

        static ComboBoxEdit()
        {
            // Typing or selecting changes Text, and this callback copies that text into EditValue,
            // so in this stub EditValue holds a string. In DevExpress, ComboBoxEdit.EditValue
            // holds the selected item or its value member.
            TextProperty.OverrideMetadata(typeof(ComboBoxEdit), new FrameworkPropertyMetadata((d, e) => d.SetCurrentValue(EditValueProperty, e.NewValue)));
        }

        public event RoutedEventHandler SelectedIndexChanged
        {
            add { AddHandler(SelectedIndexChangedEvent, value); }
            remove { RemoveHandler(SelectedIndexChangedEvent, value); }
        }

        public string DisplayMember
        {
            get { return DisplayMemberPath; }
            set { DisplayMemberPath = value; }
        }

        public bool IsTextEditable
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        /// <summary>
        /// SelectedIndexChanged is raised once the editor is loaded, so the selection that its
        /// bindings set while it is being built raises nothing.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (IsLoaded)
            {
                RaiseEvent(new RoutedEventArgs(SelectedIndexChangedEvent, this));
            }
        }
    }

    public class TextEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(TextEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => d.SetCurrentValue(TextProperty, e.NewValue?.ToString())));

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            SetCurrentValue(EditValueProperty, Text);
        }
    }
}
