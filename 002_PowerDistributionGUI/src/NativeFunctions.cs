using System;
using System.Runtime.InteropServices;

namespace PowerDistributionGUI
{
    /// <summary>
    /// Relay commands on a channel of the unit, and the free for blocks that the forms allocate
    /// in unmanaged memory.
    /// </summary>
    internal static unsafe class NativeFunctions
    {
        public static void Relay_On(pds.PdsInterface* dev, uint channel)
        {
            dev->setRelay(channel, true);
        }

        public static void Relay_Off(pds.PdsInterface* dev, uint channel)
        {
            dev->setRelay(channel, false);
        }

        public static void Relay_Toggle(pds.PdsInterface* dev, uint channel)
        {
            dev->setRelay(channel, !dev->getRelay(channel));
        }

        /// <summary>
        /// Frees a block of size bytes taken with Marshal.AllocHGlobal.
        /// </summary>
        public static void delete(void* block, ulong size)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }
}
