/*
 * Names screens and tracked interactions in one enum, with None first and no explicit values. Each
 * member's integer is therefore its position, for example Start is 1. Inserting or reordering
 * members shifts the numbers of all later members, which matters wherever those numbers are stored
 * or compared. The members cover tabs, feature screens, map filters and pins, app-store and web
 * links, and actions such as sharing and search.
 */
namespace zennorex.Core {
    public enum ScreenName {
        None,

        Start,
        RegioAktuell,
        MeinSELLALIX,
        MeinSELLALIX_NichtAngemeldet,
        Unterwegs,
        SELLALIXAngebote,

        TabApps,
        TabAngebote,
        Freizeitplaner,
        FreizeitplanerEvents,
        FreizeitplanerAusflugsziele,
        Zählerstand,
        ZählerstandKamera,
        Datenprofil,
        Datenprofil_Anpassen,
        Abschlag,
        Abschlag_Anpassen,
        Abschlag_Berechnen,
        Verbrauchshistorie,
        Umzug,
        Kontakt,
        SELLALIXVorOrt,
        EnergieTippsUndTricks,
        Einstellungen,

        Maps,
        MapSELLALIXVorOrt,
        MapHotspot,
        MapStrom,
        MapGas,
        MapParkplaetze,

        /// <summary>
        /// Each map filter is split into an An member and an Aus member, so each state is its own
        /// value.
        /// </summary>
        MapFilterParkplatzAn,
        MapFilterParkplatzAus,

        MapFilterParkhausAn,
        MapFilterParkhausAus,


        MapFilterServicePunktAn,
        MapFilterServicePunktAus,

        MapFilterResellerAn,
        MapFilterResellerAus,

        MapFilterWaermePlusAn,
        MapFilterWaermePlusAus,

        /// <summary>
        /// There is one pin member for each kind of map marker.
        /// </summary>
        MapPinServicePunkt,
        MapPinReseller,
        MapPinWaermePlus,
        MapPinHotspot,
        MapPinStrom,
        MapPinGas,
        MapPinParkplatz,
        MapPinParkhaus,

        ParkopediaLogo,

        EMobilityApp,

        /// <summary>
        /// App_Store and sellalix_de members stand for the external targets named in each member.
        /// </summary>
        App_Store_TEL_Service,
        App_Store_TV,
        App_Store_smart_living,
        App_Store_eMobility,
        App_Store_hallo_nachbar,
        App_Store_Energiemanager,
        sellalix_de_ZuhauseSchutz,
        sellalix_de_Umzugsservice,
        sellalix_de_ZeitschriftenAbo,
        sellalix_de_TV_Home,
        Teilen,
        Suchen,
        Dropdown,
        Details,
        SucheAbschicken,
        SmartgeberKanal,
        ZurDetailAnsichtYoutubeVideo,
        DetailAnsichtVideoZumSmartgeberKanal,
        App_Tour,
        Startseite,
        Nachrichten,
        Abfuhrkalender,
        SplashPage,
        NeedsLocationPermission,
        InvoicesOverview
    }
}
