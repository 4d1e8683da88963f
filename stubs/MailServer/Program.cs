// Stand-in for the mail server that Fahrplan sends its mails through, which cannot be had here.
// It listens on 127.0.0.1 port 587, offers STARTTLS and AUTH, turns the connection into TLS with
// a self-signed certificate for localhost (made with openssl beside this program on its first
// start), accepts AUTH LOGIN and PLAIN, MAIL, RCPT, DATA and QUIT, and prints every message that
// it receives, headers and body.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace MailServer
{
    static class Program
    {
        private static X509Certificate2 certificate;
        private static readonly object output = new object();

        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string pfx = Path.Combine(folder, "localhost.pfx");
            if (!File.Exists(pfx))
            {
                Openssl(folder, "req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=localhost -addext subjectAltName=DNS:localhost -keyout localhost.key -out localhost.pem");
                Openssl(folder, "pkcs12 -export -in localhost.pem -inkey localhost.key -out localhost.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            }
            certificate = new X509Certificate2(pfx, "");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 587);
            listener.Start();
            Console.WriteLine("Mail server listening on 127.0.0.1:587, certificate " + Path.Combine(folder, "localhost.pem"));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)).Start();
            }
        }

        private static void Openssl(string folder, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("openssl", arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception("openssl " + arguments + ": " + errors);
                }
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                StreamWriter writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true };
                bool secure = false;
                string from = null, to = "";
                writer.WriteLine("220 localhost ESMTP");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] words = line.Split(' ');
                    string command = words[0].ToUpperInvariant();
                    if (command == "EHLO" || command == "HELO")
                    {
                        writer.WriteLine("250-localhost");
                        if (!secure)
                        {
                            writer.WriteLine("250-STARTTLS");
                        }
                        writer.WriteLine("250 AUTH LOGIN PLAIN");
                    }
                    else if (command == "STARTTLS" && !secure)
                    {
                        writer.WriteLine("220 Ready to start TLS");
                        SslStream ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(certificate);
                        reader = new StreamReader(ssl, Encoding.UTF8);
                        writer = new StreamWriter(ssl) { NewLine = "\r\n", AutoFlush = true };
                        secure = true;
                    }
                    else if (command == "AUTH" && words.Length > 1 && words[1].ToUpperInvariant() == "LOGIN")
                    {
                        if (words.Length < 3)
                        {
                            writer.WriteLine("334 VXNlcm5hbWU6");
                            reader.ReadLine();
                        }
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        reader.ReadLine();
                        // The name and password are read but never checked, so every LOGIN
                        // succeeds, whereas a real server answers wrong credentials with an error.
                        writer.WriteLine("235 Authentication successful");
                    }
                    else if (command == "AUTH" && words.Length > 1 && words[1].ToUpperInvariant() == "PLAIN")
                    {
                        if (words.Length < 3)
                        {
                            writer.WriteLine("334 ");
                            reader.ReadLine();
                        }
                        // Any PLAIN credentials, whether on the command line or sent after the
                        // 334, are accepted without being checked.
                        writer.WriteLine("235 Authentication successful");
                    }
                    else if (command == "MAIL")
                    {
                        from = line.Substring(line.IndexOf(':') + 1).Trim();
                        to = "";
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "RCPT" && from != null)
                    {
                        to += (to == "" ? "" : ", ") + line.Substring(line.IndexOf(':') + 1).Trim();
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA" && to != "")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            message.AppendLine(line.StartsWith(".") ? line.Substring(1) : line);
                        }
                        // The message is only printed to the console and is never stored or
                        // delivered to its recipients, as a real server would do.
                        lock (output)
                        {
                            Console.WriteLine("Mail from " + from + " to " + to + ":");
                            Console.Write(message);
                            Console.WriteLine(".");
                        }
                        from = null;
                        writer.WriteLine("250 OK: queued");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        break;
                    }
                    else
                    {
                        // RSET, NOOP, VRFY and any other command get 502 here, although SMTP
                        // requires a server to carry out RSET and NOOP.
                        writer.WriteLine("502 Command not implemented");
                    }
                }
            }
        }
    }
}
