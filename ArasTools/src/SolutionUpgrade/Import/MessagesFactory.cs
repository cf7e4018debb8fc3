/*
 * Each call creates a new message object of one kind: error, error question, warning or status.
 */
using Aras.Tools.SolutionUpgrade.MessagesClasses;
using Aras.Tools.SolutionUpgrade.MessagesInterfaces;
using System.Windows.Forms;

namespace Aras.Tools.SolutionUpgrade.Import
{
    class MessagesFactory: IMessagesFactory
    {
        public StatusBar MessageStatusBar { get; set; }

        public Message GetErrorMessage()
        {
            return new ErrorMessage();
        }

        public Message GetErrorMessageQuestion()
        {
            return new ErrorMessageQuestion();
        }

        public Message GetWarningMessage()
        {
            return new WarningMessage();
        }

        public Message GetStatusMessage()
        {
            // MessageStatusBar is read at call time, so set it before asking for a status message.
            return new StatusMessage() { StatusBar = MessageStatusBar };
        }
    }
}
