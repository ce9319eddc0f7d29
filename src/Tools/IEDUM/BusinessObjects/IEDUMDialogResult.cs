/*
 * Two-value dialog outcome; by declaration order Ok is 0 and Cancel 1.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public enum IEDUMDialogResult
    {
        Ok,Cancel
    }
}
