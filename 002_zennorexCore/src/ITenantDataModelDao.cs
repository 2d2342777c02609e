/*
 * Declares reading and updating a tenant model, found by tenant type and moving-model id.
 */
using LoggerService;

namespace zennorex.Core
{
    public interface ITenantDataModelDao
    {
        TenantDataModel getTenantDataModel(TenantDataModel.TenantType tenantType, int movingDataModelId);
        void updateTenantDataModel(TenantDataModel dataModel);
    }
}
