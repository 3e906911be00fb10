/*
 * Tracks the object currently selected in the editor (its id, parent id, name and lifecycle state)
 * and raises callbacks when that selection changes. Every change except renaming goes through the
 * private Set, which picks the state, notes whether the id differs from the previous one, then
 * fires Empty for a zero id or Changed otherwise. IsChanging is true while a Change overload runs,
 * so handlers it triggers can see it.
 */
using System;

namespace Syvoto.UniLock.AdgangsEditor
{
    public class SelectedObject
    {
        public SelectedObject() {
            State = ObjectState.Dummy;
            LastOID = 0;
        }
        /// <summary>
        /// A null source becomes Dummy; a source without a positive OID is ignored, leaving State
        /// at its default, Dummy.
        /// </summary>
        public SelectedObject(SelectedObject source) {
            LastOID = 0;
            Change(source);
        }
        /// <summary>
        /// Unselected has the same value as Dummy, so the two compare equal.
        /// </summary>
        public enum ObjectState { Dummy, New, Persisted, Deleted, Unselected = Dummy }
        public ObjectState State { get; private set; }
        public long ParentOid { get; private set; }
        public long OID { get; private set; }
        public string Name { get; private set; }

        public long LastOID { get; set; }

        public Action<Boolean, Boolean> Empty;
        public Action<Boolean> Changed;
        public Action Renamed;

        public bool IsChanging { get; private set; }

        public void Dummy() {
            Set("", 0, 0, true);
        }

        public void Deleted() {
            Set("", 0, 0, false, false, true);
        }

        /// <summary>
        /// With copy true the previous Name is kept, and Empty receives copy so handlers can tell.
        /// </summary>
        public void New(bool copy = false) {
            Set("", 0, 0, false, copy);
        }

        /// <summary>
        /// An oid of zero or less is ignored: no state change and no callback.
        /// </summary>
        public void Change(long oid, string name) {
            IsChanging = true;
            if (oid > 0) {
                Set(name, oid);
            }
            IsChanging = false;
        }

        public void Change(long parentOid, long oid, string name) {
            IsChanging = true;
            if (oid > 0) {
                Set(name, oid, parentOid);
            }
            IsChanging = false;
        }

        public void Change(SelectedObject source) {
            IsChanging = true;
            if (source == null) {
                Dummy();
            } else {
                if (source.OID > 0) {
                    Set(source.Name, source.OID, source.ParentOid);
                }
            }
            IsChanging = false;
        }

        /// <summary>
        /// Bypasses Set, so State and OID stay the same and only Renamed fires.
        /// </summary>
        public void Rename(string name) {
            Name = name;
            NotifyRenamed();
        }

        /// <summary>
        /// Dummy takes priority over deleted, then a zero oid means New; for example, Set("x", 5)
        /// after OID 3 gives Persisted and Changed(true).
        /// </summary>
        private void Set(string name = "", long oid = 0, long parentOid = 0, bool dummy = false, bool copy = false, bool deleted = false) {
            Boolean newOid = false;
            if (dummy) {
                State = ObjectState.Dummy;
            } else if (deleted) {
                State = ObjectState.Deleted;
            } else if (oid == 0) {
                State = ObjectState.New;
            } else {
                State = ObjectState.Persisted;
            }
            if (oid != OID) {
                newOid = true;
            }
            ParentOid = parentOid;
            OID = oid;
            if (!copy) {
                Name = name;
            }
            if (oid == 0) {
                NotifyEmpty(dummy, copy);
            } else {
                NotifyChanged(newOid);
            }
        }

        private void NotifyEmpty(bool dummy, bool copy) {
            Empty?.Invoke(dummy, copy);
        }

        private void NotifyChanged(bool newOid) {
            Changed?.Invoke(newOid);
        }

        private void NotifyRenamed() {
            Renamed?.Invoke();
        }
    }
}
