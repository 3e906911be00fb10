using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.Objects
{
    /// <summary>
    /// Reads and writes properties, events and methods by name (reflection). On a control owned by
    /// another thread the access is made on the control's thread.
    /// </summary>
    public static class ObjectUtils
    {
        #region Properties

        /// <summary>
        /// Reads the property. False when the object is null, has no readable property by that
        /// name, or its value is not a TValue.
        /// </summary>
        public static bool GetProperty<TObject, TValue>(out TValue value, TObject obj, string propertyName, object[] index = null)
        {
            value = default(TValue);
            PropertyInfo info = obj == null ? null : obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null || !info.CanRead)
            {
                return false;
            }

            object result = OnOwnerThread(obj, () => info.GetValue(obj, index));
            if (result is TValue typed)
            {
                value = typed;
                return true;
            }

            return result == null && !typeof(TValue).IsValueType;
        }

        /// <summary>
        /// The property's value, or default(TValue) when it cannot be read.
        /// </summary>
        public static TValue GetProperty<TObject, TValue>(this TObject obj, string propertyName, object[] index = null)
        {
            GetProperty(out TValue value, obj, propertyName, index);
            return value;
        }

        public static bool GetProperty<TObject, TValue>(this TObject obj, out TValue value, Expression<Func<TObject, TValue>> property)
        {
            return GetProperty(out value, obj, GetMemberName(property));
        }

        public static bool GetProperty<TObject, TValue>(this TObject obj, Expression<Func<TObject, TValue>> property, out TValue value)
        {
            return GetProperty(out value, obj, GetMemberName(property));
        }

        /// <summary>
        /// Reads the property the expression names when its declared type is not TValue itself:
        /// true only when the value is a TValue (as by name).
        /// </summary>
        public static bool GetProperty<TObject, TValue>(this TObject obj, out TValue value, Expression<Func<TObject, object>> property)
        {
            return GetProperty(out value, obj, GetMemberName(property));
        }

        public static bool GetProperty<TObject, TValue>(this TObject obj, Expression<Func<TObject, object>> property, out TValue value)
        {
            return GetProperty(out value, obj, GetMemberName(property));
        }

        /// <summary>
        /// Sets the property. False when the object is null or has no writable property by that
        /// name.
        /// </summary>
        public static bool SetProperty<TObject>(this TObject obj, string propertyName, object value)
        {
            PropertyInfo info = obj == null ? null : obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null || !info.CanWrite)
            {
                return false;
            }

            OnOwnerThread(obj, () =>
            {
                info.SetValue(obj, value, null);
                return null;
            });
            return true;
        }

        public static bool SetProperty<TObject, TValue>(this TObject obj, Expression<Func<TObject, TValue>> property, TValue value)
        {
            return SetProperty(obj, GetMemberName(property), value);
        }

        public static PropertyInfo GetPropertyInfo<TObject>(string propertyName)
        {
            return typeof(TObject).GetProperty(propertyName);
        }

        /// <summary>
        /// The key of the first entry whose property equals the value, or default(TKey).
        /// </summary>
        public static TKey FindKeyFromPropertyValue<TKey, TObject, TValue>(IDictionary<TKey, TObject> items, string propertyName, TValue value,
                                                                           object[] index = null, IEqualityComparer<TValue> comparer = null)
        {
            comparer = comparer ?? EqualityComparer<TValue>.Default;
            if (items != null)
            {
                foreach (var item in items)
                {
                    if (GetProperty(out TValue itemValue, item.Value, propertyName, index) && comparer.Equals(itemValue, value))
                    {
                        return item.Key;
                    }
                }
            }

            return default(TKey);
        }

        #endregion

        #region Events

        public static bool AddEventHandler<TObject>(this TObject obj, string eventName, EventHandler handler)
        {
            EventInfo info = obj?.GetType().GetEvent(eventName);
            if (info == null)
            {
                return false;
            }

            OnOwnerThread(obj, () =>
            {
                info.AddEventHandler(obj, handler);
                return null;
            });
            return true;
        }

        public static bool RemoveEventHandler<TObject>(this TObject obj, string eventName, EventHandler handler)
        {
            EventInfo info = obj?.GetType().GetEvent(eventName);
            if (info == null)
            {
                return false;
            }

            OnOwnerThread(obj, () =>
            {
                info.RemoveEventHandler(obj, handler);
                return null;
            });
            return true;
        }

        #endregion

        #region Methods

        public static MethodInfo GetMethodInfo<TObject>(string methodName)
        {
            return typeof(TObject).GetMethod(methodName);
        }

        /// <summary>
        /// Calls the method by name and gives its result; null when there is no such method.
        /// </summary>
        public static object InvokeMethod(this object obj, string methodName, params object[] args)
        {
            MethodInfo info = obj?.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return null;
            }

            return OnOwnerThread(obj, () => info.Invoke(obj, args));
        }

        /// <summary>
        /// Makes the call on the object, on the control's thread when the object is a control owned
        /// by another thread. Nothing happens when the object is null.
        /// </summary>
        public static void InvokeMethod<TObject>(this TObject obj, Action<TObject> call)
        {
            if (obj == null)
            {
                return;
            }

            OnOwnerThread(obj, () =>
            {
                call(obj);
                return null;
            });
        }

        #endregion

        #region Implementation

        private static object OnOwnerThread(object obj, Func<object> action)
        {
            var control = obj as Control;
            if (control != null && control.InvokeRequired && control.IsHandleCreated && !control.IsDisposed)
            {
                return control.Invoke(action);
            }

            return action();
        }

        private static string GetMemberName(LambdaExpression expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must name a property.", nameof(expression));
            }

            return member.Member.Name;
        }

        #endregion
    }
}
