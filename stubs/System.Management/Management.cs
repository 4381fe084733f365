// Stand-in for WMI (System.Management), which Mono leaves unimplemented (NotImplementedException).
// Only what SmartUpdate's frmLogin and the engine form SmartCheckEngine call: new ManagementClass("Win32_NetworkAdapter")
// .GetInstances(), enumerated as ManagementObject, read by property name and disposed. The
// instances are this machine's real network adapters (System.Net.NetworkInformation), with the
// Win32_NetworkAdapter properties the callers read: MacAddress ("AA:BB:CC:DD:EE:FF", null when the
// adapter has no hardware address) and NetConnectionStatus (UInt16: 2 connected, 4 hardware not
// present, 7 media disconnected, 0 disconnected; null, as WMI gives it, for adapters without a
// hardware address).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementBaseObject : Component
    {
        internal readonly Dictionary<string, object> dcProperty = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return dcProperty[propertyName]; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string sClassName;

        public ManagementClass(string path)
        {
            sClassName = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (!string.Equals(sClassName, "Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("WMI class '" + sClassName + "' is not available.");

            List<ManagementObject> lstAdapter = new List<ManagementObject>();
            foreach (NetworkInterface oNic in NetworkInterface.GetAllNetworkInterfaces())
            {
                byte[] bMac = oNic.GetPhysicalAddress().GetAddressBytes();
                bool bHardware = bMac.Length > 0 && oNic.NetworkInterfaceType != NetworkInterfaceType.Loopback;
                ManagementObject oAdapter = new ManagementObject();
                oAdapter.dcProperty["MacAddress"] = bHardware ? string.Join(":", bMac.Select(b => b.ToString("X2"))) : null;
                oAdapter.dcProperty["NetConnectionStatus"] = bHardware ? (object)NetConnectionStatus(oNic.OperationalStatus) : null;
                lstAdapter.Add(oAdapter);
            }
            return new ManagementObjectCollection(lstAdapter);
        }

        private static ushort NetConnectionStatus(OperationalStatus eStatus)
        {
            switch (eStatus)
            {
                case OperationalStatus.Up: return 2;
                case OperationalStatus.NotPresent: return 4;
                case OperationalStatus.Down:
                case OperationalStatus.LowerLayerDown: return 7;
                default: return 0;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> lstObject;

        internal ManagementObjectCollection(List<ManagementObject> lstObject)
        {
            this.lstObject = lstObject;
        }

        public IEnumerator GetEnumerator()
        {
            return lstObject.GetEnumerator();
        }
    }
}
