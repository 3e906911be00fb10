/*
 * Provides an abstract WinForms user control base for editors that load data entities in Populate,
 * write them back in Collect and report edits through the ContentChanged event. Derived controls
 * set Populating while loading, so NotifyContentChanged stays silent during their own population.
 * GetFirst and GetAll filter a mixed params array down to one entity type. A generic
 * TypeDescriptionProvider on the class makes type description treat the abstract type as
 * UserControl, because an abstract class cannot be instantiated.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.EditControl
{
    /// <summary>
    /// The provider maps EditControlBase to UserControl, so reflection and instance creation
    /// through TypeDescriptor get a plain UserControl for this type.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<EditControlBase, UserControl>))]
    public abstract class EditControlBase : UserControl,IEditControl
    {
        #region IEditControl

        public abstract void Populate<T>(params T[] content) where T : IBaseType;
        public abstract void Collect<T>(params T[] content) where T : IBaseType;
        public abstract bool HasContentChanged();
        public event Action<object, EventArgs> ContentChanged;

        protected bool Populating { get; set; }

        /// <summary>
        /// Raises ContentChanged only when Populating is false and at least one handler is
        /// attached; otherwise the call does nothing.
        /// </summary>
        protected void NotifyContentChanged(EventArgs e)
        {
            if (!Populating && ContentChanged != null)
            {
                ContentChanged(this, e);
            }
        }

        /// <summary>
        /// Gets first from available edit target data entities
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="content"></param>
        /// <returns></returns>
        protected U GetFirst<U, T>(params T[] content)
            where U : dbBaseType, new()
            where T : IBaseType
        {
            // A null array, such as an explicit null passed as the params argument, returns
            // default(U) instead of throwing.
            if (content == null)
            {
                return default(U);
            }
            // OfType skips elements that are not U, including null entries; e.g. content [X, A:U,
            // B:U] returns A.
            return content.OfType<U>().FirstOrDefault();
        }

        /// <summary>
        /// Gets all target edit data entities
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="content"></param>
        /// <returns></returns>
        protected IEnumerable<U> GetAll<U, T>(params T[] content)
            where U : dbBaseType, new()
            where T : IBaseType
        {
            if (content == null)
            {
                // Null input gives an empty list, so callers can enumerate the result without a
                // null check.
                return new List<U>();
            }
            // The result is lazy, so the filtering runs again each time it is enumerated.
            return content.OfType<U>();
        }
        #endregion

    }
    /// <summary>
    /// This provider maps from user-facing abtract class type to base-class which is used at run-time
    /// </summary>
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        /// <summary>
        /// Chains to the provider already registered for TAbstract, so every request for other
        /// types is handled as before.
        /// </summary>
        public AbstractControlDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        /// <summary>
        /// Reports TBase as the reflection type for TAbstract only; all other types pass through
        /// unchanged.
        /// </summary>
        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
                return typeof(TBase);
            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider,
                                                Type objectType, Type[] argTypes, object[] args)
        {
            // Swapping the type before delegating means the concrete TBase is constructed whenever
            // the abstract type is requested.
            if (objectType == typeof(TAbstract))
                objectType = typeof(TBase);
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
