using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Classes can inherit from this class to become a member of a PrivilegeDefinition object
    /// </summary>
    [Serializable]
    public abstract class IEDUMNodeObject : IEDUMDescriptiveObject
    {
    }
}
