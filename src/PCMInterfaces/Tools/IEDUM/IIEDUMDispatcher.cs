using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    /// <summary>
    /// Moves the whole user-management model between the tool and a configured IED.
    /// </summary>
    public interface IIEDUMDispatcher
    {
        /// <summary>
        /// Used to load all IEDUMObjects from a configured object.
        /// </summary>
        /// <param name="selectedObject">The navigator object of a configured IED.</param>
        IEDUMObjects LoadIEDUMObjects(IPCMNavigatorStructureObject selectedObject);

        /// <summary>
        /// Used to save all IEDUMObjects to a configured IED.
        /// </summary>
        /// <param name="selectedObject">The navigator object of a configured IED.</param>
        /// <param name="objects">The objects to be saved.</param>
        void SaveIEDUMObjects(IPCMNavigatorStructureObject selectedObject, IEDUMObjects objects);

        /// <summary>
        /// Sends to the Client Application information about the status of the data transmission (e.g. reading bytes from the IED, writing bytes to the IED, loading the UM and so on).
        /// <seealso cref="DataTransmissionStatusEventArgs"/>
        /// </summary>
        event DataTransmissionStatusEventHandler DataTransmissionStatusEvent;
    }
}
