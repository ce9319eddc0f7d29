/*
 * Holds three access flags for one member and function pair. Each setter stores its value and then
 * raises StatusChanged with empty arguments. View starts granted, while Read and Write start
 * denied.
 */
using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides a object to model IED Function Privileges on IED
    /// </summary>
    [Serializable]
    public class Privileges
    {
        private bool m_Read = false;
        private bool m_Write = false;
        private bool m_View = true;

        public bool Read
        {
            get
            {
                return m_Read;
            }
            set
            {
                m_Read = value;
                // The event is raised on every assignment, even when the new value equals the old
                // one, so listeners cannot assume a value actually changed.
                if (StatusChanged != null)
                {
                    StatusChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool Write
        {
            get
            {
                return m_Write;
            }
            set
            {
                m_Write = value;
                if (StatusChanged != null)
                {
                    StatusChanged(this, EventArgs.Empty);
                }
            }
        }
        public bool View
        {
            get
            {
                return m_View;
            }
            set
            {
                m_View = value;
                if (StatusChanged != null)
                {
                    StatusChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The backing field is not marked NonSerialized, so serializing an instance with a
        /// subscriber also serializes that subscriber's target.
        /// </summary>
        public event EventHandler StatusChanged;
    }
}
