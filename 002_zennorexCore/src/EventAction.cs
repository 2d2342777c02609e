/*
 * Action values for analytics events, passed with a label to IAnalyticsService.SendTeaserEvent;
 * most members name a teaser, besides None and Click.
 */
namespace zennorex.Core
    {
    public enum EventAction
        {
        None,
        Angebotsteaser_1,
        Angebotsteaser_2,
        Angebotsteaser_3,
        Abschläge_Teaser,
        Zaehler_Teaser,
        Kundendaten_Teaser,
        Umzugs_Teaser,
        Teaser_Ausflugsziele,
        Teaser_Events,
        Teaser_Nachrichten,
        Teaser_Parkplaetze,
        Teaser_Hotspots,
        Teaser_Stromtankstellen,
        Energiekosten_Teaser,
        Click
        }
    }
