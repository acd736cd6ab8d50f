// Stand-in for the maker's GalroTia framework (not served): GalroTia.ServiceModel and GalroTia.IO.
using System;
using System.IO;
using System.ServiceModel;

namespace GalroTia.ServiceModel
{
    public enum ServerError
    {
        UnknownError
    }

    /// <summary>
    /// Any failure of a service call; InnerException is what the call threw.
    /// </summary>
    public class ServerException : Exception
    {
        public ServerException(ServerError error, Exception innerException)
            : base(innerException.Message, innerException)
        {
            Error = error;
        }

        public ServerError Error { get; private set; }
    }

    public static class ServiceInvoker
    {
        /// <summary>
        /// Creates a client, runs the call on it and closes it; on failure the client is aborted
        /// and the failure rethrown as a ServerException.
        /// </summary>
        public static void Using<T>(Func<T> create, Action<T> call) where T : class, ICommunicationObject
        {
            T client = null;
            try
            {
                client = create();
                call(client);
                client.Close();
            }
            catch (Exception ex)
            {
                if (client != null)
                {
                    client.Abort();
                }
                throw new ServerException(ServerError.UnknownError, ex);
            }
        }
    }
}

namespace GalroTia.IO
{
    public static class StreamPipe
    {
        public static void Transfer(Stream from, Stream to)
        {
            from.CopyTo(to);
        }
    }
}
