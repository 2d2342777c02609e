/*
 * Builds each shared message once, through Create, when its nested class is first used, so the
 * resource strings are read at that moment and kept. Each field holds one ModalMessage instance
 * that every reader shares, so a property set on it is seen by all later uses. In every message
 * here, LockedScreenSupport comes with the contact-service button, LockedScreenRetry with the
 * retry button, and ErrorBox with no button.
 */
using zennorex.Core.Resources;

namespace zennorex.Core
{
    /// <summary>
    /// The messages that ErrorCodeMapper gives for known error codes, grouped by feature.
    /// </summary>
    public static class ModalMessages
    {
        /// <summary>
        /// button defaults to null, which is how each ErrorBox message ends up without a
        /// ButtonTitle.
        /// </summary>
        static ModalMessage Create(string headline, string text, MessageType type, string button = null)
        {
            return new ModalMessage { HeadlineText = headline, MessageText = text, MessageType = type, ButtonTitle = button };
        }

        /// <summary>
        /// All of General's messages lock the screen and offer contact with service; Service takes
        /// its text from ErrorResources.E39.
        /// </summary>
        public static class General
        {
            public static readonly ModalMessage ChangeMode = Create(ErrorResources.Headline_WeAreSorry, ErrorResources.ChangeMode, MessageType.LockedScreenSupport, ErrorResources.Button_ContactServiceNow);
            public static readonly ModalMessage NoContractsFound = Create(ErrorResources.Headline_WeAreSorry, ErrorResources.General_NoContractsFound, MessageType.LockedScreenSupport, ErrorResources.Button_ContactServiceNow);
            public static readonly ModalMessage Service = Create(ErrorResources.Headline_Error, ErrorResources.E39, MessageType.LockedScreenSupport, ErrorResources.Button_ContactServiceNow);
        }

        public static class Profile
        {
            /// <summary>
            /// This is the only message whose text comes from ProfileResources rather than
            /// ErrorResources.
            /// </summary>
            public static readonly ModalMessage ChangeNoMoreThan3Characters = Create(ErrorResources.Headline_Error, ProfileResources.ErrorNameCharChange, MessageType.ErrorBox);
        }

        public static class Disagio
        {
            public static readonly ModalMessage NotFound = Create(ErrorResources.Headline_WeAreSorry, ErrorResources.Disagio_NotFound, MessageType.LockedScreenSupport, ErrorResources.Button_ContactServiceNow);
            /// <summary>
            /// Both retry messages in Disagio use the retry button but differ in headline: this one
            /// uses Headline_WeAreSorry, while GeneralError uses Headline_Error.
            /// </summary>
            public static readonly ModalMessage NotAvailableNow = Create(ErrorResources.Headline_WeAreSorry, ErrorResources.Disagio_NotAvailableNow, MessageType.LockedScreenRetry, ErrorResources.Button_Retry);
            public static readonly ModalMessage AmountTooLarge = Create(ErrorResources.Headline_Error, ErrorResources.Disagio_AmountTooLarge, MessageType.ErrorBox);
            public static readonly ModalMessage AmountTooSmall = Create(ErrorResources.Headline_Error, ErrorResources.Disagio_AmountTooSmall, MessageType.ErrorBox);
            public static readonly ModalMessage AmountNotChanged = Create(ErrorResources.Headline_Error, ErrorResources.Disagio_AmountNotChanged, MessageType.ErrorBox);
            public static readonly ModalMessage GeneralError = Create(ErrorResources.Headline_Error, ErrorResources.Disagio_GeneralError, MessageType.LockedScreenRetry, ErrorResources.Button_Retry);
        }

        public static class Counter
        {
            /// <summary>
            /// All Counter messages are ErrorBox messages with Headline_Error and no button.
            /// </summary>
            public static readonly ModalMessage NoCounterNumbers = Create(ErrorResources.Headline_Error, ErrorResources.Counter_NoCounterNumbers, MessageType.ErrorBox);
            public static readonly ModalMessage RelevantDataMissing = Create(ErrorResources.Headline_Error, ErrorResources.Counter_RelevantDataMissing, MessageType.ErrorBox);
            public static readonly ModalMessage PartiallySuccess = Create(ErrorResources.Headline_Error, ErrorResources.Counter_PartiallySuccess, MessageType.ErrorBox);
            public static readonly ModalMessage InvalidAmount = Create(ErrorResources.Headline_Error, ErrorResources.Counter_InvalidAmount, MessageType.ErrorBox);
        }
    }
}
