/*
 * Models a named function that owns a lazily created collection of privilege definitions, and
 * raises the base change event when that collection is replaced. Dispose disposes each entry, then
 * clears the collection and drops it, so the next read of PrivilegeDefinitions builds a fresh
 * empty one. ToString returns the bare name, which the factory joins to the group text to name a
 * new privilege definition.
 */
using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides a IED Function object that represents an IED Function from an IED.
    /// </summary>
    [Serializable]
    public class IEDFunction : IEDUMDescriptiveObject, IIEDFunction
    {
        #region Variable Declarations
        private IEDUMObjectCollection<IEDUMDescriptiveObject> m_PrivilegeDefinitions;
        #endregion Variable Declarations

        #region Constructors
        /// <summary>
        /// Prevent direct instantiation
        /// </summary>
        private IEDFunction()
        {
        }
        
        /// <summary>
        /// Sets the name of the IED Function
        /// </summary>
        /// <param name="name"></param>
        internal IEDFunction(string name)
        {
            this.Name = name;
        }
        #endregion Constructors

        #region Properties
        public IEDUMObjectCollection<IEDUMDescriptiveObject> PrivilegeDefinitions
        {
            get
            {
                // The collection is created on first read so callers can add to it without a null
                // check, and a null assigned through the setter is also replaced on the next read.
                if (m_PrivilegeDefinitions == null)
                {
                    m_PrivilegeDefinitions = new IEDUMObjectCollection<IEDUMDescriptiveObject>();
                }
                return m_PrivilegeDefinitions;
            }
            internal set
            {
                m_PrivilegeDefinitions = value;

                // Listeners are notified only when the whole collection is replaced; adding to the
                // existing collection raises that collection's own events instead.
                FireEvents(this, "PrivilegeDefinitions");
            }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// DeleteIEDFunction removes these definitions from the shared collection before calling
        /// this, so entries are disposed only after they have left it.
        /// </summary>
        public override void Dispose()
        {
            if (m_PrivilegeDefinitions == null)
            {
                return;
            }

            // Every entry must be a PrivilegeDefinition, because the loop casts each element to
            // that type.
            foreach (PrivilegeDefinition privDef in m_PrivilegeDefinitions)
            {
                privDef.Dispose();
            }

            m_PrivilegeDefinitions.Clear();
            m_PrivilegeDefinitions = null;
        }
        #endregion Public Methods
        public override string ToString()
        {
            return this.Name;
        }

    }
}
