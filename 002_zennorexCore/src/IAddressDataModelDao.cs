namespace zennorex.Core
{
    public interface IAddressDataModelDao
    {
        /// <summary>
        /// Returns the address stored for the given move, creating and storing an empty one when
        /// none exists yet.
        /// </summary>
        AddressDataModel getAddressDataModel(int movingDataModelId);
        void updateAddressDataModel(AddressDataModel dataModel);
    }
}
