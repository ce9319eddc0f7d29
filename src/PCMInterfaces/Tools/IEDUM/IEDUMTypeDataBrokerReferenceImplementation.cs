/*
 * Supplies one fixed configuration for the type data broker contract: every property returns a
 * constant limit or flag, and GenerateFactorySettings fills a factory with default groups, users,
 * IED functions and one privilege definition. The class has no fields, so every instance returns
 * the same answers.
 */
using System;
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    public class IEDUMTypeDataBrokerReferenceImplementation : IIEDUMTypeDataBroker
    {
        #region IIEDUMTypeDataBroker Members

        public bool FactorySettingsRegenerateable
        {
            get { return true; }
        }

        public bool PolicyEnabled
        {
            get { return true; }
        }

        public bool PolicyEnforcedAlways
        {
            get { return true; }
        }

        /// <summary>
        /// Works entirely through the factory: nine groups are created first, then three users
        /// linked to groups with CreateRelation, then three IED functions, and finally a single
        /// privilege definition. Groups and users must exist before a relation can name them, and a
        /// function must exist before a privilege definition refers to it.
        /// </summary>
        public void GenerateFactorySettings(IEDUMObjectFactory factory)
        {
            Group SuperUser = factory.CreateGroup("Super User");
            // Descriptions are built by appending fragments with +=; each fragment's own trailing
            // space, if it has one, is the only separator before the next fragment.
            SuperUser.Description = "A Super User has the role of all advanced user and user ";
            SuperUser.Description += "administration, i.e. Advanced Control, Advanced Engineering, ";
            SuperUser.Description += "Advanced Configurator and User Administrator.";
            SuperUser.Description += "There are no limitations in the authority.";

            Group UserAdmin = factory.CreateGroup("User Administrator");
            UserAdmin.Description = "A User Administrator can add, change and remove users from the IED. ";
            UserAdmin.Description += "Can read and view everything.";

            Group AdvancedConfigurator = factory.CreateGroup("Advanced configurator");
            AdvancedConfigurator.Description = "An Advanced Configurator can make all types of configuration. ";
            AdvancedConfigurator.Description += "Using the following tool components: ";
            AdvancedConfigurator.Description += "CAP 531 (Application Configuration), ";
            AdvancedConfigurator.Description += "CMT (Communication Management Tool), ";
            AdvancedConfigurator.Description += "GDE (Graphical Display Editor), ";
            AdvancedConfigurator.Description += "SMT (Signal Matrix Tool) ";
            AdvancedConfigurator.Description += "Can read and view everything.";

            Group BasicConfigurator = factory.CreateGroup("Basic Configurator");
            BasicConfigurator.Description = "A Basic Configurator can make delivery configuration of ";
            BasicConfigurator.Description += "a preconfigured IED. Using the following tool components: ";
            BasicConfigurator.Description += "CMT (Communication Management Tool), ";
            BasicConfigurator.Description += "GDE (Graphical Display Editor), ";
            BasicConfigurator.Description += "SMT (Signal Matrix Tool)";
            BasicConfigurator.Description += "Can read and view everything.";

            Group AdvancedEngineer = factory.CreateGroup("Advanced Engineer");
            AdvancedEngineer.Description = "An Advanced Engineer can change all settings in the IED. ";
            AdvancedEngineer.Description += "Can read and view everything.";

            Group BasicEngineer = factory.CreateGroup("Basic Engineer");
            BasicEngineer.Description = "A Basic Engineer can: ";
            BasicEngineer.Description += "Change setting group, ";
            BasicEngineer.Description += "Change all the control settings, ";
            BasicEngineer.Description += "Limit supervision, ";
            BasicEngineer.Description += "Manual trig of disturbance recorder";
            BasicEngineer.Description += "Can read and view everything.";

            Group AdvancedOperator = factory.CreateGroup("Advanced Operator");
            AdvancedOperator.Description = "An Advanced Operator can make control on the local HMI.";
            AdvancedOperator.Description += "Can read and view everything.";

            Group BasicOperator = factory.CreateGroup("Basic Operator");
            BasicOperator.Description = "A Basic Operator can make control from local HMI. ";
            BasicOperator.Description += "The control is limited to control without bypass functionality.";
            BasicOperator.Description += "Can read and view everything.";

            Group Guest = factory.CreateGroup("Guest");
            Guest.Description = "Can read and view everything. ";
            Guest.Description += "No control or changes in configuration or settings possible.";

            // The first user is linked only to the Super User group; the second is linked to four
            // groups and the third to one, six relations in total.
            User admin = factory.CreateUser("Administrator", "Generic administrator", "passwordTest");
            factory.CreateRelation(SuperUser, admin);

            User configuratorUser = factory.CreateUser("Jordan", "Jordan Miller", "password");
            factory.CreateRelation(SuperUser, configuratorUser);
            factory.CreateRelation(UserAdmin, configuratorUser);
            factory.CreateRelation(AdvancedConfigurator, configuratorUser);
            factory.CreateRelation(BasicConfigurator, configuratorUser);

            User engineerUser = factory.CreateUser("Robin", "Robin Carter", "password");
            factory.CreateRelation(AdvancedEngineer, engineerUser);

            // Three functions are created, but only the set-parameters function receives a
            // privilege definition below; the other two exist without one.
            IEDFunction setParameters = factory.CreateIEDFunction("Set parameters");
            IEDFunction applicationConfiguration =  factory.CreateIEDFunction("Application configuration");
            IEDFunction defineUsers = factory.CreateIEDFunction("Define users");

            // The definition ties the Super User group to the set-parameters function, and Read
            // and Write are switched on after creation through its Privileges object.
            PrivilegeDefinition superUserSetParameters =  factory.CreatePrivilegeDefinition(SuperUser, setParameters);
            superUserSetParameters.Privileges.Read = true;
            superUserSetParameters.Privileges.Write = true;
        }

        /// <summary>
        /// FullUserManagement is chosen from the three UserManagementPolicy values, rather than
        /// password protection only or none.
        /// </summary>
        public UserManagementPolicy UserManagementPolicyDefinition
        {
            get { return UserManagementPolicy.FullUserManagement; }
        }

        public bool IEDUMObjectsReadableFromIED
        {
            get { return true; }
        }

        /// <summary>
        /// Both FixedGroups and FixedIEDFunctions return false, so this configuration reports
        /// groups and IED functions as not fixed.
        /// </summary>
        public bool FixedGroups
        {
            get { return false; }
        }

        public bool FixedIEDFunctions
        {
            get { return false; }
        }

        /// <summary>
        /// Together with GroupNameMinLength this gives group names a length range of 3 to 20
        /// characters; the user name limits repeat the same 3 and 20.
        /// </summary>
        public int GroupNameMaxLength
        {
            get { return 20; }
        }

        public int GroupDescriptionMaxLength
        {
            get { return 256; }
        }

        public int GroupNameMinLength
        {
            get { return 3; }
        }

        /// <summary>
        /// The factory settings create nine groups, six below this limit of 15, and three users
        /// against UsersMaxAmount of 10.
        /// </summary>
        public int GroupsMaxAmount
        {
            get { return 15; }
        }

        public bool GroupsHierarchical
        {
            get { return true; }
        }

        public int UsersMaxAmount
        {
            get { return 10; }
        }

        public int UserNameMaxLength
        {
            get { return 20; }
        }

        public int UserNameMinLength
        {
            get { return 3; }
        }

        public bool UserFullNameInUse
        {
            get { return true; }
        }

        /// <summary>
        /// A minimum of 0 allows an empty full name, while the maximum is 50.
        /// </summary>
        public int UserFullNameMinLength
        {
            get { return 0; }
        }

        public int UserFullNameMaxLength
        {
            get { return 50; }
        }

        /// <summary>
        /// int.MaxValue places no practical cap on the number of bindings.
        /// </summary>
        public int BindingMaxAmount
        {
            get { return int.MaxValue; }
        }

        public int PasswordMaxLength
        {
            get { return 20; }
        }

        /// <summary>
        /// Passwords range from 4 to 20 characters, and Both (value 2) admits numbers and letters.
        /// </summary>
        public int PasswordMinLength
        {
            get { return 4; }
        }

        public AllowedCharacters  PasswordAllowedCharacters
        {
            get { return AllowedCharacters.Both; }
        }

        /// <summary>
        /// Both master credentials are constant literals, identical for every instance.
        /// </summary>
        public string FactoryMasterUserName
        {
            get { return "Master"; }
        }

        public string FactoryMasterPassword
        {
            get { return "MasterPassword"; }
        }

        /// <summary>
        /// This and the three privilege flags below all return true, so definitions are editable
        /// and read, write and view privileges are all in use.
        /// </summary>
        public bool PrivilegeDefinitionsEditable
        {
            get { return true; }
        }

        public bool PrivilegeReadInUse
        {
            get { return true; }
        }

        public bool PrivilegeWriteInUse
        {
            get { return true; }
        }

        public bool PrivilegeViewInUse
        {
            get { return true; }
        }

        #endregion

        public void Initialize(IPCMNavigatorStructureObject selectedObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
