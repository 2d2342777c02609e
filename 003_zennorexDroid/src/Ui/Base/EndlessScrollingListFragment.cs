/*
 * Base for list screens that load paged data as the user scrolls. OnCreate sets up the category
 * lists, a provider that reports back to this fragment, and a scroll listener that calls
 * OnNearToEnd. The first page loads on the first resume, later pages load near the end of the
 * list, and RefreshProvider starts again from page one. adapter.IsLoading is set before each load
 * and cleared by every provider callback, which keeps a second load from starting while one is
 * running. Subclasses supply the categories, the provider and the inner adapter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services;
using zennorex.Core.Theme;
using zennorex.Droid.Util.EndlessScroll;

namespace zennorex.Droid.Ui.Base
{
    public abstract class EndlessScrollingListFragment<DATA> : BaseFragment, EndlessScrollingListener.INearToEndListener, IOnDataLoadedListener<DATA>
    {
        protected RecyclerView list;

        private EndlessScrollingListener scrollingListener;
        protected EndlessScrollingAdapter adapter;
        protected PagedRequestProvider<DATA> provider;
        /// <summary>
        /// Guards the first load so that later resumes don't load the first page again.
        /// </summary>
        private bool wasStarted = false;
        protected List<DATA> data;
        /// <summary>
        /// Null means no region was chosen here; Region then falls back to the saved setting.
        /// </summary>
        private string region;

        protected List<string> availCategories;
        protected List<string> selectedCategories;

        protected abstract List<string> GetAvailableCategories();
        protected abstract PagedRequestProvider<DATA> createProvider();
        protected abstract RecyclerView.Adapter createAdapter();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RetainInstance = true;

            availCategories = GetAvailableCategories();
            // All available categories start out selected. The selection is a separate copy, so
            // changing it leaves availCategories as it was.
            selectedCategories = new List<string>(availCategories);

            data = new List<DATA>();
            provider = createProvider();
            provider.OnDataLoadedListener = this;

            // The subclass adapter is wrapped, and IsLoading on the wrapper is what gates paging
            // here.
            adapter = new EndlessScrollingAdapter(createAdapter());
            scrollingListener = new EndlessScrollingListener();
            scrollingListener.NearToEndListener = this;
        }

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View result = inflater.Inflate(Resource.Layout.ScrollListFragment, container, false);
            list = result.FindViewById<RecyclerView>(Resource.Id.list);
            return result;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            list.SetAdapter(adapter);
            list.AddOnScrollListener(scrollingListener);
            list.SetLayoutManager(new LinearLayoutManager(view.Context));
        }

        /// <summary>
        /// async void override, so the first load runs without holding up the resume.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            if (!wasStarted)
            {
                wasStarted = true;
                adapter.IsLoading = true;
                await provider.LoadNext();
            }
        }

        protected string Region
        {
            get
            {
                return region != null ? region : Core.Settings.Region;
            }
        }

        public async Task RefreshProvider(string region)
        {
            adapter.IsLoading = true;
            this.region = region;
            data.Clear();
            // A new provider restarts paging from the first page with the current region and
            // categories; the old provider is detached first, so a late answer from it is dropped.
            provider.OnDataLoadedListener = null;
            provider = createProvider();
            provider.OnDataLoadedListener = this;
            await provider.LoadNext();
        }

        /// <summary>
        /// Skips while a load is running or when the provider reports no more pages, so fast
        /// scrolling doesn't request the same page twice.
        /// </summary>
        public async Task OnNearToEnd()
        {
            if (!adapter.IsLoading && provider.IsMoreDataAvailable)
            {
                adapter.IsLoading = true;
                await provider.LoadNext();
            }
        }

        public void OnFailure(string error)
        {
            ShowError(ErrorTypes.Error, error);
            adapter.IsLoading = false;
        }

        public void OnNetworkError()
        {
            ShowError(ErrorTypes.NetworkError, null);
            adapter.IsLoading = false;
        }

        public override void OnReloadClicked()
        {
            RefreshProvider(null);
        }

        /// <summary>
        /// Appends the page to data and hides any error shown earlier.
        /// </summary>
        public void OnNewData(List<DATA> newData)
        {
            HideError();
            data.AddRange(newData);
            adapter.IsLoading = false;
        }

        public void OnNoDataAtAll()
        {
            ShowError(ErrorTypes.NoRegioData, RegioResources.NoSearchResultsMessage);
            adapter.IsLoading = false;
        }

        public void OnNoMoreData()
        {
            adapter.IsLoading = false;
        }

        /// <summary>
        /// Passes the region and both category lists to the filter sheet; its answer comes back in
        /// OnActivityResult under request code 423.
        /// </summary>
        protected void StartLeisureFilterSheet(string analyticsButton)
        {
            var intent = new Intent(Activity, typeof(LeisureFilterSheet));
            intent.PutExtra(LeisureFilterSheet.EXTRA_ANALYTICS_BUTTON, analyticsButton);
            intent.PutExtra(LeisureFilterSheet.EXTRA_SELECTED_REGION, Region);
            intent.PutStringArrayListExtra(LeisureFilterSheet.EXTRA_AVAILABLE_CATEGORIES, availCategories);
            intent.PutStringArrayListExtra(LeisureFilterSheet.EXTRA_SELECTED_CATEGORIES, selectedCategories);
            StartActivityForResult(intent, 423);
        }

        /// <summary>
        /// Any result for request 423, even one with no data, restarts loading. Missing extras keep
        /// the current categories, and the region goes back to the saved setting because
        /// RefreshProvider receives null.
        /// </summary>
        public override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (requestCode == 423)
            {
                if (data != null && data.HasExtra(LeisureFilterSheet.EXTRA_SELECTED_CATEGORIES))
                {
                    IList<string> stringList = data.GetStringArrayListExtra(LeisureFilterSheet.EXTRA_SELECTED_CATEGORIES);

                    selectedCategories.Clear();
                    selectedCategories.AddRange(stringList);
                }
                string selectedRegion = null;
                if (data != null && data.HasExtra(LeisureFilterSheet.EXTRA_SELECTED_REGION))
                {
                    selectedRegion = data.GetStringExtra(LeisureFilterSheet.EXTRA_SELECTED_REGION);
                }
                RefreshProvider(selectedRegion);
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        /// <summary>
        /// Compares counts only, treating a null list as empty; for example, 5 available and 5
        /// selected returns true.
        /// </summary>
        protected bool AllCategoriesSelected()
        {
            return (availCategories != null ? availCategories.Count : 0) == (selectedCategories != null ? selectedCategories.Count : 0);
        }
    }
}
