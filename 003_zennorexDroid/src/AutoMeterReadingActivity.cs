/*
 * Runs a camera meter-reading screen around a MeterReadingFragment and writes the scanned value
 * into a register of the shared counter data. OnCreate checks camera permission through InitSetup;
 * if it is granted, the layout is inflated, the fragment is bound and configured, and the buttons
 * are wired. Otherwise the permission request is made, and OnRequestPermissionsResult finishes the
 * setup. The torch, analog/digital, digit-colour and fraction buttons change the fragment's
 * settings, and the colour and fraction choices are saved in shared preferences under keys
 * suffixed with the meter's consumption type. OnScanReadings takes the first run of digits from
 * the last result, stores it in the register chosen by the intent's MeterPosition and
 * RegisterPosition extras, and closes the activity.
 */
using Android.App;
using Android.Util;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using System.Text.RegularExpressions;
using Tellalix.MeterReading;
using System.Threading.Tasks;
using zennorex.Core;
using Xamarin.Forms;
using System;

namespace zennorex.Droid
{
    [Activity(Label = "AutoMeterReadingActivity")]
    public class AutoMeterReadingActivity : Activity, IMeterReadingListener, ICameraListener
    {
        /// <summary>
        /// Stays null until camera permission is granted and InitialSetupMeterReadingFragment has
        /// found the fragment in the inflated layout; every button handler and fragment callback
        /// dereferences it.
        /// </summary>
        private MeterReadingFragment meterReadingFragment;

        /// <summary>
        /// Base keys for the preference entries; BuildIdentifier appends "_" plus the consumption
        /// type, so each meter type keeps its own fraction and appearance choice.
        /// </summary>
        private readonly string FractionSettingsIdentifier = "FractionDigits";
        private readonly string CounterAppearanceSettingsIdentifier = "CounterAppearance";
        /// <summary>
        /// The two stored appearance values; MechanicalBlack is also the default returned when
        /// nothing has been saved yet.
        /// </summary>
        private readonly string CounterAppearanceMechanicalBlack = "MechanicalBlack";
        private readonly string CounterAppearanceMechanicalWhite = "MechanicalWhite";

        private Android.Widget.Button cancelButton;
        private StyleButton torchButton;
        private StyleButton analogButton;
        private StyleButton digitalButton;
        private StyleButton whiteNumbersButton;
        private StyleButton blackNumbersButton;
        private StyleButton minusButton;
        private StyleButton plusButton;
        private TextView fractionNumberTextView;
        private TextView fractionTextTextView;

        /// <summary>
        /// Upper bound enforced by the plus button; together with the minus button's lower bound of
        /// 0, fraction digits stay within 0..3.
        /// </summary>
        private const int MAX_ALLOWED_DECIMAL = 3;
        /// <summary>
        /// Request code passed to RequestPermissions and matched in OnRequestPermissionsResult to
        /// pick out the camera answer.
        /// </summary>
        internal const int PERMISSIONS_REQUEST_CAMERA = 42;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            // Devices that report no telephony phone type get a landscape screen, and all others
            // get portrait.
            if (((Android.Telephony.TelephonyManager)GetSystemService(Context.TelephonyService)).PhoneType == Android.Telephony.PhoneType.None)
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
            }
            else
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }

            // Runs on every creation, so the permission check repeats each time the activity is
            // recreated.
            InitSetup();
        }

        private void InitSetup()
        {
            if (IsCameraPermitted())
            {
                // The layout must be set before the fragment lookup, because FindFragmentById
                // searches the current content view.
                SetContentView(Resource.Layout.AutomaticMeterReading);
                InitialSetupMeterReadingFragment();
            }
            else
            {
                AskCameraPermission();
            }
        }

        /// <summary>
        /// Uses the field, not the parameter, to query torch support; the torch button stays as
        /// configured until this runs.
        /// </summary>
        public void OnCameraReady(MeterReadingFragment fragment)
        {
            System.Console.WriteLine("On Camera Ready");
            if (torchButton != null)
            {
                torchButton.Enabled = meterReadingFragment.HasTorch;
            }
        }

        public void OnFirstDetection(MeterReadingFragment fragment)
        {
        }
        /// <summary>
        /// Called by the fragment on each layout pass; it reapplies the region of interest and its
        /// overlay every time.
        /// </summary>
        public void OnLayoutChanged(MeterReadingFragment fragment, bool changed, int left, int top, int right, int bottom)
        {
            DisplayMetrics metrics = Resources.DisplayMetrics;

            // Retries setup if layout arrives before the fragment is bound; InitSetup either binds
            // it or asks for permission again.
            if (meterReadingFragment == null)
            {
                InitSetup();
            }

            // Insets in pixels: 70 left and right, top = (height / 2) / 1.65, bottom = height / 2.
            // With a height of 1920: 960 / 1.65 gives a top of 581 and a bottom of 960. The
            // integer halving happens before the float division.
            // The region is recomputed on every layout pass, so it follows rotation and size
            // changes.
            meterReadingFragment.SetRegionOfInterestInsets(new Android.Graphics.Rect(70, (int)(metrics.HeightPixels / 2 / 1.65f), 70, metrics.HeightPixels / 2));
            // Assigns the colour resource id as it stands, and the fragment uses it to fill the
            // area outside the region of interest.
            meterReadingFragment.RegionOfDisinterestFillColor = Resource.Color.CodeScanTransparentOverlay;
            meterReadingFragment.ShowRegionOfInterest = true;
        }
        /// <summary>
        /// Runs as async void, so Finish happens after the awaited data model is obtained. With a
        /// raw reading of "00123.4", the first digit run is "00123", which is stored as 123.
        /// </summary>
        public async void OnScanReadings(MeterReadingFragment fragment, System.Collections.Generic.IList<MeterReadingResult> readingResults, Bitmap image, Metadata metadata)
        {
            // No digits in the last reading means nothing is written and the screen simply closes.
            if (string.IsNullOrEmpty(ParseReadingResultString(readingResults)))
            {
                Finish();
                return;
            }
            CounterDataModel dataModel = await DependencyService.Get<ICounterService>().CreateOrGetCounterDataModel();
            object disagioModel = DependencyService.Get<IDataTransporterService>().StoredObject;
            // Both positions default to -1 when the starting intent did not supply them.
            int meterPosition = Intent.GetIntExtra("MeterPosition", -1);
            int registerPosition = Intent.GetIntExtra("RegisterPosition", -1);

            // The normal counter model is only updated when a contract is selected and both
            // positions were given.
            if (dataModel.SelectedContract != null && meterPosition != -1 && registerPosition != -1)
            {
                RegisterViewModel register = dataModel.SelectedContract.MeterData[meterPosition].Registers[registerPosition];
                register.Meterreading = ParseReadingResultToInt(readingResults);
                DependencyService.Get<ICounterService>().UpdateRegisterViewModel(register);
            }

            // A DisagioViewModel parked in the data transporter gets the same reading at the same
            // positions and is then stored back so the caller can pick it up.
            if (disagioModel != null && disagioModel is zennorex.Core.Models.Disagio.DisagioViewModel)
            {
                var register = ((zennorex.Core.Models.Disagio.DisagioViewModel)disagioModel).SelectedContract.MeterData[meterPosition].Registers[registerPosition];
                register.Meterreading = ParseReadingResultToInt(readingResults);
                DependencyService.Get<ICounterService>().UpdateRegisterViewModel(register);
                DependencyService.Get<IDataTransporterService>().StoredObject = disagioModel;
            }

            Finish();
        }
        /// <summary>
        /// Only the last result counts, because each loop pass overwrites result. The first digit
        /// run is parsed, so "04711,25" gives 4711. OnScanReadings checks ParseReadingResultString
        /// first, so an empty match does not reach int.Parse there.
        /// </summary>
        private int ParseReadingResultToInt(System.Collections.Generic.IList<MeterReadingResult> readingResults)
        {
            string result = string.Empty;

            foreach (MeterReadingResult reading in readingResults)
            {
                result = reading.RawReadingString();
            }
            return int.Parse(Regex.Match(result, @"\d+").Value);
        }

        /// <summary>
        /// Same extraction as ParseReadingResultToInt, but returns the digit string. It is empty
        /// for an empty list or a reading without digits, which makes it the guard in
        /// OnScanReadings.
        /// </summary>
        private string ParseReadingResultString(System.Collections.Generic.IList<MeterReadingResult> readingResults)
        {
            string result = string.Empty;

            foreach (MeterReadingResult reading in readingResults)
            {
                result = reading.RawReadingString();
            }
            return Regex.Match(result, @"\d+").Value;
        }

        /// <summary>
        /// Must run after SetContentView. It binds the fragment, applies the stored mechanical
        /// appearance, sets the fixed scan parameters and only then wires the buttons, whose
        /// handlers need the fragment.
        /// </summary>
        private void InitialSetupMeterReadingFragment()
        {
            meterReadingFragment = FragmentManager.FindFragmentById<MeterReadingFragment>(Resource.Id.meter_reading_fragment);

            // Initial counter appearance
            if (IsInitialMechanicalBlack())
            {
                ConfigureMeterReadingFragment(MeterAppearance.MechanicalBlack, -999, -999);
            }
            else
            {
                ConfigureMeterReadingFragment(MeterAppearance.MechanicalWhite, -999, -999);
            }

            meterReadingFragment.NumberOfCounters = -999;
            // All three timeouts are set to 0, and the zoom factor is fixed at 1.3.
            meterReadingFragment.TimeoutUnreadableCounter = 0;
            meterReadingFragment.TimeoutAfterLastDetection = 0;
            meterReadingFragment.Timeout = 0;
            meterReadingFragment.Zoom = 1.3f;
            meterReadingFragment.ResultsOverlayVisible = true;

            ButtonSetup();
        }

        /// <summary>
        /// Finds each control in the inflated layout and attaches handlers. Analog is highlighted
        /// and digital is not, matching the mechanical appearance set just before.
        /// </summary>
        private void ButtonSetup()
        {
            cancelButton = FindViewById<Android.Widget.Button>(Resource.Id.abort_button);
            cancelButton.Click += CancelButton_Click;

            torchButton = FindViewById<StyleButton>(Resource.Id.torch_button);
            torchButton.Configure(Core.Resources.CounterResources.TorchOnText, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
            torchButton.Click += TorchButton_Click;

            analogButton = FindViewById<StyleButton>(Resource.Id.analog_button);
            analogButton.Configure(Core.Resources.CounterResources.AnalogCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
            analogButton.Click += AnalogButton_Click;

            digitalButton = FindViewById<StyleButton>(Resource.Id.digital_button);
            digitalButton.Configure(Core.Resources.CounterResources.DigitalCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
            digitalButton.Click += DigitalButton_Click;

            minusButton = FindViewById<StyleButton>(Resource.Id.minus_button);
            minusButton.Configure(Core.Resources.CounterResources.MinusButton, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
            minusButton.Click += MinusButton_Click;

            plusButton = FindViewById<StyleButton>(Resource.Id.plus_button);
            plusButton.Configure(Core.Resources.CounterResources.PlusButton, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
            plusButton.Click += PlusButton_Click;

            whiteNumbersButton = FindViewById<StyleButton>(Resource.Id.white_numbers_button);
            whiteNumbersButton.Click += WhiteNumbersButton_Click;

            blackNumbersButton = FindViewById<StyleButton>(Resource.Id.black_numbers_button);
            blackNumbersButton.Click += BlackNumbersButton_Click;

            // The white-numbers button is paired with MechanicalBlack and the black-numbers button
            // with MechanicalWhite, the same pairing OnCounterAppearanceControlChange uses when
            // saving.
            if (IsInitialMechanicalBlack())
            {
                whiteNumbersButton.Configure(Core.Resources.CounterResources.WhiteNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
                blackNumbersButton.Configure(Core.Resources.CounterResources.BlackNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
            }
            else
            {
                whiteNumbersButton.Configure(Core.Resources.CounterResources.WhiteNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
                blackNumbersButton.Configure(Core.Resources.CounterResources.BlackNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
            }

            fractionNumberTextView = FindViewById<TextView>(Resource.Id.fraction_number_textview);
            // Shows the stored fraction count for the current consumption type, or 2 if none is
            // saved.
            fractionNumberTextView.Text = RetrieveFractionSettings().ToString();
            fractionNumberTextView.SetTextColor(Android.Graphics.Color.White);

            fractionTextTextView = FindViewById<TextView>(Resource.Id.fraction_text_textview);
            fractionTextTextView.Text = "Nachkommastellen";
            fractionTextTextView.SetTextColor(Android.Graphics.Color.White);

            // Fraction controls start hidden because they only apply to the digital (Lcd) mode,
            // which is not selected at start.
            SetFractionControlVisibility(ViewStates.Invisible);
        }

        /// <summary>
        /// Returns true for anything except the stored "MechanicalWhite" string, including the
        /// default when no entry exists.
        /// </summary>
        private bool IsInitialMechanicalBlack()
        {
            var counterAppearance = RetrieveCounterAppearanceSettings();
            if (counterAppearance.Equals(CounterAppearanceMechanicalWhite))
            {
                return false;
            }
            return true;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Flips the torch and then labels the button with the action the next tap will perform:
        /// off text while lit, on text while dark.
        /// </summary>
        private void TorchButton_Click(object sender, EventArgs e)
        {
            meterReadingFragment.TorchOn = !meterReadingFragment.TorchOn;
            if (meterReadingFragment.TorchOn)
            {
                torchButton.Text = Core.Resources.CounterResources.TorchOffText;
            }
            else
            {
                torchButton.Text = Core.Resources.CounterResources.TorchOnText;
            }
        }

        /// <summary>
        /// Segment index 0 is analog; OnSegmentControlChange maps 1 to digital.
        /// </summary>
        private void AnalogButton_Click(object sender, EventArgs e)
        {
            OnSegmentControlChange(0);
        }

        private void DigitalButton_Click(object sender, EventArgs e)
        {
            OnSegmentControlChange(1);
        }

        /// <summary>
        /// Index 0 selects white numbers (MechanicalBlack) and 1 selects black numbers
        /// (MechanicalWhite) in OnCounterAppearanceControlChange.
        /// </summary>
        private void WhiteNumbersButton_Click(object sender, EventArgs e)
        {
            OnCounterAppearanceControlChange(0);
        }

        private void BlackNumbersButton_Click(object sender, EventArgs e)
        {
            OnCounterAppearanceControlChange(1);
        }

        /// <summary>
        /// Decrements and saves only above 0, so a stored 2 becomes 1, while 0 stays 0. The value
        /// is pushed to the label and fragment either way.
        /// </summary>
        private void MinusButton_Click(object sender, EventArgs e)
        {
            var fractionDigits = RetrieveFractionSettings();
            if (fractionDigits > 0)
            {
                fractionDigits--;
                WriteFractionSettings(fractionDigits);
            }

            fractionNumberTextView.Text = fractionDigits.ToString();
            meterReadingFragment.FractionDigits = fractionDigits;
        }
        /// <summary>
        /// Increments and saves only within 0..2, so 2 becomes 3 and 3 stays 3. A stored negative
        /// value is left unchanged but still shown and applied.
        /// </summary>
        private void PlusButton_Click(object sender, EventArgs e)
        {
            var fractionDigits = RetrieveFractionSettings();
            if (fractionDigits >= 0 && fractionDigits < MAX_ALLOWED_DECIMAL)
            {
                fractionDigits++;
                WriteFractionSettings(fractionDigits);
            }

            fractionNumberTextView.Text = fractionDigits.ToString();
            meterReadingFragment.FractionDigits = fractionDigits;
        }

        /// <summary>
        /// Sets the digit counts and appearance together, so a mode switch never leaves an earlier
        /// fraction count paired with a new appearance.
        /// </summary>
        private void ConfigureMeterReadingFragment(MeterAppearance appearance, int integerDigits = -999, int fractionDigits = -999)
        {
            meterReadingFragment.IntegerDigits = integerDigits;
            meterReadingFragment.FractionDigits = fractionDigits;
            meterReadingFragment.MeterAppearance = appearance;
        }

        /// <summary>
        /// Analog switches to MechanicalBlack and shows the colour buttons. Digital switches to Lcd
        /// with the stored fraction count and shows the fraction controls. Any other index changes
        /// nothing.
        /// </summary>
        private void OnSegmentControlChange(int activeSegment)
        {
            switch (activeSegment)
            {
                case 0:
                    System.Console.WriteLine("Analog Button clicked");
                    analogButton.Configure(Core.Resources.CounterResources.AnalogCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
                    digitalButton.Configure(Core.Resources.CounterResources.DigitalCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
                    // Sets MechanicalBlack directly, without reading the saved appearance
                    // preference.
                    ConfigureMeterReadingFragment(MeterAppearance.MechanicalBlack, -999, -999);

                    SetCounterAppearanceControlVisibility(ViewStates.Visible);
                    SetFractionControlVisibility(ViewStates.Invisible);

                    break;

                case 1:
                    System.Console.WriteLine("Digital Button clicked");
                    analogButton.Configure(Core.Resources.CounterResources.AnalogCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
                    digitalButton.Configure(Core.Resources.CounterResources.DigitalCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
                    ConfigureMeterReadingFragment(MeterAppearance.Lcd, -999, RetrieveFractionSettings());

                    SetCounterAppearanceControlVisibility(ViewStates.Invisible);
                    SetFractionControlVisibility(ViewStates.Visible);

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the fragment and the button highlights, and saves the choice so
        /// IsInitialMechanicalBlack restores it for the same consumption type next time.
        /// </summary>
        private void OnCounterAppearanceControlChange(int activeSegment)
        {
            switch (activeSegment)
            {
                case 0:
                    System.Console.WriteLine("Weiße Zahlen");

                    meterReadingFragment.MeterAppearance = MeterAppearance.MechanicalBlack;
                    whiteNumbersButton.Configure(Core.Resources.CounterResources.WhiteNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
                    blackNumbersButton.Configure(Core.Resources.CounterResources.BlackNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
                    WriteCounterAppearanceSettings(CounterAppearanceMechanicalBlack);
                    break;

                case 1:
                    System.Console.WriteLine("Schwarze Zahlen");

                    meterReadingFragment.MeterAppearance = MeterAppearance.MechanicalWhite;
                    whiteNumbersButton.Configure(Core.Resources.CounterResources.WhiteNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentNotSelected);
                    blackNumbersButton.Configure(Core.Resources.CounterResources.BlackNumbersCounter, Core.Theme.Theme.Button.SegmentControlBorderTransparentSelected);
                    WriteCounterAppearanceSettings(CounterAppearanceMechanicalWhite);

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the two digit-colour buttons together; OnSegmentControlChange keeps them
        /// visible only in analog mode.
        /// </summary>
        private void SetCounterAppearanceControlVisibility(ViewStates visibility)
        {
            whiteNumbersButton.Visibility = visibility;
            blackNumbersButton.Visibility = visibility;
        }

        /// <summary>
        /// Toggles all four fraction controls together so the count label never shows without its
        /// buttons.
        /// </summary>
        private void SetFractionControlVisibility(ViewStates visibility)
        {
            minusButton.Visibility = visibility;
            plusButton.Visibility = visibility;
            fractionNumberTextView.Visibility = visibility;
            fractionTextTextView.Visibility = visibility;
        }

        /// <summary>
        /// When Android says a rationale is due, an indefinite Snackbar asks first and the request
        /// is only sent from its OK action; if the content view is missing, no request is made.
        /// Otherwise the request is sent at once. The answer arrives in OnRequestPermissionsResult.
        /// </summary>
        private void AskCameraPermission()
        {

            if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.Camera))
            {
                Android.Views.View view = FindViewById(global::Android.Resource.Id.Content);
                if (view != null)
                {
                    Snackbar.Make(view, "Um eine automatische Ablesung durchzuführen, muss der Kamerazugriff gewährt werden.", Snackbar.LengthIndefinite)
                        .SetAction(global::Android.Resource.String.Ok, (v) =>
                        {
                            ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.Camera }, PERMISSIONS_REQUEST_CAMERA);
                        }).Show();
                }
            }
            else
            {
                ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.Camera }, PERMISSIONS_REQUEST_CAMERA);
            }
        }

        /// <summary>
        /// Other request codes only reach the base class. An empty or denied result closes the
        /// activity. A grant inflates the layout and binds the fragment unless that has already
        /// been done.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == PERMISSIONS_REQUEST_CAMERA)
            {
                if (grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    SetContentView(Resource.Layout.AutomaticMeterReading);
                    if (meterReadingFragment == null)
                    {
                        InitialSetupMeterReadingFragment();
                    }
                }
                else
                {
                    Finish();
                }
            }
        }

        /// <summary>
        /// Commit writes synchronously, so a following Retrieve call sees the new value.
        /// </summary>
        private void WriteCounterAppearanceSettings(string meterAppearance)
        {
            var editor = GetPreferences().Edit();
            editor.PutString(BuildIdentifier(CounterAppearanceSettingsIdentifier, GetConsumptionType()), meterAppearance);
            editor.Commit();
        }

        private string RetrieveCounterAppearanceSettings()
        {
            // Falls back to MechanicalBlack when no appearance is saved for this consumption type.
            return GetPreferences().GetString(BuildIdentifier(CounterAppearanceSettingsIdentifier, GetConsumptionType()), CounterAppearanceMechanicalBlack);
        }

        private void WriteFractionSettings(int fractionDigits)
        {
            var editor = GetPreferences().Edit();
            editor.PutInt(BuildIdentifier(FractionSettingsIdentifier, GetConsumptionType()), fractionDigits);
            editor.Commit();
        }

        private int RetrieveFractionSettings()
        {
            // Falls back to 2 fraction digits when nothing is saved for this consumption type.
            return GetPreferences().GetInt(BuildIdentifier(FractionSettingsIdentifier, GetConsumptionType()), 2);
        }

        /// <summary>
        /// Reads the "zennorex" preference file through the application context rather than this
        /// activity, so the settings are not tied to this activity.
        /// </summary>
        private ISharedPreferences GetPreferences()
        {
            return Android.App.Application.Context.GetSharedPreferences("zennorex", FileCreationMode.Private);
        }

        private async Task<CounterDataModel> GetCounterDataModel()
        {
            return await DependencyService.Get<ICounterService>().CreateOrGetCounterDataModel();
        }

        /// <summary>
        /// Blocks on the async data model via Result to look up the meter's consumption type. A
        /// missing position, a failing lookup or a thrown exception yields an empty string, so the
        /// keys become e.g. "FractionDigits_" and are shared by all such meters.
        /// </summary>
        private string GetConsumptionType()
        {
            int meterPosition = Intent.GetIntExtra("MeterPosition", -1);
            try
            {
                if (meterPosition > -1)
                {
                    var consumptionType = GetCounterDataModel().Result.SelectedContract.MeterData[meterPosition].ConsumptionType;
                    return consumptionType.ToString();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins the base key and consumption type with an underscore; an empty type still leaves
        /// the trailing underscore.
        /// </summary>
        private string BuildIdentifier(string identifier, string consumptionType)
        {
            return identifier + "_" + consumptionType;
        }

        /// <summary>
        /// Only reports whether camera access is already granted and never prompts;
        /// AskCameraPermission does the requesting.
        /// </summary>
        private bool IsCameraPermitted()
        {
            return ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted;
        }
    }
}
