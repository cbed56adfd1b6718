// Stand-in of the five portal web sites (www.portal-com/-de/-at/-fr/-it.example): one server answers for all of
// their hosts, reached through the http_proxy setting; the accounts of each host are read from accounts.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

var port = args.Length > 0 ? int.Parse(args[0]) : 8080;
var accounts = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "accounts.txt")).Select(l => l.Split(' ')).Where(w => w.Length == 3);
Portal.Start(port, accounts.Select(w => (w[0], w[1], w[2])).ToHashSet());
Console.WriteLine($"portal stand-in on port {port}");
Thread.Sleep(Timeout.Infinite);

public static class Portal
{
    // accounts: host, name, password
    public static HttpListener Start(int port, ISet<(string Host, string Name, string Password)> accounts)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://*:{port}/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
                Answer(await listener.GetContextAsync(), accounts);
        });
        return listener;
    }

    static void Answer(HttpListenerContext context, ISet<(string Host, string Name, string Password)> accounts)
    {
        var (request, response) = (context.Request, context.Response);
        var (host, path) = (request.Url.Host, request.Url.AbsolutePath);
        var page = path;
        if (path == "/shop/index.html")
        {
            var login = Login(request.RawUrl);
            if (login != null && accounts.Contains((host, login.Value.Name, login.Value.Password)))
            {
                response.Redirect($"http://{host}/shop/konto.html?kunde={Uri.EscapeDataString(login.Value.Name)}");
                page = "account " + login.Value.Name;
            }
            else
                page = "no account, login page shown";
        }
        else if (path != "/shop/konto.html" && path != "/shop/neuanmeldung.html")
            response.StatusCode = 404;
        Console.WriteLine($"{request.HttpMethod} {host}{path} {response.StatusCode}: {page}");
        var body = Encoding.UTF8.GetBytes($"<html><body>{host}: {page}</body></html>");
        response.OutputStream.Write(body);
        response.Close();
    }

    // uid=<base64 name>|<base64 password>, read from the raw query, where a '+' of base64 is no space
    static (string Name, string Password)? Login(string rawUrl)
    {
        var uid = rawUrl[(rawUrl.IndexOf('?') + 1)..].Split('&').FirstOrDefault(p => p.StartsWith("uid="));
        var parts = Uri.UnescapeDataString(uid?[4..] ?? "").Split('|');
        try
        {
            return (Decode(parts[0]), Decode(parts[1]));
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            return null;
        }
    }

    static string Decode(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64));
}
