/*
 * Reports progress of a data transfer with an IED: a status enum, a handler delegate and event
 * args that pair the status with a completion percentage. Util holds resource key strings, and the
 * args' StatusMessage uses them to look up the localized text for the current status in the
 * Res.Resources resources.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    public class Util
    {
        /// <summary>
        /// Each value is a key into the Res.Resources resources and matches its field name;
        /// changing a value without changing the resource entry makes the lookup in StatusMessage
        /// miss.
        /// </summary>
        public static readonly string DataTransmissionStatus_Initializing = "DataTransmissionStatus_Initializing"; 
        public static readonly string DataTransmissionStatus_Reading = "DataTransmissionStatus_Reading";
        public static readonly string DataTransmissionStatus_Writing = "DataTransmissionStatus_Writing";
        public static readonly string DataTransmissionStatus_Finished = "DataTransmissionStatus_Finished";
    }

    /// <summary>
    /// The explicit numbers fix each status's integer value, so casting an int gives the same
    /// member whatever the declaration order.
    /// </summary>
    public enum DataTransmissionStatus
    {
        Initializing = 0,
        ReadFromIED = 1,
        WriteToIED = 2,
        Finished = 3
    }

    public delegate void DataTransmissionStatusEventHandler(DataTransmissionStatusEventArgs args);

    public class DataTransmissionStatusEventArgs: EventArgs
    {
        private DataTransmissionStatus m_TransmissionStatus;
        private int m_CompletionPercentage;

        /// <summary>
        /// Both values are stored as given; the percentage is not range-checked, so 150 or -1 would
        /// be reported unchanged.
        /// </summary>
        public DataTransmissionStatusEventArgs(int completionPercentage, DataTransmissionStatus transmissionStatus)
        {
            m_CompletionPercentage = completionPercentage;
            m_TransmissionStatus = transmissionStatus;
        }

        /// <summary>
        /// Returns the CompletionPercentage value.
        /// </summary>
        public int CompletionPercentage
        {
            get
            {
                return m_CompletionPercentage;
            }
        }

        /// <summary>
        /// Returns the DataTransmissionStatus value.
        /// </summary>
        public DataTransmissionStatus DataTransmissionStatus
        {
            get
            {
                return m_TransmissionStatus;
            }
        }

        /// <summary>
        /// Returns the StatusMessage based on the <see cref="DataTransmissionStatus"/> value.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                // A new resource manager is created on every read, so each access repeats the
                // resource lookup.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.Res.Resources));
                switch (m_TransmissionStatus)
                {
                        case DataTransmissionStatus.Initializing:
                        return resources.GetString(Util.DataTransmissionStatus_Initializing);

                    case DataTransmissionStatus.ReadFromIED:
                        return resources.GetString(Util.DataTransmissionStatus_Reading);
                            

                    case DataTransmissionStatus.WriteToIED:
                        return resources.GetString(Util.DataTransmissionStatus_Writing);


                    case DataTransmissionStatus.Finished:
                        return resources.GetString(Util.DataTransmissionStatus_Finished);


                    // Reached only for an int cast to the enum outside 0 to 3, such as
                    // (DataTransmissionStatus)7, which yields an empty message.
                    default:
                        return string.Empty;
                }             
            }
        }
    }
}
