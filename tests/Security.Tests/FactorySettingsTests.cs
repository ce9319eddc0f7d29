/*
 * Runs GenerateFactorySettings on a new factory and checks the model it builds: groups, users and
 * memberships, IED functions, the single privilege definition, and the broker's policy values.
 */
using System.Linq;
using DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;
using Xunit;

namespace Security.Tests
{
    public class FactorySettingsTests
    {
        [Fact]
        public void GenerateFactorySettingsFillsAnEmptyModel()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            IEDUMTypeDataBrokerReferenceImplementation broker = new IEDUMTypeDataBrokerReferenceImplementation();

            broker.GenerateFactorySettings(factory);
            IEDUMObjects objects = factory.IEDUMObjects;

            Assert.Equal(9, objects.Groups.Count);
            Assert.All(objects.Groups, group => Assert.NotEqual(string.Empty, group.Description));
            Assert.Equal(new[] { "Administrator", "Jordan", "Robin" }, objects.Users.Select(user => user.Name));
            Assert.Equal("Jordan Miller", objects.Users[1].Description);
            // The stored password has the BitConverter.ToString form of 16 bytes, which is 16
            // upper-case hex pairs joined by hyphens. This matches the shape of the MD5 hash that
            // CreateUser stores.
            Assert.Matches("^([0-9A-F]{2}-){15}[0-9A-F]{2}$", objects.Users[0].Password.PasswordValue);
            Group superUser = objects.Groups.Single(group => group.Name == "Super User");
            Assert.Equal(new[] { "Administrator", "Jordan" }, superUser.Members.Select(member => member.Name));
            // Users[1] is Jordan, who belongs to four of the nine groups.
            Assert.Equal(4, objects.Groups.Count(group => group.Members.Contains(objects.Users[1])));
            Assert.Equal(3, objects.IEDFunctions.Count);
            // Assert.Single fails unless there is exactly one definition, and returns that
            // definition.
            PrivilegeDefinition definition = Assert.Single(objects.PrivilegeDefinitions);
            Assert.Same(superUser, definition.Member);
            Assert.Equal("Set parameters", definition.IEDFunction.Name);
            Assert.True(definition.Privileges.Read && definition.Privileges.Write && definition.Privileges.View);
            Assert.Equal(UserManagementPolicy.FullUserManagement, broker.UserManagementPolicyDefinition);
            Assert.Equal(10, broker.UsersMaxAmount);
            Assert.Equal(15, broker.GroupsMaxAmount);
            Assert.Equal(4, broker.PasswordMinLength);
        }
    }
}
