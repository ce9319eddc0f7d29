/*
 * Checks that changes to the model are reported through the factory's ItemsChanged event and
 * through each object's PropertyValueChanged event. CountItemsChanged counts how often
 * ItemsChanged fires while one action runs. The tests only require a non-zero count, so a change
 * may fire the event several times. The steps in the first test build on each other: each object
 * is created by an earlier step before a later step changes, relates or deletes it.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;
using Xunit;

namespace Security.Tests
{
    public class ChangeTrackingTests
    {
        /// <summary>
        /// The handler is subscribed just for this action and removed afterwards, so each call
        /// starts from its own zero and later calls are not counted.
        /// </summary>
        private static int CountItemsChanged(IEDUMObjectFactory factory, Action change)
        {
            int count = 0;
            EventHandler handler = delegate { count++; };
            factory.ItemsChanged += handler;
            change();
            factory.ItemsChanged -= handler;
            return count;
        }

        [Fact]
        public void ItemsChangedIsRaisedForEveryKindOfModelChange()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            // Declared as null here and assigned inside the lambdas, so later steps can reach the
            // objects created by earlier ones.
            Group group = null;
            User user = null;
            IEDFunction function = null;

            Assert.NotEqual(0, CountItemsChanged(factory, () => group = factory.CreateGroup("Guest")));
            Assert.NotEqual(0, CountItemsChanged(factory, () => user = factory.CreateUser("Robin", "password")));
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.CreateRelation(group, user)));
            Assert.NotEqual(0, CountItemsChanged(factory, () => function = factory.CreateIEDFunction("Set parameters")));
            // The definition is created and its Write flag is set in one action, so this count
            // covers both changes.
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.CreatePrivilegeDefinition(group, function).Privileges.Write = true));
            Assert.NotEqual(0, CountItemsChanged(factory, () => group.Description = "Reads only"));
            Assert.NotEqual(0, CountItemsChanged(factory, () => user.Description = "Robin Carter"));
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.IEDUMObjects.MasterPassword = new Password("master")));
            // Keeps the password object that the model holds at this point.
            Password master = factory.IEDUMObjects.MasterPassword;
            Assert.NotEqual(0, CountItemsChanged(factory, () => master.Caption = "Master"));
            // After the master password is replaced, the old object is detached, and changing its
            // caption no longer reaches the factory's event.
            factory.IEDUMObjects.MasterPassword = new Password("other");
            Assert.Equal(0, CountItemsChanged(factory, () => master.Caption = "Old master"));
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.IEDUMObjects.UserManagementEnabled = true));
            // Setting the value it already has raises nothing, so only real changes are reported.
            Assert.Equal(0, CountItemsChanged(factory, () => factory.IEDUMObjects.UserManagementEnabled = true));
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.DeleteUser(user)));
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.DeleteGroup(group)));
        }

        [Fact]
        public void ItemsChangedFollowsAModelHandedInWithSetIEDUMObjects()
        {
            IEDUMObjectFactory other = new IEDUMObjectFactory();
            Group group = other.CreateGroup("Guest");
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            // The group was created by another factory, yet renaming it below raises ItemsChanged
            // here, so objects already in a handed-in model are tracked too.
            factory.SetIEDUMObjects(other.IEDUMObjects);
            User user = null;

            Assert.NotEqual(0, CountItemsChanged(factory, () => user = factory.CreateUser("Robin", "password")));
            Assert.NotEqual(0, CountItemsChanged(factory, () => group.Name = "Guests"));
            Assert.NotEqual(0, CountItemsChanged(factory, () => factory.DeleteUser(user)));
        }

        [Fact]
        public void PropertyValueChangedNamesTheProperty()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Group group = factory.CreateGroup("Guest");
            PrivilegeDefinition definition = factory.CreatePrivilegeDefinition(group, factory.CreateIEDFunction("Set parameters"));
            List<string> names = new List<string>();
            group.PropertyValueChanged += args => names.Add(args.PropertyName);
            definition.PropertyValueChanged += args => names.Add(args.PropertyName);

            group.Description = "Reads only";
            // A flag inside Privileges is reported by the definition as a change of "Privileges",
            // and the names arrive in the order the changes were made.
            definition.Privileges.Read = true;

            Assert.Equal(new[] { "Description", "Privileges" }, names);
        }
    }
}
