/*
 * Runs both DTC printer plug-ins from the command line with this program as their host. For each
 * one it prints its validity and printer name, an optional install check, and the command strings
 * it builds.
 */
using System;
using System.Linq;
using Common.Enums;
using Plugins.Common;
using Plugins.DTC;

namespace Example
{
    /// <summary>
    /// Does the loading program's part: hands itself to each plug-in and prints what it answers.
    /// Arguments: TRACK TYPE DATA [PRINTERNAME]
    /// </summary>
    class Program : IPluginHost
    {
        /// <summary>
        /// Makes control characters visible by writing each char below 32 as its code in angle
        /// brackets, so a tab prints as &lt;9&gt;.
        /// </summary>
        static string Show(string s)
        {
            return string.Concat(s.Select(c => c < 32 ? "<" + (int)c + ">" : c.ToString()));
        }

        static void Main(string[] args)
        {
            // The track number is cast without a range check, so 10 reaches the plug-in as-is.
            var track = (MagneticFieldTrack)int.Parse(args[0]);
            // Enum.Parse is case-sensitive here, so the type must be typed as HICO or LOCO.
            var type = (MagneticType)Enum.Parse(typeof(MagneticType), args[1]);
            var host = new Program();
            foreach (IPrinterPlugin p in new IPrinterPlugin[] { new PrinterDTC(host), new PrinterDTC500(host) })
            {
                Console.WriteLine(p.GetType().Name + ": IsValid=" + p.IsValid + " PrinterName=" + p.PrinterName);
                if (args.Length > 3)
                    Console.WriteLine("  IsInstalled(" + args[3] + ")=" + p.IsInstalled(args[3]));
                // Only a FormatException is caught, so a rejected stripe is reported and the other
                // commands still print.
                try
                {
                    Console.WriteLine("  stripe: " + Show(p.EncodeMagneticStripe(track, args[2], type)));
                }
                catch (FormatException e)
                {
                    Console.WriteLine("  stripe: " + e.GetType().Name + ": " + e.Message);
                }
                Console.WriteLine("  smart card: " + string.Join(" ", p.SendToSmartCard().Select(Show)));
                Console.WriteLine("  eject: " + Show(p.EjectCard()));
                Console.WriteLine("  init: " + Show(p.InitString()));
            }
        }
    }
}
