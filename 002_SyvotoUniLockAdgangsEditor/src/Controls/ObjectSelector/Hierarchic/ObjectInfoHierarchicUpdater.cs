/*
 * Builds or edits the sub-object lists attached to a selected hierarchic object. The two Update
 * methods rebuild one named sub-list from scratch, copying only those requested ids that exist in
 * the matching available container, and then hand the new list to the object; the sorted variant
 * also gives each copy its sort key from the dictionary. UpdateSubObjectValue instead changes one
 * entry in place, creating the list or the entry when it is absent. Each method does nothing when
 * the selected object is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic
{
    public class ObjectInfoHierarchicUpdater<TSortId, TId> : IObjectInfoHierarchicUpdater<TSortId, TId> where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
    {
        public void UpdateSubObjects<TSubId>(ObjectInfoHierarchicBase<TSortId, TId> objectSelected, SubObjectList subObjectList, ISubObjectsContainer subObjectsAvailable, IEnumerable<TSubId> subObjectsSelectedId)
        {
            if (objectSelected != null)
            {
                // A new container is built and handed over whole, so ids missing from the request
                // drop out of the object's list.
                IObjectContainer<string, TSubId> newSubObjectsSelected = new ObjectContainer<string, TSubId, ObjectInfo<TSubId>>();

                // If no available container of this type is stored for the list, the object still
                // gets an empty list.
                if (subObjectsAvailable.TryGet<IObjectContainer<string, TSubId>>(out var subObjectsAvail, subObjectList))
                {
                    // Requested ids not in the available container are skipped. Example: available
                    // {1,2} with requested {2,3} gives a list holding only 2.
                    foreach (var subObjectId in subObjectsSelectedId)
                    {
                        if (subObjectsAvail.Contains(subObjectId))
                        {
                            var subObject = subObjectsAvail.GetObjectFromId(subObjectId);
                            newSubObjectsSelected.Add(subObject);
                        }
                    }
                }
                objectSelected.SubObjects.Set(subObjectList, newSubObjectsSelected);
            }
        }

        public void UpdateSubObjectsSorted<TSubSortId, TSubId>(ObjectInfoHierarchicBase<TSortId, TId> objectSelected, SubObjectList subObjectList, ISubObjectsContainer subObjectsAvailable, IDictionary<TSubSortId, TSubId> subObjectsSelectedIdSorted) where TSubSortId : IComparable, IComparable<TSubSortId>, IConvertible, IEquatable<TSubSortId>
        {
            if (objectSelected != null)
            {
                IObjectContainer<TSubSortId, TSubId> newSubObjectsSelected = new ObjectContainer<TSubSortId, TSubId, ObjectInfoSort<TSubSortId, TSubId>>();

                // Ids are looked up in the string-sorted available container, while the sort key
                // of each copy comes from the dictionary.
                if (subObjectsAvailable.TryGet<IObjectContainer<string, TSubId>>(out var subObjectsAvail, subObjectList))
                {
                    foreach (var kvp in subObjectsSelectedIdSorted)
                    {
                        if (subObjectsAvail.Contains(kvp.Value))
                        {
                            var subObject = subObjectsAvail.GetObjectFromId(kvp.Value);
                            // A new ObjectInfoSort is made from the available object's id, image
                            // and name plus the dictionary key, so the selected list does not
                            // share the available entry.
                            var subObjectSelected = new ObjectInfoSort<TSubSortId, TSubId>(subObject.Id, subObject.Image, subObject.Name, kvp.Key);
                            newSubObjectsSelected.Add(subObjectSelected);
                        }
                    }
                }
                objectSelected.SubObjects.Set(subObjectList, newSubObjectsSelected);
            }
        }

        public void UpdateSubObjectValue<TSubId, TSubValue>(ObjectInfoHierarchicBase<TSortId, TId> objectSelected, SubObjectList subObjetList, TSubId subObjectId, TSubValue subObjectValue)
        {
            if (objectSelected != null)
            {
                // A missing sub-list is created empty first, so the lookup below can find it.
                if (objectSelected.SubObjects.Contains(subObjetList) == false)
                {
                    objectSelected.SubObjects.Set(subObjetList, new ObjectContainer<string, TSubId, ObjectInfoVal<string, TSubId, TSubValue>>());
                }

                if (objectSelected.SubObjects.TryGet<IObjectContainer<string, TSubId>>(out var newSubObjectsSelected, subObjetList))
                {
                    if (newSubObjectsSelected.Contains(subObjectId) == false)
                    {
                        // A new entry gets a null image, an empty string and the id's text, along
                        // with the value.
                        newSubObjectsSelected.Add(new ObjectInfoVal<string, TSubId, TSubValue>(subObjectId, null, String.Empty, subObjectId.ToString(), subObjectValue));
                    }
                    else
                    {
                        // An existing entry is changed in place; when the typed lookup returns
                        // null, nothing changes.
                        var currentSubObject = newSubObjectsSelected.GetObjectFromId<ObjectInfoVal<string, TSubId, TSubValue>>(subObjectId);
                        if (currentSubObject != null)
                        {
                            currentSubObject.Value = subObjectValue;
                        }
                    }
                }
            }
        }
    }
}
