/*
 * UIBondList keeps UIBinding objects with no duplicates and raises BondAdded, BondRemoved and
 * BondChanged when bonds are added, removed or reported as changed. Each event carries a
 * BondEventArgs that wraps the bond. Bonds can be found by control or by position. The add,
 * remove, suspend and change methods are internal, so only this assembly changes the list.
 */
using System;

namespace Analog.Data.UI
{
    /// <summary>
    ///   EventArgs class for bond events 
    /// </summary>
    public class BondEventArgs : EventArgs
    {
        /// <summary>
        /// The bond itself is kept rather than copies of its values, so each property below reads
        /// the bond when it is accessed, not when the event was raised.
        /// </summary>
        protected UIBinding bond;
        /// <summary>
        ///  to construct BondEventArgs
        /// </summary>
        public BondEventArgs(UIBinding bond) { this.bond = bond; }
        public object ctrl { get { return bond.Ctrl; } }
        public bool Menu { get { return bond.Menu; } }
        public bool Tips { get { return bond.Tips; } }
        public string Name { get { return bond.Name; } }
        public object DataSource { get { return bond.DataSource; } }
    }

    /// <summary>
    ///  Collection class for UIBinding bonds management
    /// </summary>
    public class UIBondList : System.Collections.CollectionBase
    {
        /// <summary>
        ///  to construct a UIBondList 
        /// </summary>
        public UIBondList() { }

        #region add
        /// <summary>
        ///  to add a bond in the list
        /// </summary>
        internal void AddBond(UIBinding bond)
        {
            // Contains relies on the bond's Equals; a bond already in the list is ignored and no
            // BondAdded event is raised.
            if (!List.Contains(bond))
            {
                List.Add(bond);
                // The event fires after the add, so handlers already see the bond in the list; the
                // null check covers the case where nothing is subscribed.
                if (BondAdded != null)
                    BondAdded(this, new BondEventArgs(bond));
            }
        }

        #endregion add

        #region remove
        /// <summary>
        ///  to remove a bond from the list
        /// </summary>
        internal void RemoveBond(UIBinding bond)
        {
            // Only a bond that is in the list is removed and reported through BondRemoved.
            if (bond != null & List.Contains(bond))
            {
                List.Remove(bond);
                if (BondRemoved != null)
                    BondRemoved(this, new BondEventArgs(bond));
            }
            // ClearEvents runs for any non-null bond, even one that was not in the list.
            if (bond != null)
                bond.ClearEvents();
        }
        #endregion remove

        internal void SuspendBond(UIBinding bond, bool sourceUpdate, bool ctrlUpdate)
        {
            // Note the order: sourceUpdate goes to SuspendSource and ctrlUpdate to SuspendCtrl;
            // bonds not in the list are left untouched.
            if (bond != null  & List.Contains(bond))
            {
                bond.SuspendCtrl = ctrlUpdate;
                bond.SuspendSource = sourceUpdate;
            }
        }
        internal void PerformBondChanged(UIBinding bond)
        {
            // BondChanged is raised only for bonds held in the list.
            if (List.Contains(bond))
                if(BondChanged != null)
                    BondChanged(this, new BondEventArgs(bond));
        }

        /// <summary>
        /// item indexer by control 
        /// </summary>
        internal UIBinding this[object ctrl]
        {
            get
            {
                // A null control returns null at once instead of matching a bond whose Ctrl is
                // null.
                if (ctrl == null) return null;
                // A linear scan that returns the first bond whose Ctrl matches, or null if none
                // does.
                for (int pos = 0; pos < List.Count; pos++)
                {
                 UIBinding bond = (UIBinding)List[pos];
                 if (bond.Ctrl == ctrl) return bond;
                }
                return null;
           }
        }

       /// <summary>
       /// item indexer by number 
       /// </summary>
       internal UIBinding this[int index]
       {
          // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the underlying
          // list.
          get { return (UIBinding)List[index]; }
       }

        #region event handling
        internal event BondEventHandler BondChanged;
        internal event BondEventHandler BondRemoved;
        internal event BondEventHandler BondAdded;
       #endregion event handling
    }
}
