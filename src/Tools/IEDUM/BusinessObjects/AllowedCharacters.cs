/*
 * Serializable enum for the password character setting: numbers, letters or both.
 */
using System;
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    [SerializableAttribute()]
    public enum AllowedCharacters
    {
        Numbers = 0,
        Letters = 1,
        Both = 2
    }
}
