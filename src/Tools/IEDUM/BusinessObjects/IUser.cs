/*
 * Declares a user with editable name and description and a read-only password.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public interface IUser
    {
        string Name { get; set; }
        string Description { get; set; }
        IPassword Password { get; }
    }
}
