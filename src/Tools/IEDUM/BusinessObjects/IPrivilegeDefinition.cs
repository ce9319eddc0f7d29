/*
 * Declares a read-only link between a member node, an IED function and its privileges.
 */
using System.Xml.Serialization;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public interface IPrivilegeDefinition
    {
        Privileges Privileges { get; }
        IEDUMNodeObject Member { get; }
        IIEDFunction IEDFunction{ get; }
    }
}
