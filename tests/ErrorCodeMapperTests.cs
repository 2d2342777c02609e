/*
 * Checks how ErrorCodeMapper turns error codes and SOAP error responses into results. Known codes
 * give a failed result with a shared modal message. Unknown codes give none unless the response
 * carries its own text. Formatting arguments go into a copy of the message.
 */
using zennorex.Core;
using zennorex.Core.Resources;
using Xunit;

namespace zennorex.Tests
{
    public class ErrorCodeMapperTests
    {
        readonly ErrorCodeMapper<bool> mapper = new ErrorCodeMapper<bool>();

        [Fact]
        public void KnownCodeGivesItsMessageAndFails()
        {
            // A known code yields a failed result.
            var result = mapper.ResultFromErrorCode("E24");
            Assert.False(result.Success);
            Assert.Same(ModalMessages.Disagio.AmountTooLarge, result.ModalMessage);
            // Two different codes can share one message instance, which Assert.Same checks.
            Assert.Same(ModalMessages.Disagio.AmountTooLarge, mapper.ResultFromErrorCode("E31").ModalMessage);
        }

        [Fact]
        public void UnknownCodeGivesNoMessage()
        {
            Assert.Null(mapper.ResultFromErrorCode("E99").ModalMessage);
        }

        [Fact]
        public void UnknownCodeInResponseFallsBackToServerText()
        {
            // "E10" is not mapped, so the server's text and a generic headline are used.
            var response = new SoapResponse { Code = "E10", Text = "server says no", Status = SoapResponse.StatusResponseStatus.E };
            var message = mapper.ResultFromError(response).ModalMessage;
            Assert.Equal("server says no", message.MessageText);
            Assert.Equal(ErrorResources.Headline_Error, message.HeadlineText);
            Assert.Equal(MessageType.LockedScreenSupport, message.MessageType);
        }

        [Fact]
        public void ArgumentsAreFormattedIntoACopy()
        {
            var message = mapper.ResultFromErrorCode("E38", 1, 3).ModalMessage;
            Assert.Equal(string.Format(ErrorResources.Counter_PartiallySuccess, 1, 3), message.MessageText);
            // The shared template still holds its placeholder, which proves the formatted text
            // went into a copy.
            Assert.Contains("{0}", ModalMessages.Counter.PartiallySuccess.MessageText);
        }
    }
}
