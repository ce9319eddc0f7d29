using System;
using System.Xml.Serialization;
using System.ComponentModel;
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Describes a group object.
    /// </summary>
    [Serializable()]
    public class Group:IEDUMNodeObject, IGroup
    {
        /// <summary>
        /// Chains to the name-only constructor, so EnableEvents runs twice; it attaches each
        /// handler once.
        /// </summary>
        internal Group(string name, string description):this(name)
        {
            Description = description;
            EnableEvents();
        }

        /// <summary>
        /// Removes the handlers before adding them, so repeated calls attach each handler once.
        /// </summary>
        internal void EnableEvents()
        {
            m_Members.ItemAdded -= new EventHandler(m_Members_Updated);
            m_Members.ItemRemoved -= new EventHandler(m_Members_Updated);
            m_Members.ItemUpdated -= new EventHandler(m_Members_Updated);
            m_Members.ItemAdded += new EventHandler(m_Members_Updated);
            m_Members.ItemRemoved += new EventHandler(m_Members_Updated);
            m_Members.ItemUpdated += new EventHandler(m_Members_Updated);
        }

        public event EventHandler MemberCollectionChanged;

        void m_Members_Updated(object sender, EventArgs e)
        {
            if (MemberCollectionChanged != null)
            {
                MemberCollectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Created at field initialization, so Members is never null; there is no setter.
        /// </summary>
        private IEDUMObjectCollection<IEDUMNodeObject> m_Members = new IEDUMObjectCollection<IEDUMNodeObject>();

        /// <summary>
        /// Sets or gets list of members in this group.
        /// </summary>
        public IEDUMObjectCollection<IEDUMNodeObject> Members
        {
            get
            {
                return m_Members;
            }
        }

        internal Group(string name)
        {
            Name = name;
            EnableEvents();
        }

        public override string ToString(){
            return Name;
        }

        /// <summary>
        /// Detaches the handlers before clearing, so emptying the list raises no
        /// MemberCollectionChanged.
        /// </summary>
        public override void Dispose()
        {
            Members.ItemAdded -= new EventHandler(m_Members_Updated);
            Members.ItemRemoved -= new EventHandler(m_Members_Updated);
            Members.ItemUpdated -= new EventHandler(m_Members_Updated);
            Members.Clear();
        }

    }
}
