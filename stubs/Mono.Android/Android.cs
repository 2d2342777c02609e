// Stand-in for Mono.Android's Android.Manifest and Android.Resource (android.R) (not served by any registry): the framework's constant names and ids.
namespace Android
{
    /// <summary>
    /// Only a handful of Android's permission names are declared here, while the real
    /// Android.Manifest.Permission defines many more, so code using any other permission constant
    /// compiles against Mono.Android but not against this stub.
    /// </summary>
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION", AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION",
                Camera = "android.permission.CAMERA", Internet = "android.permission.INTERNET", AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE",
                UseFingerprint = "android.permission.USE_FINGERPRINT", ReceiveBootCompleted = "android.permission.RECEIVE_BOOT_COMPLETED", CallPhone = "android.permission.CALL_PHONE",
                WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE", ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
        }
    }
    /// <summary>
    /// Each nested class holds only a small subset of the framework's resource ids, while the real
    /// Android.Resource classes define many more, so code referring to any other id fails to
    /// compile against this stub.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Id { public const int Home = 16908332, Content = 16908290, Text1 = 16908308, Text2 = 16908309, List = 16908298, Empty = 16908292, Title = 16908310, Icon = 16908294, Message = 16908299; }
        public sealed class Layout { public const int SimpleListItem1 = 17367043, SimpleListItem2 = 17367044, SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049, SimpleDropDownItem1Line = 17367050, SelectDialogItem = 17367057; }
        public sealed class Attribute { public const int StateChecked = 16842912, StateEnabled = 16842910, StatePressed = 16842919, StateFocused = 16842908, StateSelected = 16842913, ColorPrimary = 16843827, ColorAccent = 16843829, ColorPrimaryDark = 16843828, TextColorPrimary = 16842806, SelectableItemBackground = 16843534, ActionBarSize = 16843499; }
        public sealed class Animation { public const int FadeIn = 17432576, FadeOut = 17432577, SlideInLeft = 17432578, SlideOutRight = 17432579; }
        public sealed class String { public const int Ok = 17039370, Cancel = 17039360, Yes = 17039379, No = 17039369; }
        public sealed class Style { public const int ThemeHoloLightDialog = 16973939, ThemeMaterialLightDialog = 16974393, ThemeDeviceDefaultLightDialog = 16974130; }
        public sealed class Color { public const int White = 17170443, Black = 17170444, Transparent = 17170445; }
        public sealed class Drawable { public const int IcDialogAlert = 17301543, IcMenuShare = 17301586; }
    }
}
