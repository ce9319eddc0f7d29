using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides a container to hold a collection of IEDUMObjectBaseObject
    /// </summary>
    [Serializable()]
    public class IEDUMObjectCollection<T> : ReadOnlyCollection<T> where T : IEDUMObjectBaseObject
    {
        #region Events
        /// <summary>
        /// Fires when a new item is added to the collection
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ItemAdded;

        /// <summary>
        /// Fires when an item is removed from to the collection
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ItemRemoved;
        
        /// <summary>
        /// Raised when a property of any subscribed item changes. Items are subscribed by AddItem
        /// only after EnableEvents has run, or by EnableEvents itself.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ItemUpdated;
        #endregion Events

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the IEDUMObjectCollection(Of IEDUMObjectBaseObject)
        /// </summary>
        public IEDUMObjectCollection()
            : base(new List<T>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the IEDUMObjectCollection(Of IEDUMObjectBaseObject) class that contains elements copied from the specified list
        /// </summary>
        /// <param name="items">
        /// The list whose elements are copied to the new collection.
        /// </param>
        public IEDUMObjectCollection(List<T> items) : base(items)
        {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Finds a specific IEDUM object based on the guid
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public IEDUMObjectBaseObject this[Guid guid]
        {
            // Returns null when no item's Key matches.
            get
            {
                return FindObject(guid);
            }
        }

        /// <summary>
        /// Finds an IEDUM object based on the guid
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        private IEDUMObjectBaseObject FindObject(Guid guid)
        {
            foreach (IEDUMObjectBaseObject item in Items)
            {
                // Compares against guid.ToString(), the lowercase hyphenated form. A Key stored in
                // any other text form does not match.
                if (item.Key.Equals(guid.ToString()))
                {
                    return item;
                }
            }
            return null;
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Copies the elements of the current IEDUMObjectCollection to a new array.
        /// </summary>
        /// <returns>
        /// An array containing copies of the elements of the current IEDUMObjectCollection.
        /// </returns>
        public T[] ToArray()
        {
            T[] items = new T[this.Items.Count];

            for (int i = 0; i < this.Items.Count; i++)
            {
                items[i] = this.Items[i];
            }

            return items;
        }

        /// <summary>
        /// This should be used by other members to add items to the collection
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(T item)
        {
            // Names must be unique within one collection. On a duplicate name, ArgumentException
            // is thrown before anything is added or raised.
            bool added = TryAdd(item);
            if (!added)
            {
                throw new System.ArgumentException(string.Format("Object by name of {0} already exists.", item.Name), item.Name);
            }
            this.Items.Add(item);
            // Items added while events are off do not forward property changes until EnableEvents
            // subscribes them.
            if (m_EventsEnabled) item.PropertyValueChanged += new PropertyValueChangedEventHandler(item_PropertyValueChanged);

            if (ItemAdded != null)
            {
                ItemAdded(this, new ItemAddedEventArgs(item));
            }
        }

        /// <summary>
        /// Passes any item change on as ItemUpdated with empty args. Which item changed, and which
        /// property, is not passed on.
        /// </summary>
        private void item_PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
            if (ItemUpdated != null)
            {
                ItemUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This should be used by other memebers to remove items from the collection
        /// </summary>
        /// <returns></returns>
        public void RemoveItem(T item)
        {
            // List removal uses Equals, so the first item with the same Name and Description is
            // removed. Detaching a handler that was never attached has no effect.
            this.Items.Remove(item);
            item.PropertyValueChanged -= new PropertyValueChangedEventHandler(item_PropertyValueChanged);

            if (ItemRemoved != null)
            {
                ItemRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks whether an item with the same name already exists in the collection.  If it does then false is returned,
        /// otherwise true is returned.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryAdd(T item)
        {
            foreach (T tmpItem in this.Items)
            {
                // Case-sensitive match on Name only; unlike Equals, Description is ignored.
                if (tmpItem.Name.Equals(item.Name))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes all elements in the collection.
        /// </summary>
        public void Clear()
        {
            // Does not detach item handlers and does not raise ItemRemoved.
            this.Items.Clear();
        }

        /// <summary>
        /// Not serialized, so a deserialized collection starts with events off until EnableEvents
        /// is called.
        /// </summary>
        [NonSerialized]
        private bool m_EventsEnabled = false;

        /// <summary>
        /// Subscribes every current item. A second call subscribes each item again, and each change
        /// then raises ItemUpdated twice.
        /// </summary>
        internal void EnableEvents()
        {
            m_EventsEnabled = true;
            foreach (T item in this.Items)
            {
                item.PropertyValueChanged += new PropertyValueChangedEventHandler(item_PropertyValueChanged);
            }
        }

        #endregion Methods

    }

    /// <summary>
    /// Provides IEDUMObjectBaseObject data for the ItemAdded event
    /// </summary>
    public class ItemAddedEventArgs : EventArgs
    {
        private IEDUMObjectBaseObject m_Item = null;

        /// <summary>
        /// Initializes a new instance of the ItemAddedEventArgs class
        /// </summary>
        /// <param name="item"></param>
        public ItemAddedEventArgs(IEDUMObjectBaseObject item)
        {
            m_Item = item;
        }

        /// <summary>
        /// Gets the item that was added. 
        /// </summary>
        public IEDUMObjectBaseObject Item
        {
            get
            {
                return m_Item;
            }
        }
    }
}
