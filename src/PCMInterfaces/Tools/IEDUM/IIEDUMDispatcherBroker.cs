/*
 * Declares a broker that returns a type data broker and a dispatcher.
 */
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    public interface IIEDUMDispatcherBroker
    {
        IIEDUMTypeDataBroker GetIEDUMTypeDataBroker();

        IIEDUMDispatcher GetIEDUMDispatcher();
    }
}
