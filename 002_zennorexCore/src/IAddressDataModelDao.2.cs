using zennorex.Core.Models.Move;

namespace zennorex.Core
    {
    public interface IAddressDataModelDao
        {
        /// <summary>
        /// Looked up by the owning moving data model's id.
        /// </summary>
        AddressDataModel getAddressDataModel(int movingDataModelId);

        void updateAddressDataModel(AddressDataModel dataModel);
        }
    }
