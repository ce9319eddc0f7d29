/*
 * Declares a privilege with an editable name and description and nothing else.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public interface IPrivilege
    {
        string Name { get; set; }
        string Description { get; set; }
    }
}
