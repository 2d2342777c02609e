using System.Collections.Generic;
using zennorex.Core.Model;
using zennorex.Core.Resources;
using zennorex.Core.Services;

namespace zennorex.Core
{
    public class ErrorCodeMapper<T>
    {
        private ModalMessage MessageForError(SoapResponse response)
        {
            ModalMessage message = MessageForErrorCode(response.Code);
            // Codes not in the table fall back to the server's own text under a generic error
            // headline.
            var result = (message != null) ? message :
							new ModalMessage
				            {
								HeadlineText = ErrorResources.Headline_Error,
					            MessageText = response.Text,
					            MessageType = MessageType.LockedScreenSupport
				            };

			return result;
        }

        /// <summary>
        /// Codes listed only as comments have no entry and so use the server message; E31 and E27
        /// reuse the E24 and E25 messages.
        /// </summary>
        private static readonly Dictionary<string, ModalMessage> errorMessageDict = new Dictionary<string, ModalMessage>
        {
			// E01: Invalid Login Data
			// E02: Missing Login Data
			// E03: Registration data sent, but activation expired
			{ "E03", ModalMessages.General.ChangeMode },
			// E04: CDP disabled
			// E05: IP not authorized
			// E06: device salt already set
	
			// E10: Technical error -> use Server generated message
			// E11: Technical error -> use Server generated message
			// E12: Technical error -> use Server generated message
			// E13: [HANDLED BY BACKEND] Wrong Authentication
	
			// E14: Contract Number not found
			// E15: Locked because of multiple fails
			// E16: postal addess data wrong
			{ "E17", ModalMessages.Profile.ChangeNoMoreThan3Characters },
			{ "E18", ModalMessages.General.NoContractsFound },
	        
			// Disagio //
			{ "E19", ModalMessages.Disagio.NotFound },
			// E20: change filter incomplete
			// E21: no changeable services
	        { "E22", ModalMessages.Disagio.NotAvailableNow },
			// E23: [HANDLED BY BACKEND] non extern user: change filter
			{ "E24", ModalMessages.Disagio.AmountTooLarge },
			{ "E25", ModalMessages.Disagio.AmountTooSmall },
			{ "E26", ModalMessages.Disagio.AmountNotChanged },
			{ "E31", ModalMessages.Disagio.AmountTooLarge  },
			{ "E27", ModalMessages.Disagio.AmountTooSmall }, 

			// E28: sepa missing
			// E29: Invocie could not be created -> use Server generated message
			// E30: no change in file/filename
			// E32: [HANDLED BY BACKEND] no file attached
			// E33: [HANDLED BY BACKEND] file size exceeded
			// E34: [HANDLED BY BACKEND] file extension not allowed
			// E35: service ID not allowed:
	        {"E36", ModalMessages.Counter.NoCounterNumbers},
			{"E37", ModalMessages.Counter.RelevantDataMissing},
			{"E38", ModalMessages.Counter.PartiallySuccess},
			{"E39", ModalMessages.General.Service},
			{"E40", ModalMessages.Counter.InvalidAmount}
		};

        public ServiceResult<T> ResultFromError(SoapResponse response)
        {
            // Passing null selects the params overload with a null array, which FormatMessage
            // treats as no arguments.
            return ResultFromError(response, null);
        }

        public ServiceResult<T> ResultFromError(SoapResponse response, params object[] arguments)
        {
            ModalMessage message = MessageForError(response);
            message = FormatMessage(message, arguments);

            return new ServiceResult<T>(message);
        }

        public ServiceResult<T> ResultFromErrorCode(string errorCode)
        {
            return ResultFromErrorCode(errorCode, null);
        }

        public ServiceResult<T> ResultFromErrorCode(string errorCode, params object[] arguments)
        {
            // Unlike ResultFromError there is no fallback here, so an unknown code gives a result
            // with a null message.
            ModalMessage message = MessageForErrorCode(errorCode);

            if (message != null)
            {
                message = FormatMessage(message, arguments);
            }

            return new ServiceResult<T>(message);
        }

        private ModalMessage FormatMessage(ModalMessage message, object[] arguments)
        {
            // With no arguments the shared dictionary instance is returned unchanged, so callers
            // must not modify it.
            if (arguments == null || arguments.Length == 0)
            {
                return message;
            }
            else
            {
                string genericString = message.MessageText;
                // Formatting builds a new message so the static template stays intact; a template
                // with more placeholders than arguments throws FormatException.
                string transformedString = string.Format(genericString, arguments);

                var result = new ModalMessage
                {
                    ButtonTitle = message.ButtonTitle,
                    HeadlineText = message.HeadlineText,
                    MessageText = transformedString,
                    MessageType = message.MessageType
                };

                return result;
            }
        }

        private ModalMessage MessageForErrorCode(string errorCode)
        {
            // Throws ArgumentNullException for a null code.
            if (errorMessageDict.ContainsKey(errorCode))
            {
                ModalMessage message;

                if (errorMessageDict.TryGetValue(errorCode, out message))
                {
                    return message;
                }
            }

            return null;
        }
    }
}
