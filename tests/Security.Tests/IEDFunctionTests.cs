/*
 * Checks how privilege definitions link groups to IED functions. A new definition appears both in
 * the function's list and in the model. Deleting a function also drops the definitions that refer
 * to it.
 */
using System.Linq;
using DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;
using Xunit;

namespace Security.Tests
{
    public class IEDFunctionTests
    {
        [Fact]
        public void PrivilegeDefinitionIsListedByTheFunctionAndTheModel()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            Group group = factory.CreateGroup("Guest");
            IEDFunction function = factory.CreateIEDFunction("Read values");

            PrivilegeDefinition definition = factory.CreatePrivilegeDefinition(group, function);

            Assert.Same(definition, Assert.Single(function.PrivilegeDefinitions));
            Assert.Same(definition, Assert.Single(factory.IEDUMObjects.PrivilegeDefinitions));
            // The defaults of a new definition are View on, with Read and Write off.
            Assert.False(definition.Privileges.Read || definition.Privileges.Write);
            Assert.True(definition.Privileges.View);
        }

        [Fact]
        public void DeleteIEDFunctionRemovesTheFunctionAndItsPrivilegeDefinitions()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            new IEDUMTypeDataBrokerReferenceImplementation().GenerateFactorySettings(factory);
            IEDUMObjects objects = factory.IEDUMObjects;
            Group guest = objects.Groups.Single(group => group.Name == "Guest");
            // In the factory settings, IEDFunctions[0] carries the only existing definition, Super
            // User on "Set parameters". IEDFunctions[2] is "Define users", which gets a second
            // definition here.
            factory.CreatePrivilegeDefinition(guest, objects.IEDFunctions[2]);

            factory.DeleteIEDFunction(objects.IEDFunctions[0]);

            Assert.Equal(new[] { "Application configuration", "Define users" }, objects.IEDFunctions.Select(function => function.Name));
            // Only the definition on the surviving function remains, since the one on the deleted
            // function went with it.
            PrivilegeDefinition remaining = Assert.Single(objects.PrivilegeDefinitions);
            // The definition's name is the group name directly followed by the function name, with
            // no separator: "Guest" + "Define users".
            Assert.Equal("GuestDefine users", remaining.Name);
            Assert.NotNull(remaining.Privileges);
        }
    }
}
