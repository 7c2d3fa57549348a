using System;
using System.IO.Ports;

namespace WELRONOR
{
    /// <summary>What Save Project writes into CommunicationConfig.dat; ProjectFileBinder admits only these kinds.</summary>
    [Serializable]
    public class CommunicationConfig
    {
        public string Language;
        public string DeviceType;
        public string DeviceModel;
        public string PortName;
        public int BaudRate;
        public int DataBits;
        public Parity Parity;
        public StopBits StopBits;
        public string StationNumber;
    }
}
