// Stand-in for the company's web service: settings, login tickets, news, notices, holder details,
// bank types, share ledger, bank change requests and password change; data from ServerData.json.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

public class BankChangeRequest
{
    public long StockCode { get; set; }
    public int BankId { get; set; }
    public string BankName { get; set; }
    public string AccountNumber { get; set; }
    public string Mobile { get; set; }
}

public static class CompanyServer
{
    static readonly Dictionary<int, string> Phrases = new Dictionary<int, string>
    {
        [1] = "با موفقیت انجام شد",
        [2] = "نام کاربری یا کلمه عبور سفیدر است",
        [5] = "دسترسی به عملیات مورد نظر برای کاربر فعلی امکان پذیر نیست",
        [7] = "تیکت مشخص نشده است",
        [8] = "تیکت معتبر نیست",
        [17] = "کلمه عبور فعلی اشتباه است",
        [22] = "پارامتر نامعتبر است",
        [24] = "کاربر برنامه معتبر نیست",
    };

    // State of the last Create call: the loaded data (changed in memory), tickets and requests.
    public static JsonObject Data { get; private set; }
    public static ConcurrentDictionary<string, JsonObject> Tickets { get; private set; }
    public static List<BankChangeRequest> BankChangeRequests { get; private set; }

    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
        {
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        }
        builder.Services.ConfigureHttpJsonOptions(o =>
        {
            o.SerializerOptions.PropertyNamingPolicy = null;
            o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
        });

        var path = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "ServerData.json");
        Data = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        Tickets = new ConcurrentDictionary<string, JsonObject>();
        BankChangeRequests = new List<BankChangeRequest>();
        var holders = Data["Holders"].AsArray().Select(h => h.AsObject()).ToList();

        var app = builder.Build();
        app.MapGet("/Setting/GetInfo", (HttpRequest r) =>
        {
            var setting = Data["Settings"].AsArray().FirstOrDefault(s => s["AppId"].ToString() == r.Query["AppId"]);
            if (setting == null)
            {
                return Answer(24);
            }
            var copy = setting.DeepClone();
            copy["CompanyWSUrl"] = $"{r.Scheme}://{r.Host}";
            return Answer(1, copy);
        });

        app.MapGet("/Account/Login", (string Username, string Password) =>
        {
            var h = holders.FirstOrDefault(x => (string)x["Username"] == Username && (string)x["PasswordHash"] == Password);
            if (h == null)
            {
                return Answer(2);
            }
            var ticket = Guid.NewGuid().ToString("N");
            Tickets[ticket] = h;
            var p = h["PersonalInfo"];
            return Answer(1, new
            {
                StockCode = p["StockCode"],
                BourseCode = p["BourseCode"],
                SHName = p["SHName"],
                SHSurName = p["SHSurName"],
                ShStockNumber = p["SHStockNumber"],
                Gender = h["Gender"],
                SHUserPassword = h["PasswordHash"],
                SHEMail = p["SHEmail"],
            }, ticket);
        });

        app.MapGet("/Home/LatestNewsGetAll", () => Answer(1, new { Data = Data["News"] }));
        app.MapGet("/Home/LatestNoticesGetAll", () => Answer(1, new { Data = Data["Notices"] }));
        app.MapGet("/PersonalInfo/GetInfo", (HttpRequest r) => ForHolder(r, null, h => Answer(1, new { PersonalInfoData = h["PersonalInfo"] })));
        app.MapGet("/BankInfo/GetInfo", (HttpRequest r) => ForHolder(r, null, h => Answer(1, new { BankInfoData = h["BankInfo"] })));
        app.MapGet("/BankType/GetInfo", (HttpRequest r) => ForHolder(r, null, h => Answer(1, new { Data = Data["BankTypes"] })));
        app.MapGet("/Portfolio/GetAll", (HttpRequest r) => ForHolder(r, null, h => Answer(1, new { Data = h["Portfolio"] })));

        app.MapPost("/BankInfo/SaveChangeInfo", (HttpRequest r, BankChangeRequest body) => ForHolder(r, false, h =>
        {
            var known = Data["BankTypes"].AsArray().Any(b => (int)b["Id"] == body.BankId);
            if (!known || string.IsNullOrEmpty(body.AccountNumber) || string.IsNullOrEmpty(body.Mobile))
            {
                return Answer(22, false);
            }
            body.StockCode = (long)h["PersonalInfo"]["StockCode"];
            lock (BankChangeRequests)
            {
                BankChangeRequests.Add(body);
            }
            Console.WriteLine($"bank change request: StockCode={body.StockCode} BankId={body.BankId} AccountNumber={body.AccountNumber} Mobile={body.Mobile}");
            return Answer(1, true);
        }));

        app.MapGet("/ChangePassword/ChangePassword", (HttpRequest r, string OldPassword, string NewPassword) => ForHolder(r, false, h =>
        {
            lock (h)
            {
                if ((string)h["PasswordHash"] != OldPassword)
                {
                    return Answer(17, false);
                }
                h["PasswordHash"] = NewPassword;
            }
            return Answer(1, true);
        }));

        return app;
    }

    static object Answer(int code, object data = null, string ticket = null)
    {
        return new { ResultStatusCode = code, ReasonPhrase = Phrases[code], Ticket = ticket, Data = data };
    }

    // Finds the ticket's holder and checks a given StockCode against it; fail is Data on refusal.
    static object ForHolder(HttpRequest r, object fail, Func<JsonObject, object> answer)
    {
        string ticket = r.Query["Ticket"];
        if (string.IsNullOrEmpty(ticket))
        {
            return Answer(7, fail);
        }
        if (!Tickets.TryGetValue(ticket, out var h))
        {
            return Answer(8, fail);
        }
        string stockCode = r.Query["StockCode"];
        if (!string.IsNullOrEmpty(stockCode) && stockCode != h["PersonalInfo"]["StockCode"].ToString())
        {
            return Answer(5, fail);
        }
        return answer(h);
    }
}
