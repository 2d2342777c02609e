/*
 * Stores customer rows in SQLite. It inserts new customers, looks them up by customer_Id or by
 * primary key, merges data arriving as a SoapCustomerItem into an existing row, and clears the
 * table. Most reads and writes run inside lock(locker) on the inherited databaseConnection, and
 * saveOrUpdateCustomer relies on the locked calls it makes. Writes that add or change a customer
 * broadcast CustomerDataUpdated through MessagingCenter so listeners can reload.
 */
using System;
using SQLite.Net;
using SQLiteNetExtensions.Extensions;
using Xamarin.Forms;
using zennorex.Core.Common;
using System.Linq;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.CustomerDao))]

namespace zennorex.Core
{
	public class CustomerDao : AbstractDao, ICustomerDao
	{
		/// <summary>
		/// A null model inserts nothing, sends no message and returns null. After the insert with
		/// its children, the result comes from GetAvailableCustomer, the table's first row, and not
		/// from a re-read of the inserted key.
		/// </summary>
		public Customer addCustomer(Customer model){
			lock (locker) {
				if (model != null) {
					databaseConnection.InsertWithChildren (model);
					MessagingCenter.Send<CustomerDao> (this, MessagingConstants.CustomerDataUpdated.ToString());
					return GetAvailableCustomer ();
				}
				return null;
			}
		}

		public Customer getCustomerForCustomerId(string customerId){
			lock (locker) {
				// Yields null when no row matches, which saveOrUpdateCustomer uses to choose
				// between insert and update.
				return databaseConnection.Table<Customer>().FirstOrDefault(i => i.customer_Id.Equals(customerId));
			}
		}

		public void saveOrUpdateCustomer(SoapCustomerItem item){
			Customer customer = getCustomerForCustomerId (item.customer_Id);
			if (customer == null) {
				customer = Customer.FromSoapCustomerItem (item);
				addCustomer (customer);
				MessagingCenter.Send<CustomerDao> (this, MessagingConstants.CustomerDataUpdated.ToString());
			} else {
				// The copied values leave the loaded ID untouched, so UpdateWithChildren writes
				// back to the same row.
				updateCustomer (item, customer);
				databaseConnection.UpdateWithChildren (customer);
				MessagingCenter.Send<CustomerDao> (this, MessagingConstants.CustomerDataUpdated.ToString());
			}
		}

		public Customer getCustomerForPrimaryKey(int Id){
			lock (locker) {
				return databaseConnection.Table<Customer>().FirstOrDefault(c => c.ID == Id);
			}
		}

		private void updateCustomer(SoapCustomerItem newValues, Customer customer){
			customer.customer_Id = newValues.customer_Id;
			customer.title = newValues.title;
			customer.salutation = newValues.salutation;
			customer.firstname = newValues.firstname;
			customer.lastname1 = newValues.lastname1;
			customer.lastname2 = newValues.lastname2;
			customer.name_affix = newValues.name_affix;
			customer.street = newValues.street;
			customer.housenumber = newValues.housenumber;
			customer.zip = newValues.zip;
			customer.city = newValues.city;
			customer.phone_priv_id = newValues.phone_priv_id;
			customer.phone_priv = newValues.phone_priv;
			customer.phone_busi_id = newValues.phone_busi_id;
			customer.phone_busi = newValues.phone_busi;
			customer.fax_priv_id = newValues.fax_priv_id;
			customer.fax_priv = newValues.fax_priv;
			customer.fax_busi_id = newValues.fax_busi_id;
			customer.fax_busi = newValues.fax_busi;
			customer.mobile_priv_id = newValues.mobile_priv_id;
			customer.mobile_priv = newValues.mobile_priv;
			customer.mobile_busi_id = newValues.mobile_busi_id;
			customer.mobile_busi = newValues.mobile_busi;
			customer.email_priv_id = newValues.email_priv_id;
			customer.email_priv = newValues.email_priv;
			customer.email_busi_id = newValues.email_busi_id;
			customer.email_busi = newValues.email_busi;
		}

		/// <summary>
		/// With no ordering this returns whichever row the table yields first, or null when the
		/// table is empty.
		/// </summary>
		public Customer GetAvailableCustomer(){
			lock (locker) {
				return databaseConnection.Table<Customer> ().FirstOrDefault ();
			}
		}

		public void DeleteAllCustomers(){
			lock (locker) {
				databaseConnection.DeleteAll <Customer>();
			}
		}
	}
}
