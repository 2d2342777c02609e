/*
 * Declares a callback that receives the selected GeoPointViewModel.
 */
using zennorex.Core;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    public interface IMultiPoiAdapterListener
    {
        void OnPoiSelected(GeoPointViewModel model);
    }
}
