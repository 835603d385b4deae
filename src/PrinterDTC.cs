/*
 * Builds the command strings that a card printer plugin hands back to its host: magnetic stripe
 * encoding, card insert, eject and init. Each command starts with the same three characters, codes
 * 27, 0 and 2. The methods only return strings and send nothing themselves. The name, validity and
 * install checks never look at the system's printer list.
 */
using System;
using System.Drawing.Printing;
using Common.Enums;
using Plugins.Common;
namespace Plugins.DTC
{
    /// <summary>
    /// N.B. This class doesn't check for the existence of the printer
    /// </summary>
    public class PrinterDTC : Plugin, IPrinterPlugin
    {
        #region Properties
        public string PrinterName
        {
            // printerName is never assigned in this class, so this returns an empty string.
            get { return printerName; }
        }
        // .............................................................
        // PAD MAG             STX         ST0  2  m     1     9876543210   etx    pad
        //                     STX         ST0  2  m any command etx    pad CTRL SET
        // .............................................................       Aa
        public string EncodeMagneticStripe(MagneticFieldTrack track, string command, MagneticType type)
        {
            // HICO uses an uppercase M and passes the track's digits through
            // Convert.ToChar(string), which throws FormatException unless the track's integer
            // value is a single digit; for track 1 both branches emit the character 1.
            if (type == MagneticType.HICO)
            {
                return (
                 Convert.ToChar(27).ToString()
                + Convert.ToChar(0)
                + Convert.ToChar(2)
                + "M"
                + Convert.ToChar(((int)track).ToString())
                + command
                + Convert.ToChar(0)
                );
            }
            // Other types use a lowercase m and append the track number as text, so track 2 with
            // command ABC yields the prefix, then m2ABC, then a closing character 0.
            return (
                Convert.ToChar(27).ToString()
               + Convert.ToChar(0)
               + Convert.ToChar(2)
               + "m" + ((int)track).ToString()
               + command
               + Convert.ToChar(0)
               );
        }
        string sInsertCardCommand = Convert.ToChar(27).ToString() + Convert.ToChar(0) + Convert.ToChar(2) + "S1";
        string sEjectCardCommand = Convert.ToChar(27).ToString() + Convert.ToChar(0) + Convert.ToChar(2) + "E1";
        string sProximityCardCommand = Convert.ToChar(27).ToString() + Convert.ToChar(0) + Convert.ToChar(2) + "P1";
        string sInitCommand = Convert.ToChar(27).ToString() + Convert.ToChar(0) + Convert.ToChar(2) + "i";
        /// <summary>
        /// Returns the insert command first and the init command second, so the caller sends them
        /// in that order.
        /// </summary>
        public string[] SendToSmartCard()
        {
            return new[] { sInsertCardCommand, sInitCommand };
        }
        public string EjectCard()
        {
            return sEjectCardCommand;
        }
        public string InitString()
        {
            return sInitCommand;
        }
        #endregion

        #region Fields
        private enum PrintersSupported { DTC5, PRO, DTC, HDP6, HDP8, C11, C16, C30, M11, C15 };
        private bool isValid = false;
        private string printerName = string.Empty;
        #endregion

        #region Constructors

        public PrinterDTC(IPluginHost host)
            : base(host)
        {
            Init();
        }
        #endregion

        #region Method
        private void Init()
        {
        }
        #endregion



    
        /// <summary>
        /// Always true, whether or not any printer is present.
        /// </summary>
        public bool IsValid { get { return true; } }

        /// <summary>
        /// Ignores the argument and reports every name as installed.
        /// </summary>
        public bool IsInstalled(string printerName)
        {
            return true;
        }

    }
}
