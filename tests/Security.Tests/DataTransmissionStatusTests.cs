/*
 * Checks that DataTransmissionStatusEventArgs takes its StatusMessage from the resources for each
 * named status, and gives an empty string for the cast value 7.
 */
using DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM;
using Xunit;

namespace Security.Tests
{
    public class DataTransmissionStatusTests
    {
        [Theory]
        [InlineData(DataTransmissionStatus.Initializing, "Transmission Initializing")]
        [InlineData(DataTransmissionStatus.ReadFromIED, "Reading IED")]
        [InlineData(DataTransmissionStatus.WriteToIED, "Writing IED")]
        [InlineData(DataTransmissionStatus.Finished, "Finished")]
        [InlineData((DataTransmissionStatus)7, "")]
        public void StatusMessageComesFromTheResources(DataTransmissionStatus status, string message)
        {
            // Only StatusMessage is compared. The first constructor argument is held fixed for
            // every case.
            Assert.Equal(message, new DataTransmissionStatusEventArgs(50, status).StatusMessage);
        }
    }
}
