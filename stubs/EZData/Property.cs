// Small working replacement for EZData, written for this client; not the original library.
using System;
using System.Collections.Generic;

namespace EZData
{
    /// <summary>
    /// A bindable value. It keeps what SetValue stores and raises OnChange whenever the stored
    /// value changes.
    /// </summary>
    public class Property<T>
    {
        private T _value;

        public event Action OnChange;

        public T GetValue()
        {
            return _value;
        }

        public void SetValue(T value)
        {
            if (EqualityComparer<T>.Default.Equals(_value, value))
            {
                return;
            }
            _value = value;
            Action handler = OnChange;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
