/*
 * Internal contract for an object holding one settable master password.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    internal interface IIEDPasswordProtection
    {
        Password MasterPassword { get; set; }
    }
}
