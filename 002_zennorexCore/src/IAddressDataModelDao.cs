using zennorex.Core.Models.Move;

namespace zennorex.Core
{
    public interface IAddressDataModelDao
    {
        /// <summary>
        /// Returns the address stored for the given move, creating and storing an empty one when
        /// none exists yet.
        /// Looked up by the owning moving data model's id.
        /// </summary>
        AddressDataModel getAddressDataModel(int movingDataModelId);
        void updateAddressDataModel(AddressDataModel dataModel);
    }
}
