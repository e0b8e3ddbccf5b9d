using System;

namespace RemoteDisplayClient
{
    /// <summary>
    /// A recorder's details as RecorderIP and LocatePeersDlg hand them on through
    /// UpdateRecorderDetails: name, IPv4 address, series text and TLS flag.
    /// </summary>
    public class IdentityUpdateEventArgs : EventArgs
    {
        private string recorderName;
        private string ipAddress;
        private string recorderSeries;
        private byte tlsFlag;

        public IdentityUpdateEventArgs(string recorderName, string ipAddress, string recorderSeries, byte tlsFlag)
        {
            this.recorderName = recorderName;
            this.ipAddress = ipAddress;
            this.recorderSeries = recorderSeries;
            this.tlsFlag = tlsFlag;
        }

        public string RecorderName
        {
            get { return recorderName; }
        }

        public string IPAddress
        {
            get { return ipAddress; }
        }

        public string RecorderSeries
        {
            get { return recorderSeries; }
        }

        public byte TLSFlag
        {
            get { return tlsFlag; }
        }
    }
}
