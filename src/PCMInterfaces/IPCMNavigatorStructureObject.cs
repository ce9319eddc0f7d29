namespace DRAVEVIO.PCM.PCMInterfaces
{
    /// <summary>
    /// The navigator object of a configured IED, which the calling tool hands in.
    /// </summary>
    public interface IPCMNavigatorStructureObject
    {
    }
}
