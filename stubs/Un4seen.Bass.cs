// Stand-in for Un4seen's Bass.Net (the BASS sound library): no sound is played. It keeps a fixed
// list of sound devices, which of them are initialised, and the device each stream plays on, and
// says on standard output when a stream moves to another device. Device -1 is the default device.
using System;
using System.Collections.Generic;

namespace Un4seen.Bass
{
    public enum BASSError
    {
        BASS_OK,
        BASS_ERROR_INIT,
        BASS_ERROR_DEVICE,
        BASS_ERROR_HANDLE,
        BASS_ERROR_ALREADY,
    }

    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_LATENCY = 256,
    }

    public class BASS_DEVICEINFO
    {
        public string name;
    }

    /// <summary>
    /// Only the frequency is carried here, whereas Bass.Net's BASS_CHANNELINFO also holds the
    /// channel count, flags and more.
    /// </summary>
    public class BASS_CHANNELINFO
    {
        public int freq;
    }

    public static class Bass
    {
        private static readonly string[] devices = { "No sound", "Speakers", "Headphones", "HDMI Output" };
        private const int DefaultDevice = 1;

        private static readonly HashSet<int> initialised = new HashSet<int>();
        private static readonly Dictionary<int, int> streamDevice = new Dictionary<int, int>();
        private static readonly Dictionary<int, int> streamFreq = new Dictionary<int, int>();
        private static int currentDevice = DefaultDevice;
        private static int lastStream;
        private static BASSError error = BASSError.BASS_OK;

        public static BASS_DEVICEINFO[] BASS_GetDeviceInfos()
        {
            return Array.ConvertAll(devices, name => new BASS_DEVICEINFO { name = name });
        }

        public static BASSError BASS_ErrorGetCode()
        {
            return error;
        }

        /// <summary>
        /// The frequency, flags and window are ignored here, whereas BASS uses them to open the
        /// device's output.
        /// </summary>
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            if (!Usable(device, false))
            {
                return false;
            }
            return initialised.Add(Real(device)) ? Succeeds() : Error(BASSError.BASS_ERROR_ALREADY);
        }

        public static bool BASS_SetDevice(int device)
        {
            if (!Usable(device, true))
            {
                return false;
            }
            currentDevice = Real(device);
            return Succeeds();
        }

        public static bool BASS_ChannelSetDevice(int handle, int device)
        {
            if (!streamDevice.ContainsKey(handle))
            {
                return Error(BASSError.BASS_ERROR_HANDLE);
            }
            if (!Usable(device, true))
            {
                return false;
            }
            Console.WriteLine("BASS: stream " + handle + " moved from " + devices[streamDevice[handle]] + " to " + devices[Real(device)]);
            streamDevice[handle] = Real(device);
            return Succeeds();
        }

        public static BASS_CHANNELINFO BASS_ChannelGetInfo(int handle)
        {
            if (!streamFreq.ContainsKey(handle))
            {
                Error(BASSError.BASS_ERROR_HANDLE);
                return null;
            }
            Succeeds();
            return new BASS_CHANNELINFO { freq = streamFreq[handle] };
        }

        /// <summary>
        /// Creates a stream on the current device; returns its handle, or 0.
        /// </summary>
        public static int BASS_StreamCreate(int freq)
        {
            if (!Usable(currentDevice, true))
            {
                return 0;
            }
            lastStream++;
            streamDevice[lastStream] = currentDevice;
            streamFreq[lastStream] = freq;
            Succeeds();
            return lastStream;
        }

        public static bool BASS_StreamFree(int handle)
        {
            streamFreq.Remove(handle);
            return streamDevice.Remove(handle) ? Succeeds() : Error(BASSError.BASS_ERROR_HANDLE);
        }

        private static int Real(int device)
        {
            return device == -1 ? DefaultDevice : device;
        }

        /// <summary>
        /// Whether the device exists and, where it must be, is initialised; sets the error where not.
        /// </summary>
        private static bool Usable(int device, bool mustBeInitialised)
        {
            if (Real(device) < 0 || Real(device) >= devices.Length)
            {
                return Error(BASSError.BASS_ERROR_DEVICE);
            }
            if (mustBeInitialised && !initialised.Contains(Real(device)))
            {
                return Error(BASSError.BASS_ERROR_INIT);
            }
            return true;
        }

        private static bool Succeeds()
        {
            error = BASSError.BASS_OK;
            return true;
        }

        private static bool Error(BASSError code)
        {
            error = code;
            return false;
        }
    }
}
