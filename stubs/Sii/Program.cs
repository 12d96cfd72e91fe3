// Stand-in del servicio de autenticación del SII, en http://127.0.0.1:$SIC_SIIPORT/DTEWS/ (8089 por omisión).
// GET CrSeed.jws entrega una semilla nueva; POST GetTokenFromSeed.jws recibe <getToken><item><Semilla>
// firmado (XML-DSig sobre todo el documento, certificado en KeyInfo) y entrega un TOKEN sólo si la firma
// verifica, el certificado está vigente y la semilla fue entregada aquí y no se ha usado; si no, ESTADO y GLOSA del error.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

string puerto = Environment.GetEnvironmentVariable("SIC_SIIPORT") ?? "8089";
HashSet<string> semillas = new();
HttpListener http = new();
http.Prefixes.Add($"http://127.0.0.1:{puerto}/DTEWS/");
http.Start();
Console.WriteLine($"SII stand-in en http://127.0.0.1:{puerto}/DTEWS/");
while (true)
{
    HttpListenerContext ctx = http.GetContext();
    string ruta = ctx.Request.Url!.AbsolutePath, cuerpo;
    if (ruta.EndsWith("/CrSeed.jws"))
    {
        string s = RandomNumberGenerator.GetInt32(1, int.MaxValue).ToString("D12");
        semillas.Add(s);
        cuerpo = Respuesta($"<SEMILLA>{s}</SEMILLA>", "00", "");
    }
    else if (ruta.EndsWith("/GetTokenFromSeed.jws") && ctx.Request.HttpMethod == "POST")
    {
        string? error = Verificar(new StreamReader(ctx.Request.InputStream).ReadToEnd());
        cuerpo = error == null ? Respuesta($"<TOKEN>{Convert.ToHexString(RandomNumberGenerator.GetBytes(12))}</TOKEN>", "00", "Token Creado")
            : Respuesta("", "-07", error);
    }
    else { ctx.Response.StatusCode = 404; ctx.Response.Close(); continue; }
    byte[] b = System.Text.Encoding.UTF8.GetBytes(cuerpo);
    ctx.Response.ContentType = "text/xml; charset=UTF-8";
    ctx.Response.OutputStream.Write(b);
    ctx.Response.Close();
}

string Respuesta(string body, string estado, string glosa) =>
    $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><SII:RESPUESTA xmlns:SII=\"http://www.sii.cl/XMLSchema\"><SII:RESP_BODY>{body}</SII:RESP_BODY>" +
    $"<SII:RESP_HDR><ESTADO>{estado}</ESTADO><GLOSA>{System.Security.SecurityElement.Escape(glosa)}</GLOSA></SII:RESP_HDR></SII:RESPUESTA>";

string? Verificar(string xml)
{
    try
    {
        XmlDocument doc = new() { PreserveWhitespace = true };
        doc.LoadXml(xml);
        SignedXml sx = new(doc);
        sx.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]!);
        X509Certificate2 cert = sx.KeyInfo.OfType<KeyInfoX509Data>().SelectMany(d => d.Certificates!.Cast<X509Certificate2>()).First();
        if (sx.SignedInfo!.References.Cast<Reference>().Any(r => r.Uri != "") || !sx.CheckSignature(cert, true)) return "Firma no valida";
        if (DateTime.Now < cert.NotBefore || DateTime.Now > cert.NotAfter) return "Certificado no vigente";
        if (!semillas.Remove(doc.SelectSingleNode("/getToken/item/Semilla")?.InnerText ?? "")) return "Semilla no valida";
        return null;
    }
    catch (Exception e) { return "Error en la solicitud: " + e.Message; }
}
