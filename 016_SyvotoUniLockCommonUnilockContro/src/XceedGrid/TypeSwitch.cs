using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    /// <summary>
    /// Runs the action of the first case whose type the object is, in the order the cases were
    /// added; an object that matches no case is left alone.
    /// </summary>
    public class TypeSwitch
    {
        private readonly List<KeyValuePair<Type, Action<object>>> m_Cases = new List<KeyValuePair<Type, Action<object>>>();

        public TypeSwitch Case<T>(Action<T> action)
        {
            m_Cases.Add(new KeyValuePair<Type, Action<object>>(typeof(T), o => action((T)o)));
            return this;
        }

        public void Switch(object value)
        {
            if (value == null)
                return;
            foreach (var @case in m_Cases)
            {
                if (@case.Key.IsInstanceOfType(value))
                {
                    @case.Value(value);
                    return;
                }
            }
        }
    }
}
