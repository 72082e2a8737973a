using System;
using System.Text.RegularExpressions;


namespace TKAdapterPC
{
    /// <summary>
    /// An analog bus address: the line and the device, each 0 to 255, written as "line.device".
    /// </summary>
    public class MeltenexAnalogAddress
    {
        private readonly byte line;
        private readonly byte device;

        private MeltenexAnalogAddress(byte line, byte device)
        {
            this.line = line;
            this.device = device;
        }

        /// <summary>
        /// Returns the address for two decimal numbers from 0 to 255 joined by one dot, such as
        /// "1.23"; null for any other text.
        /// </summary>
        public static MeltenexAnalogAddress Parse(String text)
        {
            Match m = Regex.Match(text, @"^([0-9]{1,3})\.([0-9]{1,3})\z");
            byte line, device;
            if (m.Success && byte.TryParse(m.Groups[1].Value, out line) && byte.TryParse(m.Groups[2].Value, out device))
                return new MeltenexAnalogAddress(line, device);
            return null;
        }
    }
}
