// Stand-in for SysaLix.BarCodeScanner's HidDevice (the scanner library reads HID keyboards through
// Win32 raw input and can't be had): lists first the device the BarCodeScanner stand-in reads, the
// keys typed into the window (ids 0), then this machine's keyboards from /proc/bus/input/devices,
// the blocks whose "H: Handlers=" holds kbd. Name from "N: Name=", vendor and product ids (hex) from
// "I: Bus=… Vendor=… Product=…", Manufacturer is the first word of the name, Product the name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SysaLix.BarCodeScanner
{
    public class HidDevice
    {
        private const string DeviceListFile = "/proc/bus/input/devices";

        private const string WindowKeys = "Window keys";

        public string Name { get; set; } = string.Empty;

        public string Manufacturer { get; set; } = string.Empty;

        public string Product { get; set; } = string.Empty;

        public int VendorId { get; set; }

        public int ProductId { get; set; }

        /// <summary>
        /// The window's typed keys, then the keyboards of this machine (none when the device list
        /// can't be read).
        /// </summary>
        public static HidDevice[] GetKeyboardDeviceList()
        {
            var list = new List<HidDevice> { new HidDevice { Name = WindowKeys, Manufacturer = "Window", Product = WindowKeys } };
            try
            {
                if (File.Exists(DeviceListFile))
                {
                    list.AddRange(Parse(File.ReadAllLines(DeviceListFile)));
                }
            }
            catch (Exception)
            {
            }
            return list.ToArray();
        }

        private static HidDevice[] Parse(string[] lines)
        {
            var list = new List<HidDevice>();
            var device = new HidDevice();
            bool isKeyboard = false;
            // A blank line ends a device block; the extra blank line flushes the last one.
            foreach (var line in new List<string>(lines) { string.Empty })
            {
                if (line.Trim().Length == 0)
                {
                    if (isKeyboard)
                    {
                        list.Add(device);
                    }
                    device = new HidDevice();
                    isKeyboard = false;
                }
                else if (line.StartsWith("N: Name="))
                {
                    device.Name = line.Substring(8).Trim().Trim('"');
                    device.Product = device.Name;
                    var words = device.Name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    device.Manufacturer = words.Length > 0 ? words[0] : string.Empty;
                }
                else if (line.StartsWith("I: "))
                {
                    device.VendorId = HexField(line, "Vendor=");
                    device.ProductId = HexField(line, "Product=");
                }
                else if (line.StartsWith("H: Handlers="))
                {
                    isKeyboard = Array.IndexOf(line.Substring(12).Split(' '), "kbd") >= 0;
                }
            }
            return list.ToArray();
        }

        private static int HexField(string line, string key)
        {
            int start = line.IndexOf(key, StringComparison.Ordinal);
            if (start < 0)
            {
                return 0;
            }
            start += key.Length;
            int end = line.IndexOf(' ', start);
            var text = end < 0 ? line.Substring(start) : line.Substring(start, end - start);
            return int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int value) ? value : 0;
        }
    }
}
