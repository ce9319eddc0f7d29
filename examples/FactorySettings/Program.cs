/*
 * Creates an empty object factory and has the reference broker fill it with its factory settings.
 * It then prints the resulting groups with their members, the users, the IED functions, the
 * privilege definitions and the broker's policy limits to the console. Control runs straight
 * through Main. The broker writes into the factory it is given, and the model is read back from
 * the factory only afterwards, so the listing shows exactly what GenerateFactorySettings created.
 */
using System;
using DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;

namespace FactorySettings
{
    /// <summary>
    /// Does the calling tool's part: fills a new model with the reference broker's factory settings
    /// and prints it.
    /// </summary>
    class Program
    {
        static void Main()
        {
            IEDUMObjectFactory factory = new IEDUMObjectFactory();
            IEDUMTypeDataBrokerReferenceImplementation broker = new IEDUMTypeDataBrokerReferenceImplementation();
            broker.GenerateFactorySettings(factory);
            // Read only after generation, so the collections already hold the factory settings.
            IEDUMObjects objects = factory.IEDUMObjects;

            Console.WriteLine("Groups:");
            foreach (Group group in objects.Groups)
            {
                Console.Write("  {0}:", group.Name);
                // Members are typed as node objects, so a group can list users through the same
                // loop.
                foreach (IEDUMNodeObject member in group.Members)
                {
                    Console.Write(" {0}", member.Name);
                }
                Console.WriteLine();
            }

            Console.WriteLine("Users:");
            foreach (User user in objects.Users)
            {
                Console.WriteLine("  {0} ({1})", user.Name, user.Description);
            }

            Console.WriteLine("IED functions:");
            foreach (IEDFunction function in objects.IEDFunctions)
            {
                Console.WriteLine("  {0}", function.Name);
            }

            Console.WriteLine("Privilege definitions:");
            foreach (PrivilegeDefinition definition in objects.PrivilegeDefinitions)
            {
                // Each definition names one member and one IED function, with three separate flags
                // that print as True or False.
                Console.WriteLine("  {0} on {1}: Read={2} Write={3} View={4}", definition.Member.Name, definition.IEDFunction.Name,
                    definition.Privileges.Read, definition.Privileges.Write, definition.Privileges.View);
            }

            // Policy and limits come from the broker itself, not from the filled model.
            Console.WriteLine("Policy: {0}", broker.UserManagementPolicyDefinition);
            Console.WriteLine("  Users: at most {0}, names {1} to {2} characters", broker.UsersMaxAmount, broker.UserNameMinLength, broker.UserNameMaxLength);
            Console.WriteLine("  Groups: at most {0}, names {1} to {2} characters", broker.GroupsMaxAmount, broker.GroupNameMinLength, broker.GroupNameMaxLength);
            Console.WriteLine("  Passwords: {0} to {1} characters, {2}", broker.PasswordMinLength, broker.PasswordMaxLength, broker.PasswordAllowedCharacters);
        }
    }
}
