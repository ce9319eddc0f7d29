/*
 * Declares how credentials are requested per IED key: GetUser and GetPassword return Ok or Cancel
 * and deliver the object through an out parameter, while the two enums select the login kind and
 * password kind.
 */
using DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    public enum LoginType
    {
        Default = 0,
        ForceRefresh = 1
    }
    public enum PasswordType
    {
        Communication=0,
        Hmi =1
    }
    public interface IIEDUMServiceTool
    {
        IEDUMDialogResult GetUser(string IEDKey, LoginType loginType, out IUser user);
        IEDUMDialogResult GetPassword(string IEDKey, LoginType loginType, out IPassword password, string localizedDialogText, PasswordType passwordType);
        bool UserManagementEnabled(string IEDKey);
    }
}
