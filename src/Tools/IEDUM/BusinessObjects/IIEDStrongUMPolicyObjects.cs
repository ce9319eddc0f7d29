/*
 * Exposes four read-only collections, groups, IED functions, users and privilege definitions,
 * which IEDUMObjects implements with lazily created collections.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public interface IIEDStrongUMPolicyObjects
    {
        IEDUMObjectCollection<Group> Groups { get; }
        IEDUMObjectCollection<IEDFunction> IEDFunctions { get; }
        IEDUMObjectCollection<User> Users { get; }
        IEDUMObjectCollection<PrivilegeDefinition> PrivilegeDefinitions { get; }
    }
}
