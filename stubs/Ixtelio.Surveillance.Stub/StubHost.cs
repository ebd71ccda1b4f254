// Stand-in for the surveillance host (a server this project does not have): builds the minimal
// API over the in-memory state. Every route but sign-in and public/tenant needs a bearer token
// this host issued; refusals answer application/problem+json carrying the reason code the
// client matches ("reason").
using System.Text.Json.Serialization;

namespace Ixtelio.Surveillance.Stub;

public static class StubHost
{
    public const string DefaultUrls = "http://127.0.0.1:5080";
    public const string SeedFileName = "surveillance-stub-seed.json";
    public const string Base = "/api/v1/surveillance";

    private static readonly string[] OpenPaths = [Base + "/sign-in", Base + "/public/tenant"];

    /// <summary>
    /// Builds the stand-in from the seed file beside the assembly (or the <c>seed</c> setting). The
    /// listen address comes from <c>--urls</c> / <c>ASPNETCORE_URLS</c>, else <see cref="DefaultUrls"/>;
    /// <c>--urls http://127.0.0.1:0</c> binds a free port, readable from <c>app.Urls</c> after start.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        if (string.IsNullOrWhiteSpace(builder.Configuration["urls"]))
            builder.WebHost.UseUrls(DefaultUrls);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var state = StubState.Load(builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, SeedFileName));
        builder.Services.AddSingleton(state);
        builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.DefaultIgnoreCondition = JsonIgnoreCondition.Never);

        var app = builder.Build();
        app.Use(async (context, next) =>
        {
            var path = context.Request.Path.Value ?? "";
            if (!path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase)
                || OpenPaths.Contains(path.TrimEnd('/'), StringComparer.OrdinalIgnoreCase))
            {
                await next();
                return;
            }

            var header = context.Request.Headers.Authorization.ToString();
            var token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header[7..].Trim() : "";
            Member? caller;
            lock (state) caller = state.Caller(token, path);
            if (caller is null)
            {
                context.Response.Headers.WWWAuthenticate = "Bearer";
                await Refuse(401, token.Length == 0 ? "auth.token-missing" : "auth.token-unknown",
                    token.Length == 0 ? "Sign in first." : "This sign-in is not known here or has ended.").ExecuteAsync(context);
                return;
            }

            context.Items[nameof(Member)] = caller;
            await next();
        });

        var api = app.MapGroup(Base);
        AccountRoutes.Map(api, state);
        KycStubRoutes.Map(api, state);
        CameraRoutes.Map(api, state);
        SiteRoutes.Map(api, app, state);
        return app;
    }

    /// <summary>The last second-factor code this host delivered to <paramref name="email"/>, or null.</summary>
    public static string? DeliveredCode(WebApplication app, string email)
    {
        var state = app.Services.GetRequiredService<StubState>();
        lock (state)
            return state.Outbox.LastOrDefault(sent => string.Equals(sent.Email, email, StringComparison.OrdinalIgnoreCase)).Code;
    }

    internal static Member Me(HttpContext context) => (Member)context.Items[nameof(Member)]!;

    internal static IResult Ok<T>(T value) => TypedResults.Ok(value);

    internal static IResult Refuse(int status, string reason, string detail)
        => TypedResults.Problem(detail: detail, statusCode: status, title: reason,
            extensions: new Dictionary<string, object?> { ["reason"] = reason });

    internal static IResult Missing(string what) => Refuse(404, what + ".not-found", "No such " + what + ".");

    internal static IResult Forbidden(string reason) => Refuse(403, reason, "This account may not do that.");

    /// <summary>One page over take/skip; hasMore is true only when rows remain past this page.</summary>
    internal static IResult Paged<T>(HttpRequest request, IEnumerable<T> source, int fallbackTake = 50)
    {
        var take = int.TryParse(request.Query["take"], out var asked) ? asked : fallbackTake;
        var skip = int.TryParse(request.Query["skip"], out var skipped) ? skipped : 0;
        var all = source.ToList();
        var items = all.Skip(skip).Take(take).ToList();
        return Ok(new Page<T>(items, skip + items.Count < all.Count, take, skip));
    }

    internal static bool TryId(string text, out Guid id) => Guid.TryParse(text, out id);
}

internal sealed record Page<T>(IReadOnlyList<T> Items, bool HasMore, int Take, int Skip);
