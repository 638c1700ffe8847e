using System;
using System.Configuration;
using System.Windows.Forms;
using Analog.WelriRio;

namespace USBi_Sample
{
    static class Program
    {
        /// <summary>
        /// Builds the amplifier's register map and shows it with the USB interface board. The chip's
        /// bus address and the bus come from the program's .config.
        /// </summary>
        [STAThread]
        static void Main()
        {
            int chipAddress = Convert.ToInt32(ConfigurationManager.AppSettings["ChipAddress"], 16);
            WelriRio.CommsFormat bus = (WelriRio.CommsFormat)Enum.Parse(typeof(WelriRio.CommsFormat), ConfigurationManager.AppSettings["Bus"], true);
            Application.EnableVisualStyles();
            Application.Run(new MainForm(new SSM2380_Registers(), WelriRio.USBi, chipAddress, bus));
            WelriRio.USBi.Dispose();
        }
    }
}
