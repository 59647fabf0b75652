using System;
using System.Net.NetworkInformation;

namespace MyPhotoIndex.Utilities.WindowsManagement
{
    /// <summary>
    /// Tells when drives come and go and when the network changes. Here only the network event is
    /// raised, from NetworkChange; the device and CD events are never raised.
    /// </summary>
    public static class RemovableDevices
    {
        public static event EventHandler<DeviceNotifictionEventArgs> DeviceInsertEvent;
        public static event EventHandler<DeviceNotifictionEventArgs> DeviceRemovedEvent;
        public static event EventHandler<DeviceNotifictionEventArgs> CDInsertEvent;
        public static event EventHandler<DeviceNotifictionEventArgs> CDRemovedEvent;
        public static event EventHandler<DeviceNotifictionEventArgs> NetworkStatusEvent;

        static RemovableDevices()
        {
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
        }

        private static void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            InvokeNetworkStatusEvent();
        }

        private static void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            InvokeNetworkStatusEvent();
        }

        private static void InvokeNetworkStatusEvent()
        {
            EventHandler<DeviceNotifictionEventArgs> handler = NetworkStatusEvent;
            if (handler != null)
            {
                handler(null, new DeviceNotifictionEventArgs(string.Empty));
            }
        }
    }
}
