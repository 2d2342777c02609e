/*
 * Models shared by the store, reseller and gas-station lists. Place carries address, contact,
 * coordinates and flags, with nested carrier, categories, images, tags and properties.
 * StoreResponse and GasstationResponse each wrap a list of Place that CDPService filters on
 * deleted, and gas stations also on tag id. LastUpdateResponse holds one key and value pair
 * returned by the last-update endpoints.
 */
using System.Collections.Generic;

namespace zennorex.Core.Services.CDPServices.RestModel
{
    public class Carrier
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Category
    {
        public string categoryKey { get; set; }
        public bool deleted { get; set; }
        public string id { get; set; }
        public string name { get; set; }
    }

    public class GasstationResponse
    {
        public List<Place> gasstations { get; set; }
    }

    public class Image
    {
        public string imagePath { get; set; }
    }

    public class LastUpdateResponse
    {
        public int id { get; set; }
        public string propertyKey { get; set; }
        /// <summary>
        /// Both values are plain strings; nothing shown here parses them into dates or numbers.
        /// </summary>
        public string propertyValue { get; set; }
        public string rawPropertyValue { get; set; }
    }

    public class Place
    {
        public string addressAppendix { get; set; }
        public string city { get; set; }
        public string description { get; set; }
        public string fax { get; set; }
        public int id { get; set; }
        public float latitude { get; set; }
        public float longitude { get; set; }
        public string mail { get; set; }
        public bool mobilePlace { get; set; }
        public bool active { get; set; }
        /// <summary>
        /// CDPService removes any place with this flag set from store, reseller and gas-station
        /// results.
        /// </summary>
        public bool deleted { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string state { get; set; }
        public string street { get; set; }
        public string zip { get; set; }
        public string website { get; set; }
        public Carrier carrier { get; set; }
        public List<Category> categories { get; set; }
        public List<Image> images { get; set; }
        /// <summary>
        /// Gas stations survive filtering only when this list holds a tag with id 7.
        /// </summary>
        public List<Tag> tags { get; set; }
        public List<Property> properties { get; set; }
    }

    public class Property
    {
        public string appPosition { get; set; }
        public string description { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public string propertyKey { get; set; }
        public string propertyValue { get; set; }
        public string unit { get; set; }
    }

    public class StoreResponse
    {
        public List<Place> stores { get; set; }
    }

    public class Tag
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// This class shares its name with System.Type, so inside this namespace the bare name Type
    /// refers to this class; code here that needs the system type must qualify it.
    /// </summary>
    public class Type
    {
        public int id { get; set; }
        public string internalIdentifier { get; set; }
        public string name { get; set; }
    }
}
