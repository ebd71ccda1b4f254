// Stand-in for the surveillance host (a server this project does not have): sign-in with the
// email second factor, the tenant and menu, the member's own app lock, profile, security,
// devices and the people tree.
using System.Globalization;
using System.Security.Cryptography;
using Ixtelio.Shared.Contracts.Surveillance;
using Microsoft.AspNetCore.Mvc;
using static Ixtelio.Surveillance.Stub.StubHost;

namespace Ixtelio.Surveillance.Stub;

internal static class AccountRoutes
{
    private const int MaximumPasswordFailures = 5;
    private const int MaximumPinFailures = 5;

    public static void Map(RouteGroupBuilder api, StubState s)
    {
        api.MapPost("/sign-in", (SignInRequestDto body) =>
        {
            lock (s)
            {
                var now = DateTimeOffset.UtcNow;
                var member = s.Members.FirstOrDefault(m => string.Equals(m.Email, body.Email?.Trim(), StringComparison.OrdinalIgnoreCase));
                if (member is null)
                    return Refuse(401, "auth.credentials-invalid", "The email or password is not right.");
                if (member.SignInLockedUntilUtc > now)
                    return Refuse(423, "auth.locked-out", "Too many failed sign-ins; try again after " + member.SignInLockedUntilUtc.Value.ToString("u", CultureInfo.InvariantCulture) + ".");
                if (!string.Equals(member.Password, body.Password, StringComparison.Ordinal))
                {
                    if (++member.PasswordFailures < MaximumPasswordFailures)
                        return Refuse(401, "auth.credentials-invalid", "The email or password is not right.");
                    member.PasswordFailures = 0;
                    member.SignInLockedUntilUtc = now.AddMinutes(15);
                    return Refuse(423, "auth.locked-out", "Too many failed sign-ins; try again in 15 minutes.");
                }

                member.PasswordFailures = 0;
                if (member.EmailOtp)
                {
                    if (string.IsNullOrWhiteSpace(body.Code))
                    {
                        member.PendingCode = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6", CultureInfo.InvariantCulture);
                        s.Deliver(member.Email, member.PendingCode);
                        return Ok(new SignInSecondFactorDto(true, ["email"], "SecondFactorRequired"));
                    }

                    if (member.PendingCode is null || body.Code.Trim() != member.PendingCode)
                        return Refuse(401, "second-factor.code-invalid", "That code is not the one we sent.");
                    member.PendingCode = null;
                }

                var expires = now.AddHours(12);
                return Ok(new SignInResponseDto(s.Issue(member, expires), expires, "SignedIn"));
            }
        });

        api.MapGet("/public/tenant", () => { lock (s) return Ok(s.Tenant); });

        api.MapGet("/workspace/menu", () =>
        {
            lock (s)
                return Ok(s.Sections.Select((section, index) => new CapabilityMenuEntry(
                    "surveillance." + section[0], section[1], section[2], section[3], "/surveillance?section=" + section[0], (index + 1) * 10)).ToList());
        });

        api.MapGet("/me/app-lock", (HttpContext context) => { lock (s) return Ok(AppLock(Me(context))); });

        api.MapPost("/me/app-lock", (HttpContext context, SaveAppLockRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (!PinShaped(body.NewPin))
                    return Refuse(400, "app-lock.pin-malformed", "A PIN is 6 to 12 digits.");
                if (me.AppLockPin is not null)
                {
                    if (me.AppLockLockedUntilUtc > DateTimeOffset.UtcNow)
                        return Refuse(423, "app-lock.locked-out", "Too many wrong PINs; wait before trying again.");
                    if (body.CurrentPin != me.AppLockPin)
                        return WrongPin(me) is not null
                            ? Refuse(423, "app-lock.locked-out", "Too many wrong PINs; wait before trying again.")
                            : Refuse(403, "app-lock.pin-incorrect", "The current PIN is not right.");
                }
                else if (body.Password != me.Password)
                {
                    return Refuse(403, "app-lock.password-incorrect", "The password is not right.");
                }

                me.AppLockPin = body.NewPin;
                me.AppLockChangedAtUtc = DateTimeOffset.UtcNow;
                me.PinFailures = 0;
                me.AppLockLockedUntilUtc = null;
                return Ok(AppLock(me));
            }
        });

        api.MapDelete("/me/app-lock", (HttpContext context, [FromBody] RemoveAppLockRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (body.Password != me.Password)
                    return Refuse(403, "app-lock.password-incorrect", "The password is not right.");
                if (me.AppLockPin is null)
                    return Refuse(409, "app-lock.not-configured", "No app lock is set.");
                me.AppLockPin = null;
                me.AppLockChangedAtUtc = DateTimeOffset.UtcNow;
                me.PinFailures = 0;
                me.AppLockLockedUntilUtc = null;
                return Ok(AppLock(me));
            }
        });

        api.MapPost("/me/app-lock/verify", (HttpContext context, VerifyAppLockRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (me.AppLockPin is null)
                    return Ok(new VerifyAppLockResponse(false, "app-lock.not-configured", "No app lock is set.", null));
                if (me.AppLockLockedUntilUtc > DateTimeOffset.UtcNow)
                    return Ok(new VerifyAppLockResponse(false, "app-lock.locked-out", "Too many wrong PINs.", me.AppLockLockedUntilUtc));
                if (!PinShaped(body.Pin))
                    return Ok(new VerifyAppLockResponse(false, "app-lock.pin-malformed", "A PIN is 6 to 12 digits.", null));
                if (body.Pin != me.AppLockPin)
                    return Ok(WrongPin(me) is { } until
                        ? new VerifyAppLockResponse(false, "app-lock.locked-out", "Too many wrong PINs.", until)
                        : new VerifyAppLockResponse(false, "app-lock.pin-incorrect", "That PIN is not right.", null));
                me.PinFailures = 0;
                return Ok(new VerifyAppLockResponse(true, "", "", null));
            }
        });

        api.MapGet("/me/profile", (HttpContext context) =>
        {
            lock (s)
            {
                var me = Me(context);
                var kyc = KycStubRoutes.Profile(s, me, self: true);
                return Ok(new KycOwnProfileView(me.Id, me.Email, "Active", me.Standing, s.TenantId, s.Tenant.DisplayName,
                    me.ManagerEmail!, me.Has("kyc.review"), kyc.State, kyc.PendingCount, kyc.UpdatedAtUtc));
            }
        });

        api.MapGet("/me/security", (HttpContext context) => { lock (s) return Ok(Security(Me(context))); });

        api.MapPut("/me/security/otp", (HttpContext context, UpdateEmailOtpRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (body.Enabled is not { } enabled)
                    return Refuse(400, "security.enabled-required", "Say whether the email code should be on or off.");
                if (body.CurrentPassword != me.Password)
                    return Refuse(403, "security.password-incorrect", "The password is not right.");
                me.EmailOtp = enabled;
                me.PendingCode = null;
                return Ok(Security(me));
            }
        });

        api.MapGet("/me/devices", (HttpContext context) => { lock (s) return Ok(Me(context).Devices.ToList()); });

        api.MapPost("/me/devices/{deviceId}/revoke", (HttpContext context, string deviceId, DeviceActionRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                var index = TryId(deviceId, out var id) ? me.Devices.FindIndex(device => device.DeviceId == id) : -1;
                if (index < 0)
                    return Missing("device");
                if (string.IsNullOrWhiteSpace(body.Reason))
                    return Refuse(400, "device.reason-required", "Give a reason for revoking the device.");
                if (me.Devices[index].State == "Revoked")
                    return Refuse(409, "device.already-revoked", "This device is already revoked.");
                me.Devices[index] = me.Devices[index] with { State = "Revoked", StateChangedAtUtc = DateTimeOffset.UtcNow, StateChangeReason = body.Reason.Trim() };
                return Ok(me.Devices[index]);
            }
        });

        api.MapGet("/workspace/tree", (HttpContext context) =>
        {
            lock (s)
            {
                var me = Me(context);
                var wide = me.Has("kyc.review");
                var nodes = new List<SurveillanceTreeEntry>();
                void Add(Member member, int depth)
                {
                    nodes.Add(new SurveillanceTreeEntry(member.Id, member.Email, s.TenantId, s.Tenant.DisplayName, member.ParentUserId, depth, member.Standing, member.Id == me.Id));
                    if (wide)
                        foreach (var child in s.Members.Where(m => m.ParentUserId == member.Id)) Add(child, depth + 1);
                }

                Add(me, 0);
                return Ok(new SurveillanceTreeView(new UserTreeVisibility(me.Id, wide ? 2 : 3), nodes, nodes.Count == 0));
            }
        });
    }

    private static AppLockView AppLock(Member me)
        => new(me.AppLockPin is not null, me.AppLockChangedAtUtc, me.AppLockLockedUntilUtc > DateTimeOffset.UtcNow ? me.AppLockLockedUntilUtc : null, me.AppLockGraceSeconds);

    private static SecurityPreferenceView Security(Member me) => new(me.Id, me.TwoFactor, me.EmailOtp, 0, true);

    private static bool PinShaped(string? pin) => pin is { Length: >= 6 and <= 12 } && pin.All(char.IsAsciiDigit);

    /// <summary>Counts a wrong PIN; the fifth in a row locks the app lock for five minutes and returns until when.</summary>
    private static DateTimeOffset? WrongPin(Member me)
    {
        if (++me.PinFailures < MaximumPinFailures)
            return null;
        me.PinFailures = 0;
        me.AppLockLockedUntilUtc = DateTimeOffset.UtcNow.AddMinutes(5);
        return me.AppLockLockedUntilUtc;
    }
}
