/*
 * Declares the per-IED-type settings a broker must report: a user-management policy, length and
 * count limits for names, descriptions and passwords, feature flags, fixed master credentials, and
 * a generator that fills an IEDUMObjectFactory with factory content.
 * IEDUMTypeDataBrokerReferenceImplementation answers every member with constants.
 */
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    /// <summary>
    /// Without explicit numbers PasswordProtection is 0, FullUserManagement 1 and None 2, so
    /// reordering the members changes their integer values.
    /// </summary>
    public enum UserManagementPolicy
    {
        PasswordProtection,
        FullUserManagement,
        None
    }

    public interface IIEDUMTypeDataBroker
    {
        void Initialize(IPCMNavigatorStructureObject selectedObject);
        int BindingMaxAmount { get;}
        string FactoryMasterPassword { get;}
        string FactoryMasterUserName { get;}
        bool FixedGroups { get;}
        bool FixedIEDFunctions { get;}
        bool FactorySettingsRegenerateable { get;}
        void GenerateFactorySettings(IEDUMObjectFactory factory);
        int GroupDescriptionMaxLength {get;}
        int GroupNameMaxLength { get;}
        int GroupNameMinLength { get;}
        bool GroupsHierarchical { get;}
        int GroupsMaxAmount { get;}
        bool IEDUMObjectsReadableFromIED { get;}
        AllowedCharacters PasswordAllowedCharacters { get;}
        int PasswordMaxLength { get;}
        int PasswordMinLength { get;}
        bool PolicyEnabled { get;}
        bool PolicyEnforcedAlways { get;}
        bool UserFullNameInUse { get;}
        int UserFullNameMaxLength { get;}
        int UserFullNameMinLength { get;}
        UserManagementPolicy UserManagementPolicyDefinition { get;}
        int UserNameMaxLength { get;}
        int UserNameMinLength { get;}
        int UsersMaxAmount { get;}
        bool PrivilegeDefinitionsEditable { get;}
        bool PrivilegeReadInUse { get;}
        bool PrivilegeWriteInUse { get; }
        bool PrivilegeViewInUse { get; }        
    }
}
