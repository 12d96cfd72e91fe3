// Stand-in for SQL Server (TDS server forwarding to PostgreSQL): entry point. Listens on
// 127.0.0.1:1433 (TDS) and answers SQL Server Browser requests on UDP 127.0.0.1:1434 for the
// instance SQLEXPRESS. Each client session gets its own PostgreSQL connection (database sic).
using System.Net;
using System.Net.Sockets;
using System.Text;
using SqlServerStandIn;

AppContext.SetSwitch("Npgsql.EnableSqlRewriting", false);
Session.PgPort = int.TryParse(Environment.GetEnvironmentVariable("SIC_PGPORT"), out var port) ? port : 5433;
int tdsPort = int.TryParse(Environment.GetEnvironmentVariable("SIC_TDSPORT"), out var tp) ? tp : 1433;

int browserPort = int.TryParse(Environment.GetEnvironmentVariable("SIC_BROWSER_PORT"), out var bp) ? bp : 1434;
var browser = new Thread(() =>
{
    UdpClient udp;
    try { udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, browserPort)); }
    catch (SocketException e) { Console.Error.WriteLine($"browser: UDP {browserPort} unavailable ({e.Message})"); return; }
    string info = $"ServerName;SIC;InstanceName;SQLEXPRESS;IsClustered;No;Version;15.0.2000.5;tcp;{tdsPort};;";
    while (true)
    {
        IPEndPoint? from = null;
        byte[] req;
        try { req = udp.Receive(ref from); } catch (SocketException) { continue; }
        // Whatever instance name a request asks for, the same fixed SQLEXPRESS answer goes back,
        // whereas SQL Server Browser only answers for an instance it actually hosts.
        if (req.Length == 0 || req[0] is not (0x02 or 0x03 or 0x04)) continue;
        var body = Encoding.ASCII.GetBytes(info);
        var resp = new byte[3 + body.Length];
        resp[0] = 0x05; resp[1] = (byte)body.Length; resp[2] = (byte)(body.Length >> 8);
        body.CopyTo(resp, 3);
        try { udp.Send(resp, resp.Length, from); } catch (SocketException) { }
    }
}) { IsBackground = true };
if (browserPort > 0) browser.Start();

var listener = new TcpListener(IPAddress.Loopback, tdsPort);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{tdsPort} (browser UDP 1434, instance SQLEXPRESS) -> PostgreSQL 127.0.0.1:{Session.PgPort}/sic");
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
}
