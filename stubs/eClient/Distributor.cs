// Stand-in for the job distributor that eClient's WorkerHostedService / WorkerHostedServiceTest talk
// to: a SignalR hub at /distributer, plus a small HTTP API (same port) to register contracts, push DoWork
// jobs to connected clients, read what each client sent back with WorkCompleted, and drop connections.
// Contracts (app GUID -> credentials) start from data/distributor.json; everything else is in memory.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR;

namespace eClientStubs;

public record Credentials(string Username, string Password);

public class DistributorHub : Hub
{
    public Credentials? SendAppGuidFull(string appGuid, string machineGuid) => Distributor.Register(Context, appGuid, machineGuid, nameof(SendAppGuidFull));

    public Credentials? SendAppGuid(string appGuid) => Distributor.Register(Context, appGuid, null, nameof(SendAppGuid));

    public void CanWorkFull(string? serialNumber, string? notBefore, string? issuer, string? issuerTo, string? notAfter, string? machineGuid) =>
        Distributor.CanWork(Context, nameof(CanWorkFull), new { serialNumber, notBefore, issuer, issuerTo, notAfter, machineGuid });

    public void CanWork() => Distributor.CanWork(Context, nameof(CanWork), null);

    public void WorkCompleted(int jobId, JsonElement response) => Distributor.Completed(Context, jobId, response.Clone());

    public override Task OnConnectedAsync()
    {
        Distributor.Connected(Context);
        return base.OnConnectedAsync();
    }

    public override Task OnDisconnectedAsync(Exception? exception)
    {
        Distributor.Disconnected(Context, exception);
        return base.OnDisconnectedAsync(exception);
    }
}

public static class Distributor
{
    class Client
    {
        public required HubCallerContext Context;
        public string? AppGuid, MachineGuid, Registration, CanWorkCall;
        public object? CanWorkDetails;
        public DateTime Since = DateTime.Now;
    }

    static readonly ConcurrentDictionary<string, Client> Clients = new();
    static readonly ConcurrentDictionary<string, Credentials> Contracts = new(StringComparer.OrdinalIgnoreCase);
    static readonly ConcurrentDictionary<int, JsonElement> Responses = new();
    static readonly List<string> Events = [];
    static int _jobSeq;

    public static void Init(string dataDir)
    {
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "distributor.json")))!;
        foreach (var (guid, c) in data["contracts"]!.AsObject())
            Contracts[guid] = c.Deserialize<Credentials>(JsonSerializerOptions.Web)!;
    }

    static void Log(string line)
    {
        Console.WriteLine("DISTRIBUTOR " + line);
        lock (Events) { Events.Add($"{DateTime.Now:HH:mm:ss.fff} {line}"); if (Events.Count > 1000) Events.RemoveAt(0); }
    }

    public static void Connected(HubCallerContext ctx)
    {
        Clients[ctx.ConnectionId] = new Client { Context = ctx };
        Log($"connected {ctx.ConnectionId}");
    }

    public static void Disconnected(HubCallerContext ctx, Exception? ex)
    {
        Clients.TryRemove(ctx.ConnectionId, out _);
        Log($"disconnected {ctx.ConnectionId} {ex?.Message}");
    }

    /// <summary>Credentials of the app GUID's contract, or null when it has none.</summary>
    public static Credentials? Register(HubCallerContext ctx, string appGuid, string? machineGuid, string call)
    {
        appGuid = appGuid?.Trim() ?? "";
        if (Clients.TryGetValue(ctx.ConnectionId, out var c)) (c.AppGuid, c.MachineGuid, c.Registration) = (appGuid, machineGuid, call);
        Contracts.TryGetValue(appGuid, out var credentials);
        Log($"{call} {appGuid} {machineGuid} -> {(credentials == null ? "no contracts" : "credentials of " + credentials.Username)}");
        return credentials;
    }

    public static void CanWork(HubCallerContext ctx, string call, object? details)
    {
        if (Clients.TryGetValue(ctx.ConnectionId, out var c)) (c.CanWorkCall, c.CanWorkDetails) = (call, details);
        Log($"{call} {ctx.ConnectionId} {JsonSerializer.Serialize(details)}");
    }

    public static void Completed(HubCallerContext ctx, int jobId, JsonElement response)
    {
        Responses[jobId] = response;
        Log($"WorkCompleted {jobId} {response.GetRawText()}");
    }

    public static void MapControl(WebApplication app, string host)
    {
        app.MapPost("/contracts", (JsonObject body) =>
        {
            var guid = (string?)body["appGuid"] ?? "";
            Contracts[guid] = new Credentials((string?)body["username"] ?? "", (string?)body["password"] ?? "");
            Log($"contract added for {guid}");
            return Results.Ok();
        }).RequireHost(host);
        app.MapDelete("/contracts/{appGuid}", (string appGuid) => Contracts.TryRemove(appGuid, out _) ? Results.Ok() : Results.NotFound()).RequireHost(host);

        app.MapGet("/clients", () => Clients.Values.Select(c => new
        {
            connectionId = c.Context.ConnectionId, c.AppGuid, c.MachineGuid, c.Registration, c.CanWorkCall, c.CanWorkDetails, c.Since,
        })).RequireHost(host);
        app.MapGet("/events", () => { lock (Events) return Events.ToList(); }).RequireHost(host);

        // Body: a ClientJob as JSON (ID optional, then numbered here). ?appGuid= picks the client,
        // else every connected client that has sent CanWork/CanWorkFull gets it.
        app.MapPost("/jobs", async (JsonObject job, string? appGuid, IHubContext<DistributorHub> hub) =>
        {
            var idKey = job.Select(p => p.Key).FirstOrDefault(k => k.Equals("id", StringComparison.OrdinalIgnoreCase));
            int id = idKey != null && job[idKey] is JsonValue v && v.TryGetValue<int>(out var given) ? given : Interlocked.Increment(ref _jobSeq);
            if (idKey != null) job.Remove(idKey);
            job["ID"] = id;
            var targets = Clients.Values.Where(c => c.CanWorkCall != null && (appGuid == null || string.Equals(c.AppGuid, appGuid, StringComparison.OrdinalIgnoreCase)))
                .Select(c => c.Context.ConnectionId).ToList();
            if (targets.Count == 0) return Results.Conflict("no connected client has sent CanWork/CanWorkFull");
            Responses.TryRemove(id, out _);
            await hub.Clients.Clients(targets).SendAsync("DoWork", job);
            Log($"DoWork {id} -> {string.Join(",", targets)} {job.ToJsonString()}");
            return Results.Ok(new { id, sentTo = targets });
        }).RequireHost(host);
        app.MapGet("/completed/{id:int}", (int id) => Responses.TryGetValue(id, out var r) ? Results.Json(r) : Results.NotFound()).RequireHost(host);

        app.MapPost("/disconnect", () =>
        {
            foreach (var c in Clients.Values) c.Context.Abort();
            Log("all connections aborted");
            return Results.Ok();
        }).RequireHost(host);
    }
}
