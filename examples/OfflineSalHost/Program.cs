/*
 * Reads one command-line argument as a specimen-exchange loader type, sets it on the offline
 * configuration, builds the specimen-exchange function group from that configuration and prints
 * the holders and exchange device types it exposes. Bad input prints a usage line and returns 1;
 * otherwise it returns 0.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenExchange;

namespace Rendario.Examples.OfflineSalHost
{
    /// <summary>
    /// Does the SAL host's part: sets the offline loader type, creates the specimen-exchange function group
    /// and prints what it publishes.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            SpecimenExchangeMechanism loaderType;
            // Enum.TryParse also accepts numeric text such as "99", so IsDefined rejects numbers
            // that have no named member; names match case-sensitively.
            if (args.Length != 1
                || !Enum.TryParse(args[0], out loaderType)
                || !Enum.IsDefined(typeof(SpecimenExchangeMechanism), loaderType))
            {
                Console.WriteLine("Usage: OfflineSalHost <LoaderType>, one of: {0}", string.Join(", ", Enum.GetNames(typeof(SpecimenExchangeMechanism))));
                return 1;
            }

            OffLineSalConfiguration configuration = OffLineSalConfigurationSingleton.GetConfiguration();
            // The loader type is set before the function group is constructed, because the group
            // is handed this configuration when it is built.
            configuration.LoaderType = loaderType;
            ISpecimenExchange specimenExchange = new SpecimenExchangeFunctionGroup(configuration, null);

            // A null holder list is reported as none instead of being iterated.
            if (specimenExchange.SampleHolders == null)
            {
                Console.WriteLine("Holders: none for {0}", loaderType);
            }
            else
            {
                foreach (IHolder holder in specimenExchange.SampleHolders)
                {
                    Console.WriteLine("Holder {0}: {1}", holder.ID, holder.Name);
                }
            }

            foreach (IExchangeDevice device in specimenExchange.ExchangeDevices.Devices)
            {
                Console.WriteLine("Exchange device: {0}", device.GetType().Name);
            }

            return 0;
        }
    }
}
