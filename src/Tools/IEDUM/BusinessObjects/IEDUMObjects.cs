/*
 * Holds the user-management model for one IED (users, groups, IED functions, privilege
 * definitions, passwords and a master password) and folds changes among them into one ItemsChanged
 * event. Each collection is created on first read and gets ItemAdded, ItemRemoved and ItemUpdated
 * handlers that call FireEvents, and the add handlers also subscribe to the new item's own
 * property or member changes. Collections assigned through the setters get no handlers until
 * EnableEvents is called, and Dispose detaches handlers before the model is dropped.
 */
using System;
using System.Xml.Serialization;
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// This class represents the IEDUM-model
    /// </summary>
    [Serializable()]
    public class IEDUMObjects : IIEDStrongUMPolicyObjects
    {
        /// <summary>
        /// Backing field for MasterPassword; only the setter assigns it, so the property-change
        /// subscription follows the current object.
        /// </summary>
        private Password m_Password;
        /// <summary>
        /// Sets or gets password-object for master password.
        /// </summary>
        public Password MasterPassword
        {
            set
            {
                // Detaching from the old password first keeps a replaced password from raising
                // ItemsChanged on this model later.
                if (m_Password != null) m_Password.PropertyValueChanged -= new PropertyValueChangedEventHandler(PropertyValueChanged);
                m_Password = value;
                if (m_Password != null) m_Password.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyValueChanged);
                // Fires on every assignment, even when the same object or null is set again.
                FireEvents();
            }
            get
            {
                return m_Password;
            }
        }

        /// <summary>
        /// The attribute applies to the compiler-generated delegate field, so binary serialization
        /// skips the subscribers instead of trying to serialize the objects that hold them.
        /// </summary>
        [field: NonSerializedAttribute] // <<== WITHOUT THIS YOU HAVE THE PROBLEM
        public event EventHandler ItemsChanged;

        private IEDUMObjectCollection<Password> m_Passwords;
        /// <summary>
        /// Sets or gets list of passwords.
        /// </summary>
        public IEDUMObjectCollection<Password> Passwords
        {
            // Replaces the collection without attaching handlers; EnableEvents has to run
            // afterwards for changes in it to reach ItemsChanged.
            set
            {
                m_Passwords = value;
            }
            get
            {
                // The first read builds an empty collection and wires its add, remove and update
                // events to FireEvents; Users, Groups, IEDFunctions and PrivilegeDefinitions
                // follow the same pattern.
                if (m_Passwords == null)
                {
                    m_Passwords = new IEDUMObjectCollection<Password>();
                    m_Passwords.ItemAdded +=new EventHandler(m_Passwords_ItemAdded);
                    m_Passwords.ItemRemoved += new EventHandler(m_Passwords_ItemRemoved);
                    m_Passwords.ItemUpdated += new EventHandler(m_Passwords_ItemUpdated);
                }
                return m_Passwords;
            }
        }

        /// <summary>
        /// Password add, remove and update events only forward to FireEvents; unlike users, added
        /// passwords get no property-change subscription.
        /// </summary>
        void m_Passwords_ItemUpdated(object sender, EventArgs e)
        {
            FireEvents();
        }

        void m_Passwords_ItemRemoved(object sender, EventArgs e)
        {
            FireEvents();
        }

        void m_Passwords_ItemAdded(object sender, EventArgs e)
        {
            FireEvents();
        }

        private IEDUMObjectCollection<User> m_Users;
        /// <summary>
        /// Sets or gets list of users.
        /// </summary>
        public IEDUMObjectCollection<User> Users
        {
            set 
            {
                m_Users = value;
            }
            get
            {
                // Because the getter creates a missing collection, any read, including those in
                // Dispose and EnableEvents, leaves a wired collection behind.
                if (m_Users == null)
                {
                    m_Users = new IEDUMObjectCollection<User>();
                    m_Users.ItemAdded += new EventHandler(m_Users_ItemAdded);
                    m_Users.ItemRemoved += new EventHandler(m_Users_ItemRemoved);
                    m_Users.ItemUpdated += new EventHandler(m_Users_ItemUpdated);
                }
                return m_Users;
            }
        }
        /// <summary>
        /// Attaches the model's handlers to the current collections, such as ones set through the
        /// setters, then calls each collection's own EnableEvents. Groups already present also get
        /// their member handlers restored and are subscribed for member and property changes;
        /// users, functions and privilege definitions already present get no per-item subscription
        /// here, only items added later do.
        /// </summary>
        public void EnableEvents()
        {
            Users.ItemAdded += new EventHandler(m_Users_ItemAdded);
            Users.ItemRemoved += new EventHandler(m_Users_ItemRemoved);
            Users.ItemUpdated += new EventHandler(m_Users_ItemUpdated);
            Users.EnableEvents();
            Groups.ItemAdded += new EventHandler(m_Groups_ItemAdded);
            Groups.ItemRemoved += new EventHandler(m_Groups_ItemRemoved);
            Groups.ItemUpdated += new EventHandler(m_Groups_ItemUpdated);
            Groups.EnableEvents();
            foreach (Group g in Groups)
            {
                g.EnableEvents();
                g.MemberCollectionChanged += new EventHandler(g_MemberCollectionChanged);
                g.PropertyValueChanged += new PropertyValueChangedEventHandler(g_PropertyValueChanged);
            }
            PrivilegeDefinitions.ItemAdded += new EventHandler(m_PrivilegeDefinitions_ItemAdded);
            PrivilegeDefinitions.ItemRemoved += new EventHandler(m_PrivilegeDefinitions_ItemRemoved);
            PrivilegeDefinitions.ItemUpdated += new EventHandler(m_PrivilegeDefinitions_ItemUpdated);
            PrivilegeDefinitions.EnableEvents();
            IEDFunctions.ItemAdded += new EventHandler(m_IEDFunctions_ItemAdded);
            IEDFunctions.ItemRemoved += new EventHandler(m_IEDFunctions_ItemRemoved);
            IEDFunctions.ItemUpdated += new EventHandler(m_IEDFunctions_ItemUpdated);
            IEDFunctions.EnableEvents();
            // Passwords use a second set of handler methods here, distinct from the m_Passwords_
            // ones attached by the lazy getter; both sets call FireEvents.
            Passwords.ItemAdded += new EventHandler(Passwords_ItemAdded);
            Passwords.ItemRemoved += new EventHandler(Passwords_ItemRemoved);
            Passwords.ItemUpdated += new EventHandler(Passwords_ItemUpdated);
            Passwords.EnableEvents();
        }

        void Passwords_ItemUpdated(object sender, EventArgs e)
        {
            FireEvents();
        }

        void Passwords_ItemRemoved(object sender, EventArgs e)
        {
            FireEvents();
        }

        void Passwords_ItemAdded(object sender, EventArgs e)
        {
            FireEvents();
        }

        /// <summary>
        /// Raised by a group when its member collection gains, loses or updates an entry, so
        /// membership edits also surface as ItemsChanged.
        /// </summary>
        void g_MemberCollectionChanged(object sender, EventArgs e)
        {
            FireEvents();
        }

        /// <summary>
        /// Attached to the master password by the MasterPassword setter and removed in Dispose.
        /// </summary>
        void PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
            FireEvents();
        }

        void m_Users_ItemUpdated(object sender, EventArgs e)
        {
            FireEvents();
        }

        void m_Users_ItemRemoved(object sender, EventArgs e)
        {
            FireEvents();
        }
        /// <summary>
        /// Expects ItemAddedEventArgs whose Item is a User; the subscription lets later edits to
        /// that user's properties raise ItemsChanged through u_PropertyValueChanged.
        /// </summary>
        void m_Users_ItemAdded(object sender, EventArgs e)
        {
            User user = ((ItemAddedEventArgs)e).Item as User;
            user.PropertyValueChanged += new PropertyValueChangedEventHandler(u_PropertyValueChanged);
            FireEvents();
        }

        void u_PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
            FireEvents();
        }
        /// <summary>
        /// Raises ItemsChanged with this model as sender and empty args, so listeners learn only
        /// that something changed, not what; the null check skips the call when nothing is
        /// subscribed.
        /// </summary>
        private void FireEvents()
        {
            if (ItemsChanged != null)
            {
                ItemsChanged(this, EventArgs.Empty);
            }
        }

        private IEDUMObjectCollection<Group> m_Groups;
        /// <summary>
        /// Sets or gets list of groups.
        /// </summary>
        public IEDUMObjectCollection<Group> Groups
        {
            set
            {
                m_Groups = value;
            }
            get
            {
                if (m_Groups == null)
                {
                    m_Groups = new IEDUMObjectCollection<Group>();
                    m_Groups.ItemAdded += new EventHandler(m_Groups_ItemAdded);
                    m_Groups.ItemRemoved += new EventHandler(m_Groups_ItemRemoved);
                    m_Groups.ItemUpdated += new EventHandler(m_Groups_ItemUpdated);
                }
                return m_Groups;
            }
        }

        void m_Groups_ItemUpdated(object sender, EventArgs e)
        {
            FireEvents();
        }

        void m_Groups_ItemRemoved(object sender, EventArgs e)
        {
            FireEvents();
        }
        /// <summary>
        /// A non-Group item is tolerated here: the subscription is skipped and FireEvents still
        /// runs.
        /// </summary>
        void m_Groups_ItemAdded(object sender, EventArgs e)
        {
            Group group = ((ItemAddedEventArgs)e).Item as Group;
            if (group != null)
            {
                group.MemberCollectionChanged += new EventHandler(g_MemberCollectionChanged);
                group.PropertyValueChanged += new PropertyValueChangedEventHandler(g_PropertyValueChanged);
            }
            FireEvents();
        }

        void g_PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
            FireEvents();
        }

        private IEDUMObjectCollection<IEDFunction> m_IEDFunctions;
        /// <summary>
        /// Sets or gets list of IEDFunctions.
        /// </summary>
        public IEDUMObjectCollection<IEDFunction> IEDFunctions
        {
            set
            {
                m_IEDFunctions = value;
            }
            get
            {
                if (m_IEDFunctions == null)
                {
                    m_IEDFunctions = new IEDUMObjectCollection<IEDFunction>();
                    m_IEDFunctions.ItemAdded += new EventHandler(m_IEDFunctions_ItemAdded);
                    m_IEDFunctions.ItemRemoved += new EventHandler(m_IEDFunctions_ItemRemoved);
                    m_IEDFunctions.ItemUpdated += new EventHandler(m_IEDFunctions_ItemUpdated);
                }
                return m_IEDFunctions;
            }
        }

        void m_IEDFunctions_ItemUpdated(object sender, EventArgs e)
        {
            FireEvents();
        }

        void m_IEDFunctions_ItemRemoved(object sender, EventArgs e)
        {
            FireEvents();
        }

        /// <summary>
        /// Expects ItemAddedEventArgs whose Item is an IEDFunction, then subscribes to its property
        /// changes.
        /// </summary>
        void m_IEDFunctions_ItemAdded(object sender, EventArgs e)
        {
            IEDFunction function = ((ItemAddedEventArgs)e).Item as IEDFunction;
            function.PropertyValueChanged += new PropertyValueChangedEventHandler(f_PropertyValueChanged);
            FireEvents();
        }

        void f_PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
            FireEvents();
        }

        private IEDUMObjectCollection<PrivilegeDefinition> m_PrivilegeDefinitions;
        /// <summary>
        /// Sets or gets list of privilege definitions.
        /// </summary>
        public IEDUMObjectCollection<PrivilegeDefinition> PrivilegeDefinitions
        {
            // Only code in this assembly can replace the privilege definitions; like the other
            // setters it attaches no handlers.
            internal set
            {
                m_PrivilegeDefinitions = value;
            }
            get
            {
                if (m_PrivilegeDefinitions == null)
                {
                    m_PrivilegeDefinitions = new IEDUMObjectCollection<PrivilegeDefinition>();
                    m_PrivilegeDefinitions.ItemAdded += new EventHandler(m_PrivilegeDefinitions_ItemAdded);
                    m_PrivilegeDefinitions.ItemRemoved += new EventHandler(m_PrivilegeDefinitions_ItemRemoved);
                    m_PrivilegeDefinitions.ItemUpdated += new EventHandler(m_PrivilegeDefinitions_ItemUpdated);
                }
                return m_PrivilegeDefinitions;
            }
        }

        void m_PrivilegeDefinitions_ItemUpdated(object sender, EventArgs e)
        {
            FireEvents();
        }

        void m_PrivilegeDefinitions_ItemRemoved(object sender, EventArgs e)
        {
            FireEvents();
        }

        /// <summary>
        /// Later property edits on the added definition reach ItemsChanged through
        /// p_PropertyValueChanged.
        /// </summary>
        void m_PrivilegeDefinitions_ItemAdded(object sender, EventArgs e)
        {
            PrivilegeDefinition privilegeDefinition = ((ItemAddedEventArgs)e).Item as PrivilegeDefinition;
            privilegeDefinition.PropertyValueChanged += new PropertyValueChangedEventHandler(p_PropertyValueChanged);
            FireEvents();
        }

        void p_PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
            FireEvents();
        }
        /// <summary>
        /// Detaches the model's handlers from users, groups, IED functions and privilege
        /// definitions, disposes each group, and unsubscribes from every item and from the master
        /// password. Because the getters create missing collections, calling this on a fresh model
        /// builds empty ones first.
        /// </summary>
        internal void Dispose()
        {
            Users.ItemAdded -= new EventHandler(m_Users_ItemAdded);
            Users.ItemRemoved -= new EventHandler(m_Users_ItemRemoved);
            Users.ItemUpdated -= new EventHandler(m_Users_ItemUpdated);

            Groups.ItemAdded -= new EventHandler(m_Groups_ItemAdded);
            Groups.ItemRemoved -= new EventHandler(m_Groups_ItemRemoved);
            Groups.ItemUpdated -= new EventHandler(m_Groups_ItemUpdated);
            
            PrivilegeDefinitions.ItemAdded -= new EventHandler(m_PrivilegeDefinitions_ItemAdded);
            PrivilegeDefinitions.ItemRemoved -= new EventHandler(m_PrivilegeDefinitions_ItemRemoved);
            PrivilegeDefinitions.ItemUpdated -= new EventHandler(m_PrivilegeDefinitions_ItemUpdated);
            
            IEDFunctions.ItemAdded -= new EventHandler(m_IEDFunctions_ItemAdded);
            IEDFunctions.ItemRemoved -= new EventHandler(m_IEDFunctions_ItemRemoved);
            IEDFunctions.ItemUpdated -= new EventHandler(m_IEDFunctions_ItemUpdated);
            foreach (Group group in Groups)
            {
                // Group.Dispose detaches its own member handlers before clearing Members, so the
                // clear raises no MemberCollectionChanged back into this model.
                group.Dispose();
                group.MemberCollectionChanged -= new EventHandler(g_MemberCollectionChanged);
                group.PropertyValueChanged -= new PropertyValueChangedEventHandler(g_PropertyValueChanged);
            }
            foreach (User user in Users)
            {
                user.PropertyValueChanged -= new PropertyValueChangedEventHandler(u_PropertyValueChanged);
            }
            foreach (PrivilegeDefinition privilegeDefinition in PrivilegeDefinitions)
            {
                privilegeDefinition.PropertyValueChanged -= new PropertyValueChangedEventHandler(p_PropertyValueChanged);
            }
            foreach (IEDFunction iedFunction in IEDFunctions)
            {
                iedFunction.PropertyValueChanged -= new PropertyValueChangedEventHandler(f_PropertyValueChanged);
            }
            // Reading MasterPassword here fires nothing; only its setter raises ItemsChanged.
            if (MasterPassword != null)
            {
                MasterPassword.PropertyValueChanged -= new PropertyValueChangedEventHandler(PropertyValueChanged);
            }
        }
        private bool m_UserManagementEnabled;
        /// <summary>
        /// Sets or gets user management enabled property.
        /// </summary>
        public bool UserManagementEnabled 
        {
            get
            {
                return m_UserManagementEnabled;
            }
            set
            {
                // The comparison keeps repeated assignments silent: changing false to true fires
                // ItemsChanged once, and setting true again fires nothing.
                if (m_UserManagementEnabled != value)
                {
                    m_UserManagementEnabled = value;
                    FireEvents();
                }
            }
        }
    }
}
