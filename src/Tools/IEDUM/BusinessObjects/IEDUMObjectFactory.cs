using System;
using System.Collections.Generic;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// This class is meant to be used for first time IEDUM configuration
    /// </summary>
    public sealed class IEDUMObjectFactory
    {
        /// <summary>
        /// The object set this factory edits. SetIEDUMObjects replaces it wholesale.
        /// </summary>
        private IEDUMObjects m_Objects;

        #region Events
        // Define the event handlers.
        public event EventHandler ItemsChanged;
        #endregion Events

        public IEDUMObjectFactory()
        {
            m_Objects = new IEDUMObjects();
            // Passes changes to the object set on as this factory's ItemsChanged.
            m_Objects.ItemsChanged += new EventHandler(m_Objects_ItemsChanged);
        }

        /// <summary>
        /// Gets the IEDUM objects seen by the factory
        /// </summary>
        public IEDUMObjects IEDUMObjects
        {
            get
            {
                return m_Objects;
            }
        }

        /// <summary>
        /// Allows you to set the IEDUMObjects that the factory is working with.  This does not merge, it overwrites.  Make sure
        /// you save your old IEDUMObjects
        /// </summary>
        /// <param name="objects"></param>
        public void SetIEDUMObjects(IEDUMObjects objects)
        {
            // The previous set is disposed before the swap, so callers must not keep using it. The
            // new set gets the relay handler, and its item events are then turned on.
            m_Objects.Dispose();
            m_Objects = objects;
            m_Objects.ItemsChanged += new EventHandler(m_Objects_ItemsChanged);
            m_Objects.EnableEvents();
        }

        private void m_Objects_ItemsChanged(object sender, EventArgs e)
        {
            if (ItemsChanged != null)
            {
                ItemsChanged(this, EventArgs.Empty);
            }
        }
        #region Group

        /// <summary>
        /// Creates a group.
        /// </summary>
        /// <param name="name">The name that the new group is to have.</param>
        /// <returns>The created group.</returns>
        public Group CreateGroup(string name)
        {
            Group group = new Group(name);
            // Throws ArgumentException when a group with this name already exists, and no group is
            // returned.
            this.IEDUMObjects.Groups.AddItem(group);
            
            return group;
        }
        /// <summary>
        /// Creates a group.
        /// </summary>
        /// <param name="name">The name that the new group is to have.</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new group is to have.</param>
        /// <returns>The created group.</returns>
        public Group CreateGroup(string name, Guid guid)
        {
            Group group = CreateGroup(name);
            // The key is set after AddItem, which checks names only, so a guid already used by
            // another object is not rejected.
            group.Key = guid.ToString();

            return group;
        }

        private void group_PropertyValueChanged(PropertyValueChangedEventArgs args)
        {
        }
        
        /// <summary>
        /// Creates a group.
        /// </summary>
        /// <param name="name">The name that the new group is to have.</param>
        /// <param name="description">The description that the new group is to have.</param>
        /// <returns>The created group.</returns>
        public Group CreateGroup(string name, string description)
        {
            Group group = CreateGroup(name);
            group.Description = description;
            return group;
        }

        /// <summary>
        /// Creates a group.
        /// </summary>
        /// <param name="name">The name that the new group is to have.</param>
        /// <param name="description">The description that the new group is to have.</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new group is to have.</param>
        /// <returns>The created group.</returns>
        public Group CreateGroup(string name, string description, Guid guid)
        {
            Group group = CreateGroup(name, description);
            group.Key = guid.ToString();
            return group;
        }

        #endregion Group

        #region PrivilegeDefinition
        /// <summary>
        /// Creates a priveldge definition for use when creating associations between the group and function.
        /// </summary>
        /// <param name="group">The group that is to be associated with the function.</param>
        /// <param name="function">The IED function that is to be associated with the group.</param>
        /// <returns>The created priviledge definition.</returns>
        public PrivilegeDefinition CreatePrivilegeDefinition(IGroup group, IIEDFunction function)
        {
            // The name is the group's ToString followed directly by the function's name. Names
            // must be unique per collection, so each group and function pair can be defined once;
            // a second call throws. The member is null when the group is not an IEDUMNodeObject.
            PrivilegeDefinition privDef = new PrivilegeDefinition(group.ToString() + function.ToString(), group as IEDUMNodeObject, function);
            // Added to the function's list first. If the add to the object set then throws, the
            // entry added here stays.
            function.PrivilegeDefinitions.AddItem(privDef);
            m_Objects.PrivilegeDefinitions.AddItem(privDef);
            return privDef;

        }

        /// <summary>
        /// Creates a priveldge definition for use when creating associations between the group and function.
        /// </summary>
        /// <param name="group">The group that is to be associated with the function.</param>
        /// <param name="function">The IED function that is to be associated with the group.</param>
        /// <returns>The created priviledge definition.</returns>
        public PrivilegeDefinition CreatePrivilegeDefinition(IGroup group, IIEDFunction function, Guid guid)
        {
            PrivilegeDefinition privDef = CreatePrivilegeDefinition(group, function);
            privDef.Key = guid.ToString();
            return privDef;
        }
        #endregion PrivilegeDefinition

        /// <summary>
        /// Deletes a group from IEDUMObjects
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public bool DeleteGroup(Group group)
        {
            // Removes and disposes the group. Privilege definitions that name it as member are
            // left untouched.
            this.IEDUMObjects.Groups.RemoveItem(group);
            group.Dispose();
            return true;
        }

        /// <summary>
        /// Adds a user to a group.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        private bool AddUserToGroup(Group group, User user)
        {
            // Throws ArgumentException when a member with the same name is already in the group.
            group.Members.AddItem(user);
            return true;
        }

        #region User
        /// <summary>
        /// Creates a User.
        /// </summary>
        /// <param name="userName">The logon name that the new user is to have.</param>
        /// <param name="fullName">The full name that the new user is to have.</param>
        /// <param name="password">The password that the new user is to have.  This is the plain text password.  The created IEDUM user
        /// will be in encrypted password format (MD5 hash)</param>
        /// <returns>The created user.</returns>
        public User CreateUser(string userName, string fullName, string password)
        {
            // The plain text is hashed before the user is built, so the user only ever holds the
            // hash.
            Password secPassword = CreatePassword(password);

            User user = new User(userName, fullName, secPassword);
            // User names must be unique; a duplicate throws ArgumentException.
            m_Objects.Users.AddItem(user);

            return user;
        }

        /// <summary>
        /// Creates a User.
        /// </summary>
        /// <param name="userName">The logon name that the new user is to have.</param>
        /// <param name="fullName">The full name that the new user is to have.</param>
        /// <param name="password">The password that the new user is to have.  This is the plain text password.  The created IEDUM user
        /// will be in encrypted password format (MD5 hash)</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new user is to have.</param>
        /// <returns>The created user.</returns>
        public User CreateUser(string userName, string fullName, string password, Guid guid)
        {
            User user = CreateUser(userName, fullName, password);
            user.Key = guid.ToString();

            return user;
        }

        /// <summary>
        /// Creates a User.
        /// </summary>
        /// <param name="userName">The logon name that the new user is to have.</param>
        /// <param name="password">The password that the new user is to have.  This is the plain text password.  The created IEDUM user
        /// will be in encrypted password format (MD5 hash)</param>
        /// <returns>The created user.</returns>
        public User CreateUser(string userName, string password)
        {
            return CreateUser(userName, string.Empty, password);
        }

        /// <summary>
        /// Creates a User.
        /// </summary>
        /// <param name="userName">The logon name that the new user is to have.</param>
        /// <param name="fullName">The full name that the new user is to have.</param>
        /// <param name="encryptedPassword">The password that the new user is to have.  This is the encrypted password format (MD5 hash).</param>
        /// <returns>The created user.</returns>
        public User CreateSecuredUser(string userName, string fullName, string encryptedPassword)
        {
            // Takes the given hash as it stands, without hashing it again.
            Password secPassword = CreateSecuredPassword(encryptedPassword);

            User user = new User(userName, fullName, secPassword);
            m_Objects.Users.AddItem(user);

            return user;
        }

        /// <summary>
        /// Creates a User.
        /// </summary>
        /// <param name="userName">The logon name that the new user is to have.</param>
        /// <param name="fullName">The full name that the new user is to have.</param>
        /// <param name="encryptedPassword">The password that the new user is to have.  This is the encrypted password format (MD5 hash).</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new user is to have.</param>
        /// <returns>The created user.</returns>
        public User CreateSecuredUser(string userName, string fullName, string encryptedPassword, Guid guid)
        {
            User user = CreateSecuredUser(userName, fullName, encryptedPassword);
            user.Key = guid.ToString();

            return user;
        }

        /// <summary>
        /// Creates a User.
        /// </summary>
        /// <param name="userName">The logon name that the new user is to have.</param>
        /// <param name="encryptedPassword">The password that the new user is to have.  This is the encrypted password format (MD5 hash).</param>
        /// <returns>The created user.</returns>
        public User CreateSecuredUser(string userName, string encryptedPassword)
        {
            return CreateSecuredUser(userName, string.Empty, encryptedPassword);
        }

        /// <summary>
        /// Creates a password.
        /// </summary>
        /// <param name="password">The password to be MD5 hashed.</param>
        /// <returns>A created password.</returns>
        private Password CreatePassword(string password)
        {
            return new Password(password);
        }

        /// <summary>
        /// Creates a password.
        /// </summary>
        /// <param name="encryptedPassword">The password that is already encrypted (MD5 hash).</param>
        /// <returns>A created password.</returns>
        private Password CreateSecuredPassword(string encryptedPassword)
        {
            Password securedPassword = new Password();
            securedPassword.SetPassword(encryptedPassword);

            return securedPassword;
        }

        /// <summary>
        /// Creates a password.
        /// </summary>
        /// <param name="password">The password to be MD5 hashed.</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new password is to have.</param>
        /// <param name="caption">The caption that the new password is to have.</param>
        /// <returns>A created password.</returns>
        private Password CreatePassword(string password, Guid guid, string caption)
        {
            // Hashes the plain text first, then applies the key and caption.
            Password securedPassword = CreatePassword(password);
            securedPassword.Key = guid.ToString();
            securedPassword.Caption = caption;

            return securedPassword;
        }

        #endregion User

        #region IEDFunction

        /// <summary>
        /// Creates an IED function.
        /// </summary>
        /// <param name="name">The name that the new IED function is to have.</param>
        /// <returns>The created IED function.</returns>
        public IEDFunction CreateIEDFunction(string name)
        {
            IEDFunction function = new IEDFunction(name);
            m_Objects.IEDFunctions.AddItem(function);
            return function;
        }

        /// <summary>
        /// Creates an IED function.
        /// </summary>
        /// <param name="name">The name that the new IED function is to have.</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new IED function is to have.</param>
        /// <returns>The created IED function.</returns>
        public IEDFunction CreateIEDFunction(string name, Guid guid)
        {
            IEDFunction function = CreateIEDFunction(name);
            function.Key = guid.ToString();
            return function;
        }

        /// <summary>
        /// Creates an IED function.
        /// </summary>
        /// <param name="name">The name that the new IED function is to have.</param>
        /// <param name="description">The description that the new IED function is to have.</param>
        /// <returns>The created IED function.</returns>
        public IEDFunction CreateIEDFunction(string name, string description)
        {
            IEDFunction function = CreateIEDFunction(name);
            function.Description = description;
            return function;
        }

        /// <summary>
        /// Creates an IED function.
        /// </summary>
        /// <param name="name">The name that the new IED function is to have.</param>
        /// <param name="description">The description that the new IED function is to have.</param>
        /// <param name="guid">The List Item Guid, which is read by the AD Sync tool, that the new IED function is to have.</param>
        /// <returns>The created IED function.</returns>
        public IEDFunction CreateIEDFunction(string name, string description, Guid guid)
        {
            IEDFunction function = CreateIEDFunction(name, description);
            function.Key = guid.ToString();
            return function;
        }

        #endregion IEDFunction

        /// <summary>
        /// Delete the function
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        public bool DeleteIEDFunction(IEDFunction function)
        {
            // Takes each of the function's definitions out of the object set before the function
            // disposes them. The match is by Name and Description.
            foreach (PrivilegeDefinition privDef in function.PrivilegeDefinitions)
            {
                this.IEDUMObjects.PrivilegeDefinitions.RemoveItem(privDef);
            }
            this.IEDUMObjects.IEDFunctions.RemoveItem(function);
            function.Dispose();
            return true;
        }

        /// <summary>
        /// Deletes a user from the objects
        /// </summary>
        /// <param name="user"></param>
        public void DeleteUser(User user)
        {
            // The user is removed from the user list, then from every group holding an equal user,
            // and only then disposed.
            this.IEDUMObjects.Users.RemoveItem(user);

            foreach (Group group in this.IEDUMObjects.Groups)
            {
                if (group.Members.Contains(user))
                {
                    group.Members.RemoveItem(user);
                }
            }
            user.Dispose();
        }

        #region relation management
        /// <summary>
        /// Only an exact runtime-type Group parent with a User child creates a relation; subclasses
        /// do not match. Any other pair does nothing and still returns true.
        /// </summary>
        public bool CreateRelation(IEDUMObjectBaseObject parent, IEDUMObjectBaseObject child)
        {
            if (parent.GetType().Equals(typeof(Group)) && child.GetType().Equals(typeof(User)))
            {
                AddUserToGroup(parent as Group, child as User);
            }

            return true;
        }

        public bool RemoveRelation(IEDUMObjectBaseObject parent, IEDUMObjectBaseObject child)
        {
            if (parent.GetType().Equals(typeof(Group)) && child.GetType().Equals(typeof(User)))
            {
                // Counts every group holding the user, not only the parent.
                int groupCount = 0;

                foreach (Group group in m_Objects.Groups)
                {
                    if (group.Members.Contains(child as User))
                        groupCount++;
                }

                // A user must stay in at least one group. Removal happens only when the user is in
                // two or more groups; otherwise RemoveUserFromGroupException is thrown.
                if (groupCount > 1)
                    RemoveUserFromGroup(parent as Group, child as User);
                else throw new RemoveUserFromGroupException("User must be bound to at least one group.");
            }

            return true;
        }

        /// <summary>
        /// Removes a user from a group.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="user"></param>
        private void RemoveUserFromGroup(Group group, User user)
        {
            group.Members.RemoveItem(user);
        }
        #endregion relation management

        /// <summary>
        /// Change IEDUM user password
        /// </summary>
        /// <param name="selectedUser">selected IEDUM user</param>
        /// <param name="newPassword">new password</param>
        public void ChangeUserPassword(User selectedUser, string newPassword)
        {
            ((Password)selectedUser.Password).PasswordValue = newPassword;
        }

        /// <summary>
        /// Validates if the password matches another password  Must be in non encrypted string format.
        /// </summary>
        /// <param name="iPassword">The Password (can be gathered from the IEDUM interface password class.</param>
        /// <param name="password">The password that we want to check against the iPassword argument.</param>
        /// <returns>True if it is a match or raises an exception</returns>
        public bool ValidatePasswordEquality(IPassword iPassword , string password)
        {
            // The candidate is hashed the same way PasswordValue is, so two hash strings are
            // compared. A mismatch throws rather than returning false.
            Password newPassword = new Password(password);
            if (iPassword.PasswordValue.Equals(newPassword.PasswordValue))
            {
                return true;
            }
            throw new PasswordsDoNotMathchException();
        }

        /// <summary>
        /// Creates a new secure password
        /// </summary>
        /// <param name="passwordValue"></param>
        /// <param name="caption"></param>
        /// <param name="name"></param>
        /// <returns>IPassword with passwordValue in an encrypted form</returns>
        public IPassword CreateSecuredPassword(string passwordValue, string caption, string name)
        {
            // The constructor stores the value unchanged and SetPassword stores it again
            // unchanged, so it is kept exactly as passed. Password names must be unique in the
            // object set.
            Password result = new Password(passwordValue, caption, name);
            result.SetPassword(passwordValue);
            m_Objects.Passwords.AddItem(result);

            return result;
        }

        /// <summary>
        /// Changes the value of an exisiting secured password
        /// </summary>
        /// <param name="password">the password to change</param>
        /// <param name="newValue">the new value of the password</param>
        public void ChangeSecuredPassword(IPassword password, string newValue)
        {
            // The Key must parse as a guid, otherwise parsing throws. The lookup uses the object
            // set, so a password not held there throws ApplicationException.
            Guid guid = System.Data.SqlTypes.SqlGuid.Parse(((Password)password).Key).Value;
            Password foundPassword = m_Objects.Passwords[guid] as Password;
            if (foundPassword == null)
            {
                throw new ApplicationException("Password instance not found");
            }
            // The new value is stored as given, without hashing.
            foundPassword.SetPassword(newValue);
        }
    }

    /// <summary>
    /// Thrown by ValidatePasswordEquality when the hashes differ.
    /// </summary>
    public class PasswordsDoNotMathchException : Exception
{
}

}
