using System;
using System.Security.Cryptography;
using System.Text;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides a password object to model passwords that are used by IED's or IEDUM objects.
    /// </summary>
    [Serializable]
    public class Password : IEDUMObjectBaseObject, IPassword
    {
        #region Variable Declarations
        /// <summary>
        /// Stays null unless set through the three-argument constructor or the Caption setter.
        /// </summary>
        private string m_Caption = null;
        private string m_PasswordValue = string.Empty;
        #endregion Variable Declarations

        #region Constructos
        /// <summary>
        /// Should be accessed through a factory
        /// </summary>
        internal Password()
        {
        }

        /// <summary>
        /// Hashes the password with MD5 and stores it in the PasswordValue property.
        /// </summary>
        public Password(string password)
        {
            // Goes through the hashing setter, so the stored value is the hash, not the plain
            // text.
            PasswordValue = password;
        }

        public Password(string password, string caption, string name)
        {
            // Writes the field directly, skipping the hashing setter. The string is kept as
            // passed, and no change event is raised.
            this.m_PasswordValue = password;
            this.m_Caption = caption;
            this.Name = name;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Caption that is viewable from the system
        /// </summary>
        public string Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                m_Caption = value;
                FireEvents(this, "Caption");

            }
        }

        #region ICodedPassword
        /// <summary>
        /// Gets the encrypted password string.  Setting it takes the plain text password and stores its MD5 hash.
        /// </summary>
        public string PasswordValue
        {
            get
            {
                return m_PasswordValue;
            }
            internal set
            {
                //encode 
                byte[] encryptedValue;
                byte[] plainTextBytes;

                MD5 md5PasswordObject = new MD5CryptoServiceProvider();

                // Default is inherited from Encoding, so this uses the system default encoding
                // rather than UTF-8. Hashes of non-ASCII text depend on that encoding.
                plainTextBytes = UTF8Encoding.Default.GetBytes(value);
                encryptedValue = md5PasswordObject.ComputeHash(plainTextBytes);
                // Gives uppercase hex byte pairs joined by hyphens. A 16-byte MD5 hash becomes 47
                // characters in the form "0A-1B-...", and stored hashes must use this same form to
                // compare equal.
                m_PasswordValue = BitConverter.ToString(encryptedValue);
                FireEvents(this, "PasswordValue");
            }
        }
        #endregion ICodedPassword
        #endregion Properties

        /// <summary>
        /// Stores the string as given; callers pass a value that is already hashed.
        /// </summary>
        internal void SetPassword(string encryptedPassword)
        {
            m_PasswordValue = encryptedPassword;
            FireEvents(this, "PasswordValue");
        }
    }
}
