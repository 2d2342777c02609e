/*
 * Consumption kinds with implicit values starting at 0, with Unbekannt as the last member.
 */
namespace zennorex.Core
{
    public enum PaymentsConsumptionType
    {
        Strom,
        Gas,
        Wasser,
        Abwasser,
        Waerme,
        Grundpreis,
        Erdgas,
        WaermeWasser,
        Prozessenergie,
        Unbekannt,
    }
}
