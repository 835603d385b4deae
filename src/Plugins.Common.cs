/*
 * Defines the contract between host and printer plug-ins. A Plugin base keeps the host it is
 * given, and each plug-in exposes printer queries and builders of command strings.
 */
using Common.Enums;
namespace Plugins.Common
{
    /// <summary>
    /// What the loading program hands to each plug-in.
    /// </summary>
    public interface IPluginHost
    {
    }

    public abstract class Plugin
    {
        protected IPluginHost host;

        protected Plugin(IPluginHost host)
        {
            this.host = host;
        }
    }

    public interface IPrinterPlugin
    {
        string PrinterName { get; }
        bool IsValid { get; }
        bool IsInstalled(string printerName);
        string EncodeMagneticStripe(MagneticFieldTrack track, string command, MagneticType type);
        string[] SendToSmartCard();
        string EjectCard();
        string InitString();
    }
}
