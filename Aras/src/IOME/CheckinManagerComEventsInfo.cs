/*
 * Bounds the DispIds of five event methods; LastEvent equals FirstEvent plus four.
 */
using System.Web;
using System.Web.Services;

namespace Aras.IOME
{
    internal abstract class CheckinManagerComEventsInfo
    {
        internal const int EventsNumber = 5;

        internal const int FirstEvent = 1610743808;

        internal const int LastEvent = 1610743812;

    }
}
