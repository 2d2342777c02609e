/*
 * Wraps each subclass's content view in a shared layout that also holds a progress indicator and
 * an error panel, and switches among these three states. OnCreateView inflates that shell and
 * wires the error widgets. It then asks the subclass for its own view through OnCreateFragmentView
 * and appends it. Subclasses later call ShowNonModalLoading, HideError and ShowError. ShowError
 * records the error kind, so the single error button can choose between reload, the contact screen
 * and login. OnResume reports the screen to the analytics service, and StartActivity adds a fade
 * transition to launches made through this fragment.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Droid.Contact;
using zennorex.Droid.Util;
using Xamarin.Forms;
using View = Android.Views.View;

namespace zennorex.Droid
{
	public abstract class BaseFragment : Fragment, AnalyticsScreen
	{
		View progress;
		View fragmentContent;
		View error;

		StyleTextView errorText;
		StyleTextView serviceText;
		StyleButton errorButton;

		/// <summary>
		/// Set only by ShowError and read when the error button is clicked, so the button acts on
		/// the most recently shown error.
		/// </summary>
		ErrorTypes errorType;

		public abstract ScreenName ScreenName { get; }

		/// <summary>
		/// Called once from OnCreateView after the shell is built; the returned view becomes the
		/// content that the loading and error states hide.
		/// </summary>
		public abstract View OnCreateFragmentView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState);

		public override void OnResume ()
		{
			DependencyService.Get<IAnalyticsService> ().EnterScreen (this);
			base.OnResume ();
		}

		public override void StartActivity (Intent intent)
		{
			base.StartActivity (intent);
			// Runs after the launch call so the fade replaces the default transition for this
			// launch.
			Activity.OverridePendingTransition (Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the caller hands the returned view to the framework;
			// the subclass view is added to this shell below.
			ViewGroup v = (ViewGroup) inflater.Inflate (Resource.Layout.BaseFragment, container, false);

			progress = v.FindViewById (Resource.Id.progress);
			error = v.FindViewById (Resource.Id.error);

			StyleTextView sorry = v.FindViewById<StyleTextView>(Resource.Id.sorry);
			sorry.Configure(StringResources.Sorry, Theme.Move.Headline);

			serviceText = v.FindViewById<StyleTextView>(Resource.Id.service);
			serviceText.Configure(StringResources.ServiceInfoText, Theme.Move.MultilineText);

			errorText = v.FindViewById<StyleTextView>(Resource.Id.errorText);
			errorText.ApplyStyle(Theme.Move.MultilineText);

			errorButton = v.FindViewById<StyleButton>(Resource.Id.contactButton);
			errorButton.Click += ErrorButtonOnClick;

			// Subclass content is created last, with the shell already in place. The Show and Hide
			// methods dereference the fields set in this method, so they must not run before it.
			fragmentContent = OnCreateFragmentView (inflater, container, savedInstanceState);
			v.AddView (fragmentContent);

			return v;
		}

		void ErrorButtonOnClick(object sender, EventArgs eventArgs)
		{
			// NoRegioData hides the button in ShowError, so it needs no case here.
			switch (errorType)
			{
				case ErrorTypes.NetworkError:
					OnReloadClicked ();
					break;
				case ErrorTypes.Error:
					Activity.StartActivity (typeof (ObnoNoContactActivity));
					break;
				case ErrorTypes.AuthError:
					IntentUtil.GoToLoginUser (Activity);
					break;
			}
		}

		/// <summary>
		/// Empty by default, and only the NetworkError button calls it, so subclasses that offer a
		/// reload override it.
		/// </summary>
		public virtual void OnReloadClicked()
		{

		}

		protected void ShowNonModalLoading (bool isLoading)
		{
			progress.Visibility = isLoading ? ViewStates.Visible : ViewStates.Gone;
			// Invisible rather than Gone keeps the content's space in the layout while loading.
			fragmentContent.Visibility = isLoading ? ViewStates.Invisible : ViewStates.Visible;
			error.Visibility = ViewStates.Gone;
		}
			
		protected void HideError()
		{
			progress.Visibility = ViewStates.Gone;
			fragmentContent.Visibility = ViewStates.Visible;
			error.Visibility = ViewStates.Gone;
		}

		protected void ShowError (ErrorTypes type, string errorMessage = null)
		{
			errorType = type;

			progress.Visibility = ViewStates.Gone;
			fragmentContent.Visibility = ViewStates.Gone;
			error.Visibility = ViewStates.Visible;

			switch (type)
			{
				case ErrorTypes.NetworkError:
					errorButton.Configure (StringResources.Reload, Theme.Button.Colored);
					errorButton.Visibility = ViewStates.Visible;
					serviceText.Visibility = ViewStates.Gone;
					errorText.Text = StringResources.NetworkError;
					break;
				case ErrorTypes.Error:
					errorButton.Configure (StringResources.ContactService, Theme.Button.Border);
					errorButton.Visibility = ViewStates.Visible;
					serviceText.Visibility = ViewStates.Visible;
					// Only this case and NoRegioData show the caller's message, as given.
					errorText.Text = errorMessage;
					break;
				case ErrorTypes.AuthError:
					errorButton.Configure (StringResources.BackToLogin, Theme.Button.Colored);
					errorButton.Visibility = ViewStates.Visible;
					serviceText.Visibility = ViewStates.Gone;
					errorText.Text = StringResources.AuthenticationError;
					break;
				case ErrorTypes.NoRegioData:
					errorButton.Visibility = ViewStates.Gone;
					serviceText.Visibility = ViewStates.Gone;
					errorText.Text = errorMessage;
					break;
				default:
					break;
			}
		}

		public string SubTitle
		{
			// Returns null when the host is not a BaseActivity; the setter ignores such hosts.
			get { return (Activity as BaseActivity)?.SubTitle; }
			set
			{
				var baseActivity = Activity as BaseActivity;
				if (baseActivity != null)
				{
					baseActivity.SubTitle = value;
				}
			}
		}

		public enum ErrorTypes
		{
			NetworkError,
			Error,
			AuthError,
			NoRegioData
		}
	}
}
