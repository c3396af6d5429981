// Stand-in for IIS: serves the site on 127.0.0.1:PORT through ASP.NET's HttpRuntime.
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

public class Host : MarshalByRefObject
{
    static void Main(string[] args)
    {
        ((Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", args[0])).Listen(args[1]);
    }

    public void Listen(string port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        while (true)
            HttpRuntime.ProcessRequest(new Request(listener.GetContext()));
    }
}

class Request : SimpleWorkerRequest
{
    HttpListenerContext context;

    public Request(HttpListenerContext context) : base("", context.Request.Url.Query.TrimStart('?'), null) { this.context = context; }

    public override string GetFilePath() => context.Request.Url.AbsolutePath;
    public override string GetUriPath() => GetFilePath();
    public override string GetHttpVerbName() => context.Request.HttpMethod;
    public override string GetKnownRequestHeader(int index) => context.Request.Headers[GetKnownRequestHeaderName(index)];
    public override int ReadEntityBody(byte[] buffer, int size) => context.Request.InputStream.Read(buffer, 0, size);
    public override void SendStatus(int statusCode, string statusDescription) => context.Response.StatusCode = statusCode;
    /// <summary>
    /// Only Content-Type reaches the client here; other known headers ASP.NET sets, such as
    /// Location or Set-Cookie, are dropped, whereas IIS sends them.
    /// </summary>
    public override void SendKnownResponseHeader(int index, string value) { if (index == HeaderContentType) context.Response.ContentType = value; }
    public override void SendResponseFromMemory(byte[] data, int length) => context.Response.OutputStream.Write(data, 0, length);
    public override void SendResponseFromFile(string file, long offset, long length) => context.Response.OutputStream.Write(File.ReadAllBytes(file), (int)offset, (int)length);
    public override void EndOfRequest() => context.Response.Close();
}
