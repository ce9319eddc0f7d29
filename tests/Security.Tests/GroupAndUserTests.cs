/*
 * Exercises group and user handling through the factory. It covers the overloads that take a
 * description or a Guid key, refusal of duplicate names, and how passwords are stored. It also
 * checks that membership is cleaned up when a user is deleted, and that a user cannot be removed
 * from their last group. The collection's key lookup, array copy and TryAdd are tested as well.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;
using Xunit;

namespace Security.Tests
{
    public class GroupAndUserTests
    {
        [Fact]
        public void CreateGroupAndDeleteGroup()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Guid key = Guid.NewGuid();

            Group guest = factory.CreateGroup("Guest");
            Group engineer = factory.CreateGroup("Engineer", "Changes settings");
            Group operatorGroup = factory.CreateGroup("Operator", key);
            factory.DeleteGroup(guest);

            // Deleting one group keeps the others in their creation order.
            Assert.Equal(new[] { engineer, operatorGroup }, factory.IEDUMObjects.Groups);
            Assert.Equal("Changes settings", engineer.Description);
            // The key is stored as the Guid's string form.
            Assert.Equal(key.ToString(), operatorGroup.Key);
        }

        [Fact]
        public void ASecondObjectOfTheSameNameIsRefused()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            factory.CreateGroup("Guest");

            // A duplicate name throws ArgumentException and leaves the collection holding only the
            // first group.
            Assert.Throws<ArgumentException>(() => factory.CreateGroup("Guest", "Another guest"));
            Assert.Single(factory.IEDUMObjects.Groups);
        }

        [Fact]
        public void CreateUserStoresTheMD5HashAndCreateSecuredUserTheHashAsGiven()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Guid key = Guid.NewGuid();

            User robin = factory.CreateUser("Robin", "Robin Carter", "pässword", key);
            User jordan = factory.CreateSecuredUser("Jordan", "Jordan Miller", "00-11-22", Guid.NewGuid());

            // The expected value is the hex of MD5 over the UTF-8 bytes, so "ä" enters the hash as
            // two bytes.
            string expected = BitConverter.ToString(MD5.HashData(Encoding.UTF8.GetBytes("pässword")));
            Assert.Equal(expected, robin.Password.PasswordValue);
            Assert.Equal(key.ToString(), robin.Key);
            // CreateSecuredUser stores the given string unchanged, without hashing it.
            Assert.Equal("00-11-22", jordan.Password.PasswordValue);
            Assert.Equal(new[] { robin, jordan }, factory.IEDUMObjects.Users);
        }

        [Fact]
        public void DeleteUserRemovesTheUserFromTheModelAndEveryGroup()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Group guest = factory.CreateGroup("Guest");
            Group engineer = factory.CreateGroup("Engineer");
            User robin = factory.CreateUser("Robin", "password");
            User jordan = factory.CreateUser("Jordan", "password");
            factory.CreateRelation(guest, robin);
            factory.CreateRelation(engineer, robin);
            factory.CreateRelation(engineer, jordan);

            // Deleting a user also removes it from every group that listed it, while other members
            // stay.
            factory.DeleteUser(robin);

            Assert.Equal(new[] { jordan }, factory.IEDUMObjects.Users);
            Assert.Empty(guest.Members);
            Assert.Equal(new IEDUMNodeObject[] { jordan }, engineer.Members);
        }

        [Fact]
        public void RemoveRelationKeepsTheUserInAtLeastOneGroup()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Group guest = factory.CreateGroup("Guest");
            Group engineer = factory.CreateGroup("Engineer");
            User robin = factory.CreateUser("Robin", "password");
            factory.CreateRelation(guest, robin);
            factory.CreateRelation(engineer, robin);

            // This succeeds because Robin is still in Engineer.
            factory.RemoveRelation(guest, robin);

            Assert.Empty(guest.Members);
            // Removing Robin from Engineer would leave Robin in no group, so it throws
            // RemoveUserFromGroupException and the membership stays.
            Assert.Throws<RemoveUserFromGroupException>(() => factory.RemoveRelation(engineer, robin));
            Assert.Contains(robin, engineer.Members);
        }

        [Fact]
        public void CollectionFindsByKeyCopiesToAnArrayAndRefusesATakenName()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Guid key = Guid.NewGuid();
            Group guest = factory.CreateGroup("Guest", key);
            IEDUMObjectCollection<Group> groups = factory.IEDUMObjects.Groups;
            IEDUMObjectFactory other = new IEDUMObjectFactory();

            Assert.Same(guest, groups[key]);
            // An unknown key gives null instead of throwing.
            Assert.Null(groups[Guid.NewGuid()]);
            Assert.Equal(new[] { guest }, groups.ToArray());
            // TryAdd refuses a taken name even for an object from another factory, and returns
            // false instead of throwing. A free name is added.
            Assert.False(groups.TryAdd(other.CreateGroup("Guest")));
            Assert.True(groups.TryAdd(other.CreateGroup("Engineer")));
        }
    }
}
