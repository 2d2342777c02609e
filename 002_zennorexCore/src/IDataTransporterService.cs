/*
 * Holds one untyped object, so callers must cast it when reading.
 */
namespace zennorex.Core
    {
    public interface IDataTransporterService
        {
        object StoredObject { get; set; }
        }
    }
