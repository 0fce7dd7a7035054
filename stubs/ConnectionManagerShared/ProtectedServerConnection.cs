// Stand-in for ConnectionManagerShared.ProtectedServerConnection, the decoder of a connection string stored in
// protected form. The protection scheme is not available, so Decode refuses: a plain connection string (one that
// starts with its protocol prefix, as db/ holds) never reaches it.
using System;

namespace ConnectionManagerShared
{
    public static class ProtectedServerConnection
    {
        public static string Decode(string _protected)
        {
            throw new NotSupportedException("Protected connection strings cannot be decoded here; store the plain connection string");
        }
    }
}
