/*
 * Declares an IED function with name, description and a read-only collection of privilege
 * definitions.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public interface IIEDFunction
    {
        string Name { get; set; }
        string Description { get; set; }

        IEDUMObjectCollection<IEDUMDescriptiveObject> PrivilegeDefinitions { get; }
    }
}
