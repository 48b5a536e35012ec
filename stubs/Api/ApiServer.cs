// Stands in for the app's backend web API (not available here): the routes NorroLorClient calls, on 127.0.0.1.
// dotnet run --project stubs/Api [-- port]   (default 5080); tests call ApiServer.Start(0) and StopAsync().
using Newtonsoft.Json;
using NorroLor;

namespace Api;

public static class ApiServer
{
    static WebApplication app;

    public static Store Store { get; private set; }

    public static async Task Main(string[] args)
    {
        var port = args.Select(a => int.TryParse(a, out var p) ? p : 0).FirstOrDefault(p => p > 0);
        Console.WriteLine("Listening on " + await Start(port > 0 ? port : 5080));
        await app.WaitForShutdownAsync();
    }

    /// <summary>Starts the server on the port (0: any free one) with an empty store; returns its base address.</summary>
    public static async Task<string> Start(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.ClearProviders();
        app = builder.Build();
        var store = Store = new Store();

        app.Use(async (context, next) =>
        {
            try { await next(); }
            catch (Exception e) when (!context.Response.HasStarted)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                await context.Response.WriteAsync(e.Message);
            }
        });

        app.MapPost("api/Authentication", async (HttpRequest r) => store.Authenticate(await Read<AuthenticationDTO>(r)) is { } user ? Send(user) : Results.Text("Wrong e-mail or password.", statusCode: 401));
        app.MapPost("api/NewAccount", async (HttpRequest r) => { store.NewAccount(await Read<NewAccountDTO>(r)); return Results.Ok(); });
        app.MapPost("api/ForgotPassword", async (HttpRequest r) => store.ForgotPassword(await Read<ForgotPasswordDTO>(r)) ? Results.Ok() : Results.NotFound("Unknown e-mail."));
        app.MapGet("api/ExistEmail", (string email) => Send(store.ExistEmail(email)));
        app.MapPost("api/Notification", async (HttpRequest r) => { store.Notify(await Read<NotificationDTO>(r)); return Results.Ok(); });
        app.MapGet("api/Items", (Guid companyOid) => Send(store.Items(companyOid)));
        app.MapGet("api/AppointmentsByStaff", (HttpRequest r) => Send(store.List(typeof(Appointment), Query(r))));
        foreach (var item in new[] { "Staff", "Service", "Product" })
            app.MapGet("api/SaleItemsBy" + item, (Guid companyOid, DateTimeOffset start, DateTimeOffset end) => Send(store.SaleItemsBy(item, companyOid, start, end)));

        app.MapGet("api/{cls}", (string cls, HttpRequest r) => Store.TypeOf(cls) is { } t ? Send(store.List(t, Query(r))) : Results.NotFound());
        app.MapGet("api/{cls}/{oid}", (string cls, string oid) => Store.TypeOf(cls) is { } t && store.Get(t, Store.Key(t, oid)) is { } row ? Send(row) : Results.NotFound());
        app.MapPost("api/{cls}", async (string cls, HttpRequest r) =>
        {
            if (Store.TypeOf(cls) is not { } t) return Results.NotFound();
            var row = await Read(r, t);
            if (row is Discount d) // database defaults: a discount applies to every kind of item unless told otherwise
                (d.Product, d.Service, d.Package, d.Voucher) = (d.Product ?? true, d.Service ?? true, d.Package ?? true, d.Voucher ?? true);
            store.Create(row);
            return Results.Ok();
        });
        app.MapPut("api/{cls}/{oid}", async (string cls, string oid, HttpRequest r) =>
            Store.TypeOf(cls) is { } t && store.Update(Store.Key(t, oid), await Read(r, t)) ? Results.Ok() : Results.NotFound());

        await app.StartAsync();
        return app.Urls.First() + "/";
    }

    public static Task StopAsync() => app.StopAsync();

    static IEnumerable<KeyValuePair<string, string>> Query(HttpRequest r) => r.Query.Select(q => KeyValuePair.Create(q.Key, q.Value.ToString()));

    static async Task<object> Read(HttpRequest r, Type type) =>
        JsonConvert.DeserializeObject(await new StreamReader(r.Body).ReadToEndAsync(), type, Store.Json) ?? throw new InvalidOperationException("No body.");

    static async Task<T> Read<T>(HttpRequest r) => (T)await Read(r, typeof(T));

    static IResult Send(object o) => Results.Content(JsonConvert.SerializeObject(o, Store.Json), "application/json");
}
