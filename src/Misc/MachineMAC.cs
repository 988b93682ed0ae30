/*
 * Chooses one hardware address to identify the machine, and checks whether a given address belongs
 * to any of its network adapters. GetMachineFirstMACAddress filters adapters by type and
 * description and takes an adapter named Local Area Connection at once. Otherwise it ranks the
 * remaining adapters, preferring those that are up. CheckMacAddressIsInList compares an address
 * against every adapter without that filtering, so an address returned earlier still matches while
 * that adapter exists, even after it goes down. Both methods query the adapters afresh on each
 * call and keep no state.
 */
using System;
using System.Collections.Generic;

using System.Net.NetworkInformation;

namespace BLASTPlanSystem.Misc
{
    public static class MachineMAC
    {

        /// <summary>
        /// Required length of an address passed to CheckMacAddressIsInList; an address of any other
        /// length is rejected outright.
        /// </summary>
        public const int MAC_ADDRESS_BYTES = 6;
        public const char MAC_ADDRESS_SEPARATOR = ':';

        /// <summary>
        /// Returns the chosen address bytes, or null when no adapter passes the type and
        /// description filter.
        /// </summary>
        public static byte[] GetMachineFirstMACAddress()
        {

            byte[] thisMacAddress = null;

            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();

            //list of network interfaces on the device
            NetworkInterface[] allIntfs = NetworkInterface.GetAllNetworkInterfaces();

            List<NetworkInterface> allLiveInterfaces = new List<NetworkInterface>();

            List<NetworkInterface> allNonCandidateInterfaces = new List<NetworkInterface>();

            if (allIntfs != null && allIntfs.Length >= 1)
            {

                //loop this list to find something that we will consider an ethernet type
                foreach (NetworkInterface intf in allIntfs)
                {

                    //catch any ethernet adaptor - see = http://msdn.microsoft.com/en-us/library/system.net.networkinformation.networkinterfacetype.aspx for list of network interface types
                    NetworkInterface thisInterface = intf;
                    // Only the wired Ethernet variants and 802.11 wireless adapters are
                    // considered; adapters of every other type are ignored entirely.
                    if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet || thisInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet3Megabit || thisInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx || thisInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT || thisInterface.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet || thisInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {//non wan ethernet interface type

                        // Descriptions are upper-cased before matching, so the test ignores case;
                        // an adapter matching any of the four words is never chosen.
                        if (thisInterface.Description.ToUpper().Contains("VIRTUAL") || thisInterface.Description.ToUpper().Contains("BLUETOOTH") || thisInterface.Description.ToUpper().Contains("HSDPA") || thisInterface.Description.ToUpper().Contains("PSEUDO"))
                        {//virtual, bluetooth or mobile
                            //skip this interface

                        }
                        else
                        {//if not a virtual interface

                            bool takeThisMac = false;

                            // An Ethernet or Gigabit adapter named Local Area Connection, in any
                            // letter case, wins immediately whatever its status, and the scan
                            // stops there.
                            if ((thisInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet || thisInterface.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet) && String.Compare(thisInterface.Name, "Local Area Connection", ignoreCase: true) == 0)
                            {//local area connection

                                takeThisMac = true;

                            }
                            else
                            {
                                // Every other adapter that survives the filter is sorted by
                                // status: up adapters are ranked first, and the rest are used only
                                // when none is up.
                                if (thisInterface.OperationalStatus == OperationalStatus.Up)
                                {//only add as a live interface if it is up
                                    allLiveInterfaces.Add(thisInterface);
                                }
                                else
                                {
                                    allNonCandidateInterfaces.Add(thisInterface);
                                }
                            }

                            //test and extract a mac address and set local variable mac
                            if (takeThisMac == true)
                            {//take this one connection

                                IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                                PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                                thisMacAddress = pHyci.GetAddressBytes();
                                break;

                            }

                        }

                    }

                }

            }

            // Fallback when no Local Area Connection was taken. A single up adapter is returned
            // outright; otherwise the first Gigabit adapter, then the first wireless, then the
            // first plain Ethernet, and finally the first in the list. Ethernet3Megabit and
            // FastEthernet adapters can only be picked by that last step.
            if (thisMacAddress == null)
            {//pick a mac address if we haven't already got one i.e. local area connection not found

                if (allLiveInterfaces.Count == 1)
                {//only one interface found

                    IPInterfaceProperties interfaceProperties = allLiveInterfaces[0].GetIPProperties();
                    PhysicalAddress pHyci = allLiveInterfaces[0].GetPhysicalAddress();
                    thisMacAddress = pHyci.GetAddressBytes();

                }
                else if (allLiveInterfaces.Count > 1)
                {//more than 1 available
                    //take first gigabit ethernet

                    foreach (NetworkInterface intf in allLiveInterfaces)
                    {
                        NetworkInterface thisInterface = intf;
                        if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)
                        {

                            IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                            PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                            thisMacAddress = pHyci.GetAddressBytes();
                            break;

                        }

                    }

                    //if no gigabit then get the wireless one
                    if (thisMacAddress == null)
                    {

                        // For example, up adapters FastEthernetT then Wireless80211 with no
                        // Gigabit give the wireless address, even though the FastEthernet adapter
                        // is listed first.
                        foreach (NetworkInterface intf in allLiveInterfaces)
                        {
                            NetworkInterface thisInterface = intf;
                            if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                            {

                                IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                                PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                                thisMacAddress = pHyci.GetAddressBytes();
                                break;

                            }

                        }

                    }

                    //if no wireless then pick the first ethernet we find
                    if (thisMacAddress == null)
                    {

                        foreach (NetworkInterface intf in allLiveInterfaces)
                        {
                            NetworkInterface thisInterface = intf;
                            if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                            {

                                IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                                PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                                thisMacAddress = pHyci.GetAddressBytes();
                                break;

                            }

                        }

                    }

                    //catchall pick first interface if we haven't found something
                    if (thisMacAddress == null)
                    {

                        // Count is above one in this branch, so index 0 always exists.
                        IPInterfaceProperties interfaceProperties = allLiveInterfaces[0].GetIPProperties();
                        PhysicalAddress pHyci = allLiveInterfaces[0].GetPhysicalAddress();
                        thisMacAddress = pHyci.GetAddressBytes();

                    }

                }
                else if (allNonCandidateInterfaces.Count > 0)
                {

                    // The same ranking applied to adapters that are not up. There is no
                    // single-adapter shortcut here, but with only one adapter the catch-all still
                    // returns it.
                    foreach (NetworkInterface intf in allNonCandidateInterfaces)
                    {
                        NetworkInterface thisInterface = intf;
                        if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)
                        {

                            IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                            PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                            thisMacAddress = pHyci.GetAddressBytes();
                            break;

                        }

                    }

                    //if no gigabit then get the wireless one
                    if (thisMacAddress == null)
                    {

                        foreach (NetworkInterface intf in allNonCandidateInterfaces)
                        {
                            NetworkInterface thisInterface = intf;
                            if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                            {

                                IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                                PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                                thisMacAddress = pHyci.GetAddressBytes();
                                break;

                            }

                        }

                    }

                    //if no wireless then pick the first ethernet we find
                    if (thisMacAddress == null)
                    {

                        foreach (NetworkInterface intf in allNonCandidateInterfaces)
                        {
                            NetworkInterface thisInterface = intf;
                            if (thisInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                            {

                                IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                                PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                                thisMacAddress = pHyci.GetAddressBytes();
                                break;

                            }

                        }

                    }

                    //catchall pick first interface if we haven't found something
                    if (thisMacAddress == null)
                    {

                        // This branch runs only when the list has at least one entry, so index 0
                        // exists.
                        IPInterfaceProperties interfaceProperties = allNonCandidateInterfaces[0].GetIPProperties();
                        PhysicalAddress pHyci = allNonCandidateInterfaces[0].GetPhysicalAddress();
                        thisMacAddress = pHyci.GetAddressBytes();

                    }

                }

            }

            // Which adapter counts as first follows the order GetAllNetworkInterfaces reports, so
            // it can differ between machines.
            return thisMacAddress;

        }

        /// <summary>
        /// True when some adapter on the machine has exactly these bytes. macAddress must not be
        /// null, and any length other than six returns false without querying adapters.
        /// </summary>
        public static bool CheckMacAddressIsInList(byte[] macAddress)
        {

            bool valueFound = false;

            if (macAddress.Length == MAC_ADDRESS_BYTES)
            {

                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();

                //list of network interfaces on the device
                NetworkInterface[] allIntfs = NetworkInterface.GetAllNetworkInterfaces();

                if (allIntfs != null && allIntfs.Length >= 1)
                {

                    //loop this list to find something that we should take as a match
                    foreach (NetworkInterface intf in allIntfs)
                    {


                        //find this mac address
                        NetworkInterface thisInterface = intf;
                        // Every adapter is compared, including virtual, Bluetooth and down ones,
                        // unlike the selection in GetMachineFirstMACAddress.
                        IPInterfaceProperties interfaceProperties = thisInterface.GetIPProperties();
                        PhysicalAddress pHyci = thisInterface.GetPhysicalAddress();
                        byte[] iMacAddress = pHyci.GetAddressBytes();

                        //test for match
                        if (iMacAddress.Length == macAddress.Length)
                        {

                            // Reached only when the lengths are equal; an adapter with an address
                            // of another length, such as an empty one, is skipped.
                            bool isMatch = true;

                            try
                            {

                                // All bytes are compared, and a single differing byte clears
                                // isMatch for this adapter.
                                for (int i = 0; i < iMacAddress.Length; i++)
                                {

                                    if (iMacAddress[i] != macAddress[i])
                                    {
                                        isMatch = false;
                                    }

                                }

                            }
                            catch (Exception)
                            {
                                isMatch = false;
                            }

                            if (isMatch)
                            {

                                // The first full match ends the search.
                                valueFound = true;
                                break;

                            }

                        }

                    }

                }

            }

            return valueFound;

        }

    }

}
