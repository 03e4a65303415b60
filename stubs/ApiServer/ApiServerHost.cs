// Stand-in for the back ends (customer API, training API, identity server): host, JSON plumbing and errors.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NodaTime;
using NodaTime.Serialization.JsonNet;

namespace QuaveRa.Stubs.ApiServer
{
    /// <summary>Builds and starts the stand-in server; used by Program.Main and by tests hosting it in-process.</summary>
    public static class ApiServerHost
    {
        public const string SeedFileName = "seed.json";

        /// <summary>Builds the app from command-line style args (e.g. "--urls", "http://127.0.0.1:5080").</summary>
        public static WebApplication BuildApp(string[] args, string seedPath = null)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
            var seed = File.ReadAllText(seedPath ?? Path.Combine(AppContext.BaseDirectory, SeedFileName));
            builder.Services.AddSingleton(new ServerState(SeedData.Parse(seed), SystemClock.Instance));
            var app = builder.Build();
            IdentityEndpoints.Map(app);
            CapiEndpoints.Map(app);
            TapiEndpoints.Map(app);
            ContentCardEndpoints.Map(app);
            app.MapGet("/statusprobe", () => Results.Ok());
            app.MapFallback((HttpContext ctx) =>
            {
                app.Logger.LogWarning("Unmatched request: {Method} {Path}{Query}", ctx.Request.Method, ctx.Request.Path, ctx.Request.QueryString);
                return Http.Error(404, "RouteNotFound");
            });
            return app;
        }

        /// <summary>Builds the app on the given url (port 0 picks a free port; read app.Urls) and starts it.</summary>
        public static WebApplication Start(string url, string seedPath = null)
        {
            var app = BuildApp(new[] { "--urls", url }, seedPath);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }
    }

    /// <summary>One API call: the request, the signed-in member (or null), its JSON body and the state.</summary>
    public sealed class Call
    {
        public HttpContext Ctx { get; init; }
        public Member Member { get; init; }
        public JToken Body { get; init; }
        public ServerState S { get; init; }
        public string Q(string name) => Ctx.Request.Query[name].FirstOrDefault();
        public string R(string name) => Ctx.Request.RouteValues[name]?.ToString();
        public string B(string name) => (Body as JObject)?[name]?.Type is JTokenType.String or JTokenType.Integer or JTokenType.Boolean or JTokenType.Float ? Body[name].ToString() : null;
        public string Header(string name) => Ctx.Request.Headers[name].FirstOrDefault();
    }

    public static class Http
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy { ProcessDictionaryKeys = false } },
            NullValueHandling = NullValueHandling.Include,
            DateParseHandling = DateParseHandling.None,
        }.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);

        public static IResult Json(object value, int status = 200) =>
            Results.Content(JsonConvert.SerializeObject(value, Settings), "application/json", Encoding.UTF8, status);

        /// <summary>The ApiErrorResponse the app parses for any status other than 200/204.</summary>
        public static IResult Error(int status, string messageId) =>
            Json(new { statusCode = status, messageId, oopsCode = $"SB{status}-{messageId}" }, status);

        public static IResult NoContent() => Results.StatusCode(204);

        public static IResult Message(string messageId) => Json(new { messageId });

        /// <summary>Maps a route (verbs comma separated) whose handler runs under the state lock.</summary>
        public static void On(this IEndpointRouteBuilder app, string verbs, string pattern, bool auth, Func<Call, IResult> handler)
        {
            app.MapMethods(pattern, verbs.Split(','), async (HttpContext ctx) =>
            {
                var state = ctx.RequestServices.GetRequiredService<ServerState>();
                JToken body = null;
                if (ctx.Request.ContentLength != 0 && !HttpMethods.IsGet(ctx.Request.Method))
                {
                    var text = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        try { body = JsonConvert.DeserializeObject<JToken>(text, Settings); }
                        catch (JsonException) { return Error(400, "InvalidRequestBody"); }
                    }
                }
                lock (state)
                {
                    var member = state.MemberFromBearer(ctx.Request.Headers.Authorization.FirstOrDefault());
                    if (auth && member == null)
                    {
                        ctx.Response.Headers.WWWAuthenticate = "Bearer";
                        return Error(401, "Unauthorized");
                    }
                    return handler(new Call { Ctx = ctx, Member = member, Body = body, S = state });
                }
            });
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = ApiServerHost.BuildApp(args);
            app.Start();
            Console.WriteLine("ApiServer (stand-in for the back ends) listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }
    }
}
