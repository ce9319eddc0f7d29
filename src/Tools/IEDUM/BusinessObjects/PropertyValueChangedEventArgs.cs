using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides data for the properties changed event
    /// </summary>
    public class PropertyValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The property name exactly as passed to FireEvents, such as "Name" or "PasswordValue".
        /// </summary>
        private string m_PropertyName;
        /// <summary>
        /// Gets the property that changed
        /// </summary>
        public string PropertyName
        {
            get
            {
                return m_PropertyName;
            }
        }

        /// <summary>
        /// The object that raised the change, as passed to FireEvents.
        /// </summary>
        private IEDUMObjectBaseObject m_Sender;
        /// <summary>
        /// Gets the sender
        /// </summary>
        public IEDUMObjectBaseObject Sender
        {
            get
            {
                return m_Sender;
            }
        }
        /// <summary>
        /// Provies and initializes an instance of PropertyValueChangedEventArgs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>
        public PropertyValueChangedEventArgs(IEDUMObjectBaseObject sender, string propertyName)
        {
            m_Sender = sender;
            m_PropertyName = propertyName;
        }
    }
}
