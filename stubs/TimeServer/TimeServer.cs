// Small replacement of the time service that TimeCompare asks (not that service): it listens on
// 127.0.0.1 at the port on its command line and answers every GET with "0=" and the current Unix
// time in milliseconds, the text that TimeCompare's parser reads.
using System;
using System.Net;
using System.Text;
using System.Threading;

public static class TimeServer
{
    public const int DefaultPort = 8765;

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
        Start(port);
        Console.WriteLine("[TimeServer] listening on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(HttpListener listener)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            string answer = "0=" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Console.WriteLine("[TimeServer] GET " + context.Request.RawUrl + " -> " + answer);
            byte[] body = Encoding.ASCII.GetBytes(answer);
            context.Response.ContentType = "text/plain";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
