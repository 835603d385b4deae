/*
 * Builds the same command strings as PrinterDTC, but the constructor searches the installed
 * printers for one whose name contains DTC5 and records that printer's name and validity.
 * PrinterName and IsValid report what that one scan found. IsInstalled only tests a given name
 * against the same substring.
 */
using System;
using System.Linq;
using System.Drawing.Printing;
using Common.Enums;
using Plugins.Common;

namespace Plugins.DTC
{
    public class PrinterDTC500 : Plugin, IPrinterPlugin
    {
        #region Properties
        public string PrinterName
        {
            // Empty unless the constructor found a matching installed printer.
            get { return printerName; }
        }
        // .............................................................
        // PAD MAG             STX         ST0  2  m     1     9876543210   etx    pad
        //                     STX         ST0  2  m any command etx    pad CTRL SET
        // .............................................................       Aa
        public string EncodeMagneticStripe(MagneticFieldTrack track, string command, MagneticType type)
        {
            // Convert.ToChar(string) throws FormatException unless the track's integer value is a
            // single digit; the uppercase M separates this type from the lowercase m below.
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
            // Track 2 with command ABC yields the prefix, then m2ABC, then a closing character 0.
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
        string sInitCommand = Convert.ToChar(27).ToString() + Convert.ToChar(0) + Convert.ToChar(2) + "i";
        /// <summary>
        /// Insert comes first and init second, and the caller sends them in that order.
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
        /// <summary>
        /// Matched with string.Contains, a case-sensitive substring test, so any printer name
        /// containing DTC5 qualifies.
        /// </summary>
        private const string PRINTER_NAME = "DTC5";
        private bool isInstalled = false;
        private string printerName = string.Empty;
        #endregion

        #region Constructors

        public PrinterDTC500(IPluginHost host)
            : base(host)
        {
            // Stops at the first installed name that contains PRINTER_NAME; if no name matches,
            // printerName stays empty and isInstalled stays false.
            foreach (string p in PrinterSettings.InstalledPrinters)
            {
                PrinterSettings settings = new PrinterSettings();
                if (p.Contains(PRINTER_NAME))
                {
                    settings.PrinterName = p;
                    // PrinterSettings.IsValid tells whether the assigned name refers to a valid
                    // printer, so a name that matches can still leave isInstalled false.
                    isInstalled = settings.IsValid;
                    printerName = settings.PrinterName;
                    settings = null;
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reflects only the scan done once in the constructor, so a printer added later isn't
        /// seen.
        /// </summary>
        public bool IsValid { get { return isInstalled; } }

        public bool IsInstalled(string printerName)
        {
            // Checks only the name passed in, not the installed list; a null argument throws
            // NullReferenceException.
            return printerName.Contains(PRINTER_NAME);
        }
    }
}
