/*
 * Base class that raises PropertyChanged for view models, either by name or through SetProperty,
 * which updates a field only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class ViewModelBase:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void SetProperty<T>(ref T field, T value, Expression<Func<T>> property)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                // The expression must be a plain member access such as () => Name; any other body
                // makes this cast throw.
                OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
            }
        }
    }
}
