/*
 * Supplies the shared base for the business objects: a string key, a name, and one change event
 * that every setter raises through FireEvents. The descriptive subclass adds a description, an
 * overridable empty Dispose, and value equality on name plus description. Two separate objects
 * with the same name and description therefore compare equal and hash alike, whatever their keys.
 */
using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// All IEDUM objects inherit from this class.  This class should not be used by outside developers
    /// </summary>
    [Serializable]
    public abstract class IEDUMObjectBaseObject
    {
        /// <summary>
        /// The handler field is excluded from serialization, so a deserialized object starts with
        /// no subscribers until a collection reattaches them through EnableEvents.
        /// </summary>
        [field: NonSerialized]
        public event PropertyValueChangedEventHandler PropertyValueChanged;

        protected void FireEvents(IEDUMObjectBaseObject sender, string propertyName)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (PropertyValueChanged != null)
            {
                PropertyValueChanged(new PropertyValueChangedEventArgs(sender, propertyName));
            }
        }

        private string m_Key = null;
        public string Key
        {
            get
            {
                // A new GUID string is made on first read and kept from then on unless the
                // internal setter replaces it; the collection's GUID indexer matches against this
                // string form.
                if (m_Key == null) m_Key = Guid.NewGuid().ToString();
                return m_Key;
            }
            internal set
            {
                m_Key = value;
                FireEvents(this, "Key");
            }
        }

        /// <summary>
        /// Starts empty rather than null so that Equals and GetHashCode can call methods on it; a
        /// null assigned through the setter would make them throw.
        /// </summary>
        private string m_Name = string.Empty;
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
                FireEvents(this, "Name");
            }
        }
    }

    /// <summary>
    /// All IEDUM objects inherit from this class.  This class should not be used by outside developers
    /// </summary>
    [Serializable]
    public abstract class IEDUMDescriptiveObject : IEDUMObjectBaseObject, IDisposable
    {
        private string m_Description = string.Empty;
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
                FireEvents(this, "Description");
            }
        }

        public virtual void Dispose()
        {
        }

        public override  bool Equals(object obj)
        {
            IEDUMDescriptiveObject compare = obj as IEDUMDescriptiveObject;
            if (compare == null)
            {
                return false;
            }
            else
            {
                // Example: two objects named "A" with empty descriptions are equal even with
                // different keys. The comparison is ordinal and case-sensitive.
                if (compare.Name.Equals(Name) && compare.Description.Equals(Description))
                {
                    return true;
                }
                else return false;
            }
        }

        public override string ToString()
        {
            return string.Format("[IEDUMDescriptiveObject: {0}]", Name);
        }

        public override int GetHashCode()
        {
            // XOR keeps equal objects hashing alike; when the name and description are the same
            // string, the two hashes cancel to zero.
            return (this.Name.GetHashCode() ^ m_Description.GetHashCode());
        }
    }    
}
