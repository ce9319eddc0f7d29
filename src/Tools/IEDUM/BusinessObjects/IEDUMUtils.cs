using System;
using System.Security.Principal;
using System.Security;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    /// <summary>
    /// Provides any common properties and operations that are required in the IEDUM
    /// </summary>
    [Serializable]
    public class IEDUMUtils
    {
        /// <summary>
        /// Read-only statics, so these names are fixed once the type is loaded and are shared by
        /// every user of them.
        /// </summary>
        public static readonly string IEDUMPropertyTableName = "IEDUMPropertyTable";
        public static readonly string IEDUMPropertySpecName = "IEDUMPropertySpec";
        public static readonly string IEDUMGeneralDataSpecName = "IEDUMGeneralDataSpec";
    }
}
