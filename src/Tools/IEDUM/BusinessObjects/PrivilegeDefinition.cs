/*
 * Links one member node to one function and carries the privilege flags for that pair. The
 * constructor subscribes to the flags' StatusChanged event and forwards each flag edit as a
 * "Privileges" change on this object. Listeners of the definition's change event, such as a
 * collection holding it, therefore see flag edits. Dispose drops all three references.
 */
using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides a class that represents a IED Function object's attached ownership privileges
    /// </summary>
    [Serializable]
    public class PrivilegeDefinition : IEDUMDescriptiveObject, IPrivilegeDefinition
    {
        
        
        private Privileges m_Privileges;
        private IEDUMNodeObject m_Member = null;
        private IIEDFunction m_Function = null;

        /// <summary>
        /// An object built this way has m_Privileges left null, so Privileges returns null.
        /// </summary>
        private PrivilegeDefinition()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="PrivilegeDefinition"/>.
        /// </summary>
        public PrivilegeDefinition(string name, IEDUMNodeObject member, IIEDFunction function)
        {
            // These go through setters that raise change events, but nothing can be subscribed yet
            // during construction.
            Name = name;
            Member = member;
            IEDFunction = function;

            // The flags start with Read and Write off and View on, as set by the Privileges
            // defaults.
            m_Privileges = new Privileges();
            m_Privileges.StatusChanged += new EventHandler(m_Privileges_StatusChanged);
        }

        private void m_Privileges_StatusChanged(object sender, EventArgs e)
        {
            FireEvents(this, "Privileges");
        }

        public Privileges Privileges
        {
            get
            {
                return m_Privileges;
            }
        }

        public IEDUMNodeObject Member
        {
            get
            {
                return m_Member;
            }
            internal set
            {
                m_Member = value;
                FireEvents(this, "Member");
            }
        }

        public IIEDFunction IEDFunction
        {
            get
            {
                return m_Function;
            }
            internal set
            {
                m_Function = value;
                FireEvents(this, "IEDFunction");
            }
        }

        public override void Dispose()
        {
            m_Member = null;
            m_Function = null;
            // Privileges returns null from here on, so callers must not read flags from a disposed
            // definition.
            m_Privileges = null;
            base.Dispose();
        }
    }
}
