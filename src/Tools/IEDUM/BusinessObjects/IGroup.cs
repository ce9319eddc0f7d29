/*
 * Declares a group with a property-change event, editable name and description, and a read-only
 * member collection.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public interface IGroup
    {
        event PropertyValueChangedEventHandler PropertyValueChanged;
        string Name { get; set; }
        string Description { get; set; }
        IEDUMObjectCollection<IEDUMNodeObject> Members { get; }
    }
}
