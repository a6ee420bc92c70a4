// Part of the stand-in for the back-end API that the client calls (in-memory data).
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.Tokens;

namespace ControlledGoods.Api;

/// <summary>Issues and checks the HS256 tokens. Settings: Jwt:Key and Jwt:LifetimeMinutes.</summary>
public class TokenService
{
    private const string DevKey = "stand-in-dev-signing-key-change-me-0123456789";
    private readonly JwtSecurityTokenHandler handler = new() { MapInboundClaims = false };
    private readonly SymmetricSecurityKey key;
    private readonly TimeSpan lifetime;

    public TokenService(IConfiguration config)
    {
        key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(config["Jwt:Key"] ?? DevKey));
        lifetime = TimeSpan.FromMinutes(config.GetValue("Jwt:LifetimeMinutes", 60.0));
    }

    public string Issue(User user)
    {
        // A dictionary serialises as a JSON object and a list as a JSON array, even with one role.
        var payload = new JwtPayload
        {
            ["sub"] = user.LoginName,
            ["exp"] = DateTimeOffset.UtcNow.Add(lifetime).ToUnixTimeSeconds(),
            ["user"] = new Dictionary<string, object>
            {
                ["email_address"] = user.EmailAddresses,
                ["first_name"] = user.FirstName,
                ["last_name"] = user.LastName,
                ["employee_id"] = user.EmployeeId,
            },
            ["perms"] = user.Roles.ToList(),
        };
        var header = new JwtHeader(new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
        return handler.WriteToken(new JwtSecurityToken(header, payload));
    }

    /// <summary>The caller as a principal whose Identity.Name is the token's sub, or null.</summary>
    public ClaimsPrincipal? Validate(string token)
    {
        var parameters = new TokenValidationParameters
        {
            IssuerSigningKey = key,
            ValidateIssuer = false,
            ValidateAudience = false,
            ClockSkew = TimeSpan.Zero,
            NameClaimType = "sub",
            RoleClaimType = "perms",
        };
        try { return handler.ValidateToken(token, parameters, out _); }
        catch (Exception) { return null; }
    }
}

/// <summary>Every api/* call but the login needs a valid bearer token; the caller becomes HttpContext.User.</summary>
public class BearerAuthMiddleware(RequestDelegate next, TokenService tokens)
{
    public async Task InvokeAsync(HttpContext context)
    {
        var path = context.Request.Path;
        if (path.StartsWithSegments("/api") && !path.StartsWithSegments(AuthEndpoints.LoginPath))
        {
            var header = context.Request.Headers.Authorization.ToString();
            var user = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                ? tokens.Validate(header["Bearer ".Length..].Trim())
                : null;
            if (user == null)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            context.User = user;
        }
        await next(context);
    }
}

public record LoginRequest(string? login_id, string? password, string? domain, string? app, string? group_code);

public static class AuthEndpoints
{
    public const string LoginPath = "/api/Auth/AuthUserClientCredentials";

    public static void MapAuthEndpoints(this WebApplication app)
    {
        app.MapPost(LoginPath, (LoginRequest request, Store store, TokenService tokens) =>
        {
            var user = store.Users.FirstOrDefault(u =>
                string.Equals(u.LoginName, request.login_id, StringComparison.OrdinalIgnoreCase)
                && string.Equals(u.Domain, request.domain, StringComparison.OrdinalIgnoreCase)
                && u.Password == request.password);
            return user == null
                ? Results.Unauthorized()
                : Results.Ok(new { access_token = tokens.Issue(user) });
        });
    }

    /// <summary>The signed-in login name (the token's sub), as later endpoints write it on locks.</summary>
    public static string LoginName(this ClaimsPrincipal user) => user.Identity?.Name ?? "";
}
