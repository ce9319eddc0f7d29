/*
 * A serializable user node holding a name, an optional full name kept in Description, and a
 * password object. Assigning the password raises a property-change event through FireEvents, and
 * Dispose clears the password the same way.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    [Serializable()]
    public class User: IEDUMNodeObject, IUser
    {
        private User()
        {
        }

        internal User(string userName, Password password)
        {
            m_Password = password; 
            Name = userName;
        }

        /// <summary>
        /// Chains to the two-argument constructor, so password and name are set before the full
        /// name goes into Description.
        /// </summary>
        internal User(string userName, string fullName, Password password)
            : this(userName, password)
        {
            Description = fullName;
        }
        private IPassword m_Password;
        /// <summary>
        /// Sets or gets password-object for the user.
        /// </summary>
        public IPassword Password
        {
            // Writes the field and then reports a change named "Password" on every assignment,
            // null included.
            internal set
            {
                m_Password = value;
                FireEvents(this, "Password");
            }
            get
            {
                return m_Password;
            }
        }
        
        public override string ToString()
        {
            return string.Format("User object: {0}, {1}.", Name, Description);
        }

        public override void Dispose()
        {
            Password = null;
            
        }

    }
}
