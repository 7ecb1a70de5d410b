// Stand-in for an ESOP kanban board, a shop-floor display that FrmIssueDocs and FrmKBPower reach at
// http://<KanbanInfo.IPAddr>:7890/, and for the document upload FrmDocMgr sends (appSetting DocUploadUrl).
// It takes the form posts HttpRequestHelper.SendHttpPost sends (action=PowerCtrl&cmd=r|s,
// action=LoadDocs&json=<LoadDocsDataWrapper>) and the multipart upload of HttpFileHelper.UploadFile, and
// answers each with the OperationResponse<bool> JSON the forms parse. Each request is printed as one line.
// Usage: dotnet Kanban.dll [port, default 7890] [folder for uploaded files, default ./docs]
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

int port = args.Length > 0 ? int.Parse(args[0]) : 7890;
string dir = args.Length > 1 ? args[1] : "docs";
Directory.CreateDirectory(dir);
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine("READY");

while (true)
{
    HttpListenerContext ctx = listener.GetContext();
    bool ok;
    string msg;
    try
    {
        var ms = new MemoryStream();
        ctx.Request.InputStream.CopyTo(ms);
        byte[] body = ms.ToArray();
        string type = ctx.Request.ContentType ?? "";
        if (type.StartsWith("multipart/form-data"))
        {
            (ok, msg) = Upload(body, type.Substring(type.IndexOf("boundary=") + 9), dir);
        }
        else
        {
            var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
            (ok, msg) = form["action"] switch
            {
                "PowerCtrl" => form["cmd"] == "r" ? (true, "restarting") : form["cmd"] == "s" ? (true, "shutting down") : (false, "unknown cmd: " + form["cmd"]),
                "LoadDocs" => LoadDocs(form["json"]),
                _ => (false, "unknown action: " + form["action"]),
            };
            Console.WriteLine($"{form["action"]} {form["cmd"]}{(ok ? "" : " refused")} {msg}");
        }
    }
    catch (Exception ex)
    {
        ok = false;
        msg = ex.Message;
    }
    byte[] resp = JsonSerializer.SerializeToUtf8Bytes(new { Instance = ok, IsOK = ok, Message = msg, StackInfo = (string)null });
    ctx.Response.ContentType = "application/json; charset=utf-8";
    ctx.Response.OutputStream.Write(resp);
    ctx.Response.Close();
}

// The board keeps the documents named in the payload; it shows the first-show product's first.
static (bool, string) LoadDocs(string json)
{
    using JsonDocument doc = JsonDocument.Parse(json);
    var prds = doc.RootElement.GetProperty("List").EnumerateArray().ToList();
    var first = prds.Where(p => p.GetProperty("FirstShow").GetBoolean()).Select(p => p.GetProperty("PrdCode").GetString());
    int docs = prds.Sum(p => p.GetProperty("DocList").GetArrayLength());
    return (true, $"{doc.RootElement.GetProperty("KBName").GetString()}: {prds.Count} products, {docs} documents, first {string.Join(",", first)}");
}

// One file part, ended by CRLF and the closing boundary line, as HttpFileHelper.UploadFile writes it.
static (bool, string) Upload(byte[] body, string boundary, string dir)
{
    string head = Encoding.UTF8.GetString(body, 0, Math.Min(body.Length, 1024));
    int start = head.IndexOf("\r\n\r\n") + 4;
    int nameAt = head.IndexOf("filename=\"") + 10;
    string name = Path.GetFileName(head.Substring(nameAt, head.IndexOf('"', nameAt) - nameAt));
    start = Encoding.UTF8.GetByteCount(head.Substring(0, start));
    int end = body.Length - Encoding.ASCII.GetByteCount("\r\n--" + boundary + "--\r\n");
    File.WriteAllBytes(Path.Combine(dir, name), body[start..end]);
    Console.WriteLine($"Upload {name} {end - start}");
    return (true, name);
}
