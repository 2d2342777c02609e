/*
 * Customer record stored in SQLite, filled by FromSoapCustomerItem, which copies every field one
 * to one from a SOAP customer item. The local auto-increment ID is separate from the customer_Id
 * supplied by the service. Each contact channel (private and business phone, fax, mobile and
 * email) comes as a pair of an identifier field and a value field. Two read-only properties expose
 * the customer ID as the user name and the first name as the display name.
 */
using SQLite.Net.Attributes;

namespace zennorex.Core
{
    [Table("Customer")]
    public class Customer
    {
        /// <summary>
        /// Assigned by SQLite on insert. FromSoapCustomerItem leaves it at 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string customer_Id { get; set; }    
        public string title { get; set; }          
        public string salutation { get; set; }     
        public string firstname { get; set; }      
        public string lastname1 { get; set; }      
        public string lastname2 { get; set; }      
        public string name_affix { get; set; }     
        public string street { get; set; }         
        public string housenumber { get; set; }     
        public string zip { get; set; }            
        public string city { get; set; }
        public string phone_priv_id { get; set; }     
        public string phone_priv { get; set; }      
        public string phone_busi_id { get; set; }      
        public string phone_busi { get; set; }       
        public string fax_priv_id { get; set; }       
        public string fax_priv { get; set; }        
        public string fax_busi_id { get; set; }       
        public string fax_busi { get; set; }        
        public string mobile_priv_id { get; set; }    
        public string mobile_priv { get; set; }     
        public string mobile_busi_id { get; set; }    
        public string mobile_busi { get; set; }     
        public string email_priv_id { get; set; }     
        public string email_priv { get; set; }      
        public string email_busi_id { get; set; }    
        public string email_busi { get; set; } 

        /// <summary>
        /// Builds an unsaved instance. No field is validated or trimmed, so null strings from the
        /// item stay null.
        /// </summary>
        public static Customer FromSoapCustomerItem(SoapCustomerItem item)
        {
            var result = new Customer()
            {
                customer_Id = item.customer_Id, 
                title = item.title, 
                salutation = item.salutation, 
                firstname = item.firstname, 
                lastname1 = item.lastname1, 
                lastname2 = item.lastname2,  
                name_affix = item.name_affix, 
                street = item.street, 
                housenumber = item.housenumber, 
                zip = item.zip, 
                city = item.city, 
                phone_priv_id = item.phone_priv_id, 
                phone_priv = item.phone_priv, 
                phone_busi_id = item.phone_busi_id, 
                phone_busi = item.phone_busi,
                fax_priv_id = item.fax_priv_id, 
                fax_priv = item.fax_priv, 
                fax_busi_id = item.fax_busi_id, 
                fax_busi = item.fax_busi, 
                mobile_priv_id = item.mobile_priv_id, 
                mobile_priv = item.mobile_priv, 
                mobile_busi_id = item.mobile_busi_id, 
                mobile_busi = item.mobile_busi, 
                email_priv_id = item.email_priv_id, 
                email_priv = item.email_priv, 
                email_busi_id = item.email_busi_id, 
                email_busi = item.email_busi
            };
            return result;
        }

        /// <summary>
        /// Username is the customer_Id supplied by the service, not the local ID column.
        /// </summary>
        public string Username => customer_Id;
        /// <summary>
        /// Only the first name is used. The last names, salutation and title are left out.
        /// </summary>
        public string CustomerName => firstname;
    }
    
}
