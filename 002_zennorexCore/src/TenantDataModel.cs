/*
 * Tenant row attached to a move, used for both the previous and the next tenant. The names are
 * required unless tenantMode is NONE.
 */
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using zennorex.Core.Resources;

namespace zennorex.Core
{
    [Table("TenantDataModel")]
    public class TenantDataModel
    {
        public enum TenantMode
        {
            NONE,
            TENANT,
            CARETAKER,
            OWNER
        }

        public enum TenantType
        {
            PREVIOUS,
            NEXT
        }

        [PrimaryKey, AutoIncrement]
        public int? ID { get; set; }

        public TenantType tenantType { get; set; }
        public TenantMode tenantMode { get; set; }

        public string firstname { get; set; }
        public string lastname { get; set; }

        public bool isValid => firstnameValid == null && lastnameValid == null;
        /// <summary>
        /// In NONE mode both name checks return null, so isValid is true even with empty names. In
        /// any other mode, for example OWNER with an empty lastname, isValid is false.
        /// </summary>
        public string firstnameValid => tenantMode == TenantMode.NONE ? null : (string.IsNullOrEmpty(firstname) ? MoveResources.ErrorFirstnameInvalid : null);
        public string lastnameValid => tenantMode == TenantMode.NONE ? null : (string.IsNullOrEmpty(lastname) ? MoveResources.ErrorLastnameInvalid : null);

        [ForeignKey(typeof(MovingDataModel))]
        public int MovingDataModelKey { get; set; }

        public TenantDataModel(){ }
    }
}
