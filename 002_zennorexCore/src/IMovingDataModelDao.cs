/*
 * Declares synchronous get, update and delete-all for the MovingDataModel.
 */
namespace zennorex.Core
{
    public interface IMovingDataModelDao
    {
        MovingDataModel getMovingDataModel();
        void updateMovingDataModel(MovingDataModel dataModel);
        void deleteAllMovingDataModels();
    }
}
