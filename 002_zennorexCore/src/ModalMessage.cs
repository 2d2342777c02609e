namespace zennorex.Core
{
    /// <summary>
    /// A message shown to the user in the way its MessageType chooses.
    /// </summary>
    public class ModalMessage
    {
        public string HeadlineText { get; set; }
        public string MessageText { get; set; }
        public string ButtonTitle { get; set; }
        public MessageType MessageType { get; set; }
    }
}
