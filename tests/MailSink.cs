using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    /// <summary>
    /// A minimal SMTP server on the loopback address that saves each message it receives as an
    /// .eml file in a folder (Mono's SmtpClient takes no pickup folder from the configuration).
    /// </summary>
    public sealed class MailSink : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 2525);

        public MailSink(string folder)
        {
            Directory.CreateDirectory(folder);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Receive(listener.AcceptTcpClient(), folder);
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        private static void Receive(TcpClient client, string folder)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                writer.WriteLine("220 ready");
                for (var line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                {
                    if (line.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 end with .");
                        var message = new StringBuilder();
                        for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                        {
                            message.AppendLine(line);
                        }
                        File.WriteAllText(Path.Combine(folder, Guid.NewGuid() + ".eml"), message.ToString());
                    }
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 bye");
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
